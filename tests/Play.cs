// Test helpers: a fresh start of the program with its save files in a temporary home, and the frame loop
// run until something a player would see happens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play {

	/// <summary>A fresh start: empty temporary home, no settings read yet, the scene builders registered.</summary>
	public static string Fresh () {
		string home = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(home, "cfg"));
		Environment.SetEnvironmentVariable("HOME", home);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "cfg"));
		GameSystemScript.systemFileRead = false;
		Engine.Reset();
		Engine.scenes.Clear();
		Scenes.Register();
		return home;
	}

	/// <summary>Runs frames until the condition holds; false when the seconds run out first.</summary>
	public static bool Until (Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds; t += Engine.step) {
			Engine.Frame();
			if (condition()) return true;
		}
		return false;
	}

	public static bool Shows (string text) { return GUI.labels.Any(l => l.text != null && l.text.Contains(text)); }
}
