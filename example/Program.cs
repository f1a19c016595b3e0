// The example: loads GameScene or TankScene, reads typed commands and prints what the screen
// shows after each. Usage: Example SCENE [GAME_MODE] [droid] [white]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs one scene from the command line: each typed word becomes input for the game, and the screen
/// is printed after every command that is accepted.
/// </summary>
public static class Program
{
	const string Usage = "commands: step [N] | tap X Y | drag X1 Y1 X2 Y2 | escape | start | eraser | restart | fire | left | right | quit";
	/// <summary>
	/// Counts every Engine.Step since start, across all commands; only Frames advances it, and
	/// Screen prints it in the header.
	/// </summary>
	static int frame;

	public static int Main(string[] args)
	{
		// Makes number output culture-neutral, so Screen writes positions and alphas with a dot,
		// e.g. 0.50, on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = args.Length > 0 ? args[0] : "GameScene";
		// A whole number becomes GAME_MODE and droid or white sets its look, so "Example TankScene
		// 2 white" gives mode 2 in the white look; other words are ignored. All of this happens
		// before Engine.Load, so the scene is built with these settings.
		foreach (string arg in args.Skip(1)) {
			int mode;
			if (int.TryParse(arg, out mode)) Define.GAME_MODE = mode;
			if (arg == "droid") Define.DEFINE_DROID_MODE_FLG = true;
			if (arg == "white") Define.DEFINE_WHITE_MODE_FLG = true;
		}
		Scenes.Register();
		if (scene != "GameScene" && scene != "TankScene") {
			Console.WriteLine("usage: Example GameScene|TankScene [GAME_MODE] [droid] [white]");
			return 2;
		}
		Engine.Load(scene);
		Console.WriteLine(Usage);
		Console.Write(Screen());
		string line;
		// The loop ends at end of input or on quit. A blank line is skipped, and a rejected
		// command prints the usage instead of the screen.
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			if (!Run(w)) {
				Console.WriteLine(Usage);
				continue;
			}
			Console.Write(Screen());
		}
		return 0;
	}

	/// <summary>
	/// Carries out one command as a user's input over as many frames as it takes.
	/// </summary>
	public static bool Run(string[] w)
	{
		// Every word after the command is parsed as a float. One that fails becomes NaN, and the
		// next line rejects the whole command: "tap 3 x" gives {3, NaN}.
		float[] n = w.Skip(1).Select(s => { float f; return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN; }).ToArray();
		if (n.Any(float.IsNaN)) return false;
		switch (w[0]) {
		case "step":
			if (n.Length > 1) return false;
			// The count is cut toward zero. "step 2.9" runs 2 frames, and "step 0" or a negative
			// count runs none but still prints the screen.
			Frames(n.Length == 1 ? (int)n[0] : 1);
			return true;
		case "tap":
			if (n.Length != 2) return false;
			Pointer(n[0], n[1], n[0], n[1], 0);
			return true;
		case "drag":
			if (n.Length != 4) return false;
			// Ten moves, so a drag takes 12 frames: the press, 10 moves and the release.
			Pointer(n[0], n[1], n[2], n[3], 10);
			return true;
		case "escape":
			if (n.Length != 0) return false;
			Input.SetKeyDown(KeyCode.Escape);
			Frames(1);
			return true;
		}
		List<(GameObject, string)> targets;
		// Any other word must name one of the loaded scene's buttons and take no numbers. Every
		// target gets its message in the order Scenes registered it, and then one frame runs.
		if (n.Length != 0 || !Scenes.buttons.TryGetValue(w[0], out targets)) return false;
		foreach ((GameObject go, string message) in targets) go.SendMessage(message);
		Frames(1);
		return true;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			Engine.Step();
			frame++;
		}
	}

	// A press at the first point, moves held down to the second, and a release there.
	static void Pointer(float x1, float y1, float x2, float y2, int moves)
	{
		Input.SetMouse(new Vector3(x1, y1, 0), true, true, false);
		Frames(1);
		for (int i = 1; i <= moves; i++) {
			// Move i lies i/moves of the way. "drag 0 0 10 0" gives x = 1, 2, ... 10, so the last
			// move already reaches the end point. With moves 0 the loop never runs, so nothing is
			// divided by zero.
			Input.SetMouse(new Vector3(x1 + (x2 - x1) * i / moves, y1 + (y2 - y1) * i / moves, 0), false, true, false);
			Frames(1);
		}
		Input.SetMouse(new Vector3(x2, y2, 0), false, false, true);
		Frames(1);
	}

	/// <summary>
	/// Each active object with its position and what it shows, the sounds since the last print
	/// and the ad banner.
	/// </summary>
	public static string Screen()
	{
		var s = new System.Text.StringBuilder();
		// "time stopped" shows while Time.timeScale is 0, which Pause.StartPause(true) sets.
		s.AppendLine("-- " + Engine.loadedLevel + " frame " + frame + (Time.timeScale == 0 ? " (time stopped)" : ""));
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) {
			s.Append("  " + go.name + " " + go.transform.position);
			TextMesh text = go.GetComponent<TextMesh>();
			tk2dTextMesh tk_text = go.GetComponent<tk2dTextMesh>();
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			Renderer renderer = go.GetComponent<Renderer>();
			ParticleSystem particle = go.GetComponent<ParticleSystem>();
			// At most one of these is printed, in this order of preference; a TextMesh wins over a
			// sprite on the same object.
			if (text != null) s.Append(" text \"" + text.text + "\"");
			else if (tk_text != null) s.Append(" text \"" + tk_text.shownText + "\"");
			else if (sprite != null) s.Append(" sprite " + sprite.CurrentSpriteName);
			else if (renderer != null && renderer.material != null) s.Append(" material " + renderer.material.name);
			if (renderer != null && !renderer.enabled) s.Append(" (hidden)");
			if (renderer != null && renderer.material != null && renderer.material.color.a < 1) s.Append(" alpha " + renderer.material.color.a.ToString("0.00"));
			if (sprite != null && sprite.color.a < 1) s.Append(" alpha " + sprite.color.a.ToString("0.00"));
			if (particle != null && particle.isPlaying) s.Append(" (particles)");
			s.AppendLine();
		}
		s.AppendLine("  sounds: " + string.Join(", ", Engine.sounds));
		// Cleared after printing, so each screen lists only the sounds since the previous one.
		Engine.sounds.Clear();
		s.AppendLine("  " + AdManager.instance);
		return s.ToString();
	}
}
