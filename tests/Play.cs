using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a scene as the example builds it, with PlayerPrefs in a file of its own.
/// </summary>
public abstract class Play : IDisposable
{
	protected Play()
	{
		// Each test writes prefs to a fresh file that Dispose deletes, so a record saved by one
		// test never reaches another.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Define.GAME_MODE = 0;
		Define.DEFINE_DROID_MODE_FLG = false;
		Define.DEFINE_WHITE_MODE_FLG = false;
		Time.timeScale = 1;
		UnityEngine.Random.seed = 1;
		AdManager.instance.shown = false;
		Scenes.Register();
	}

	public void Dispose() { File.Delete(PlayerPrefs.path); }

	protected static void Load(string scene)
	{
		// Sounds are cleared on every load, so a sound check sees only what the newest scene
		// played.
		Engine.sounds.Clear();
		Engine.Load(scene);
	}

	// A command as typed into the example.
	protected static void Do(string line) { Assert.True(Program.Run(line.Split(' '))); }

	protected static T Get<T>() where T : Component
	{
		// Throws when no object carries T.
		return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	protected static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
	protected static bool Shown(string name) { return Engine.objects.Any(o => o.name == name && o.activeInHierarchy); }
	protected static int Count(string name) { return Engine.objects.Count(o => o.name == name); }
	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	protected static string SpriteOf(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSpriteName; }
}
