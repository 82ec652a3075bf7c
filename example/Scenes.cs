// The scenes that the start needs, built as the engine would load them: the objects that their scripts look up.
using UnityEngine;

public static class Scenes {

	public static void Register () {
		Engine.scenes["StartLogo"] = () => {
			Common();
			new GameObject("Logo").AddComponent<LogoScript>();
		};
		Engine.scenes["FileManager"] = () => {
			Common();
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.AddComponent<Bloom>();
			camera.AddComponent<AntialiasingAsPostEffect>();
			camera.AddComponent<CameraEffectScript>();
			new GameObject("House") { tag = "House" };
			new GameObject("Fps").AddComponent<FpsScript>();
			var file = new GameObject("FileManager");
			file.AddComponent<AudioSource>();
			file.AddComponent<FileManager>();
		};
	}

	// in every scene: the fade and the settings
	static void Common () {
		new GameObject("FadeControl").AddComponent<FadeControlScript>();
		new GameObject("GameBase").AddComponent<GameBaseScript>();
	}
}
