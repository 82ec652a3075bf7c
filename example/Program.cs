// The host: does the engine's part for the game's scripts on the stand-in. It starts "StartLogo", runs the
// frame loop, takes typed input from standard input and prints each scene loaded and the labels drawn.
//   press BUTTON          the button is down for one frame (Fire1, Fire2, ..., Fire8)
//   hold BUTTON           the button stays down;   release BUTTON   lets it go
//   hold AXIS VALUE       Horizontal or Vertical held at -1..1 (release sets it to 0)
//   key K                 a key (v, h) pressed for one frame
//   wait SECONDS          runs the loop (each command first runs one frame)
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {

	static string shown = "";

	public static int Main () {
		Scenes.Register();
		Engine.sceneLoaded = name => { Show(); Console.WriteLine("== scene loaded: " + name + " =="); };
		Engine.LoadScene("StartLogo");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			float seconds = Engine.step;
			float value;
			switch (w[0]) {
			case "quit": Engine.quit = true; continue;
			case "press": Input.Press(w[1]); break;
			case "key": Input.SetKey(w[1], true); Frame(); Input.SetKey(w[1], false); break;
			case "hold":
				if (w.Length > 2 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) Input.SetAxis(w[1], value);
				else Input.SetButton(w[1], true);
				break;
			case "release": Input.SetButton(w[1], false); Input.SetAxis(w[1], 0); break;
			case "wait": seconds = float.Parse(w[1], CultureInfo.InvariantCulture); break;
			default: Console.WriteLine("? " + line); continue;
			}
			for (float t = 0; t < seconds - 1e-4f && !Engine.quit; t += Engine.step) Frame();
		}
		Console.WriteLine("== quit ==");
		return 0;
	}

	static void Frame () {
		Engine.Frame();
		Show();
	}

	// the labels drawn, printed when they change
	static void Show () {
		var texts = new List<string>();
		foreach (var l in GUI.labels) if (!string.IsNullOrEmpty(l.text) && !texts.Contains(l.text)) texts.Add(l.text);
		string now = string.Join(" | ", texts);
		if (now != shown && now.Length > 0) Console.WriteLine("[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s] " + now);
		shown = now;
	}
}
