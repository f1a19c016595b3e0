// Stand-in for Unity's rendering, text, particle, sound, time, input, saved-settings, log and
// application API: each keeps the state that the example prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>
	/// Sounds are not played: their names go to Engine.sounds, which the host prints.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip) { Engine.sounds.Add(clip.name); }

		public void Play()
		{
			isPlaying = true;
			Engine.sounds.Add(clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() { isPlaying = false; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		// One frame is one fixed step, so a frame lasts as long as a physics step.
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// What the host sets for the current frame; the presses and releases last one frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static KeyCode key;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && code == key; }

		public static void SetMouse(Vector3 position, bool press, bool hold, bool release)
		{
			mousePosition = position;
			down = press;
			held = hold;
			up = release;
		}

		public static void SetKeyDown(KeyCode code) { key = code; }

		internal static void EndFrame()
		{
			down = up = false;
			key = KeyCode.None;
		}
	}

	/// <summary>
	/// Kept in a text file, one "key&lt;TAB&gt;value" a line, so values survive a restart. path
	/// chooses the file.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values;

		public static string path
		{
			get { return file ?? "PlayerPrefs.txt"; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							string[] kv = line.Split('\t');
							if (kv.Length == 2) values[kv[0]] = kv[1];
						}
					}
				}
				return values;
			}
		}

		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		static void Set(string key, string value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key);
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key)
		{
			string v = Get(key);
			return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key) { return Get(key) ?? ""; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		/// <summary>
		/// Read from the culture of the user interface, as the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		// As in Unity, the new scene is built once the current frame ends.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}
}
