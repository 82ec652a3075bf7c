// The settings file, the file screen, its options and its sound test, played with input on the file screen.
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FileScreenTests {

	/// <summary>
	/// The data directory with a trailing backslash, because every save path below is built by
	/// plain concatenation such as Dir + "systemData".
	/// </summary>
	static string Dir { get { return GameSystemScript.GetDataDirectory() + "\\"; } }
	/// <summary>
	/// Reads systemData from disk on each call, so the assertions check what was last written to
	/// the file and not the static SystemScript fields held in memory.
	/// </summary>
	static SystemScript2 Saved () { return (SystemScript2)GameSystemScript.LoadFromBinaryFile(Dir + "systemData"); }
	static AudioSource Music { get { return GameObject.Find("FileManager").GetComponent<AudioSource>(); } }

	// the file screen, after its fade-in
	static void FileScreen () { Engine.LoadScene("FileManager"); Engine.Run(1.2f); }
	// the program started again on the same save files
	static void Restart () { Engine.Reset(); GameSystemScript.systemFileRead = false; FileScreen(); }
	/// <summary>
	/// The press is followed by two frames, so the screen can handle it and its result is visible
	/// before the next assertion.
	/// </summary>
	static void Press (string button) { Input.Press(button); Engine.Frame(); Engine.Frame(); }
	/// <summary>
	/// The key is held for one frame and released for one, so the screen sees a single press of it.
	/// </summary>
	static void Key (string key) { Input.SetKey(key, true); Engine.Frame(); Input.SetKey(key, false); Engine.Frame(); }
	/// <summary>
	/// The axis goes back to zero after each step. This makes a menu that moves once per tilt
	/// register times separate moves, not one held direction.
	/// </summary>
	static void Tilt (string axis, float value, int times = 1) {
		for (int i = 0; i < times; i++) { Input.SetAxis(axis, value); Engine.Frame(); Input.SetAxis(axis, 0); Engine.Frame(); }
	}

	[Fact]
	public void SettingsFileIsWrittenWithDefaultsFlippedByVAndHAndReadNextRun () {
		Play.Fresh();
		FileScreen();
		var first = Saved();
		// A first run with no settings file writes the defaults: both inversions 1, music volume
		// 1, bloom on, minimap 0 and the fps display off.
		Assert.Equal((1, 1, 1f, true, 0, false), (first.verticalInvert, first.horizontalInvert, first.volumeBGM, first.bloom, first.minimap, first.fpsFlg));
		Key("v");
		Key("h");
		// Each key flips its inversion from 1 to -1, and the file read back already shows it, so a
		// key press saves at once.
		Assert.Equal((-1, -1), (Saved().verticalInvert, Saved().horizontalInvert));
		// The statics are zeroed so the restart can only get -1 back by reading systemData again.
		SystemScript.verticalInvert = SystemScript.horizontalInvert = 0;
		Restart();
		Assert.Equal((-1, -1), (SystemScript.verticalInvert, SystemScript.horizontalInvert));
		Tilt("Vertical", 1);            // the pad's up, flipped, goes down to 記録２
		Press("Fire1");
		// With the vertical axis flipped, the tilt lands on the second slot, and starting it
		// writes data1.
		Assert.True(File.Exists(Dir + "data1"));
	}

	[Fact]
	public void SlotsStartContinueEraseAndQuit () {
		Play.Fresh();
		GameSystemScript.gameStartTime = 0;
		FileScreen();
		Press("Fire1");
		// With no save in the first slot, Fire1 starts a new game that goes to the Room.
		Assert.True(Play.Until(() => Application.loadedLevelName == "Room", 2));
		Restart();                      // a new slot has no play time yet
		Assert.True(Play.Shows("  1日目") && Play.Shows("アイテム   0個") && Play.Shows("プレイ時間   0:00:00"));

		GameDataScript.day = 3;         // a later day, saved in the Area
		GameDataScript.itemGetList.Add(GameSystemScript.ITEMKIND.NOTHING);
		GameDataScript.areaStageSceneNm = "Area";
		// Writes slot 0 from the GameDataScript statics set just above, so the file screen after
		// the restart lists day 3 and one item.
		GameSystemScript.SaveData(0);
		Restart();
		Assert.True(Play.Shows("  3日目") && Play.Shows("アイテム   1個"));
		Press("Fire1");
		// Continuing loads the scene saved in areaStageSceneNm, here "Area", and brings back day
		// 3.
		Assert.True(Play.Until(() => Application.loadedLevelName == "Area", 2));
		Assert.Equal(3, GameDataScript.day);

		Restart();
		Tilt("Vertical", -1, 5);        // 記録を削除する → 記録１ → はい
		Press("Fire1");
		Assert.True(Play.Shows("削除する記録を選んでください"));
		Press("Fire1");
		Assert.True(Play.Shows("本当によろしいですか？"));
		Tilt("Vertical", 1);
		Press("Fire1");
		// After the erase is confirmed, no slot shows a day any more.
		Assert.False(Play.Shows("日目"));
		// Fire2 leaves the erase mode before the cursor moves to the quit entry.
		Press("Fire2");
		Tilt("Vertical", -1, 6);        // ゲームを終了する
		Press("Fire1");
		Assert.True(Play.Until(() => Engine.quit, 2));
	}

	[Fact]
	public void OptionsDecideSavesAndAppliesTheSettings () {
		Play.Fresh();
		FileScreen();
		Tilt("Vertical", -1, 3);
		Press("Fire1");
		Assert.True(Play.Shows("オプションモード"));
		Tilt("Vertical", -1, 3);
		Tilt("Horizontal", 1);          // ミニマップ 簡易
		Tilt("Vertical", -1);
		Tilt("Horizontal", 1);          // ブルーム 無効
		Tilt("Vertical", -1, 2);
		Tilt("Horizontal", -1);         // fpsの表示 有効
		Tilt("Vertical", -1, 3);
		Press("Fire1");                 // 決定
		var saved = Saved();
		// Minimap 簡易 is saved as 1, bloom as false and the fps display as true.
		Assert.Equal((1, false, true), (saved.minimap, saved.bloom, saved.fpsFlg));
		// Turning bloom off also turns off HDR on the main camera.
		Assert.False(Camera.main.GetComponent<Bloom>().enabled || Camera.main.hdr);
		// The fps display is a label at x 620 whose text parses as a number.
		Assert.True(Play.Until(() => GUI.labels.Any(l => l.rect.x == 620 && float.TryParse(l.text, out _)), 2));
		var map = new GameObject("MapSystem");  // the minimap of a later scene
		map.AddComponent<KGFMapSystem>();
		map.AddComponent<MapSystemEnableScript>();
		Engine.Frame();
		// In a later scene, MapSystemEnableScript applies the saved minimap setting 1 by switching
		// off the minimap's photo taking.
		Assert.False(map.GetComponent<KGFMapSystem>().itsDataModuleMinimap.itsPhoto.itsTakePhoto);
	}

	[Fact]
	public void OptionCancelAndDefaultPutTheMusicBackToItsVolume () {
		Play.Fresh();
		FileScreen();
		Tilt("Vertical", -1, 3);
		Press("Fire1");
		// While the axis is held, the volume keeps falling. After one second it is near half,
		// hence the range 0.4 to 0.6.
		Input.SetAxis("Horizontal", -1);  // BGM音量 down
		Engine.Run(1);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(Music.volume, 0.4f, 0.6f);
		Tilt("Vertical", -1, 2);
		Tilt("Horizontal", 1);            // チュートリアル 無効
		Press("Fire2");
		// Fire2 cancels every change: the stored volume and the playing music go back to 1, and
		// the tutorial stays on.
		Assert.Equal((1f, 1f, true), (SystemScript.volumeBGM, Music.volume, SystemScript.tutorial));

		// Fire1 opens the options again, with the cursor still on their first entry.
		Press("Fire1");
		Input.SetAxis("Horizontal", -1);
		Engine.Run(1);
		Input.SetAxis("Horizontal", 0);
		Tilt("Vertical", -1, 8);
		Press("Fire1");                   // デフォルト
		// デフォルト sets the music back to full volume, even after it was lowered.
		Assert.Equal(1f, Music.volume);
	}

	[Fact]
	public void PickedUpRecordIsSavedAndPlaysInTheSoundTest () {
		Play.Fresh();
		// The record list starts empty, so the only record the sound test can know is the one
		// picked up below.
		SystemScript.recordGetList = new ArrayList();
		// The pickup shows this effect, so a prefab has to exist.
		GameSystemScript.itemGetEffect = GameObject.CreatePrefab("ItemGetEffect");
		// A bare Area in which the record's trigger box overlaps the player from the first frame.
		Engine.scenes["Area"] = () => {
			new GameObject("GameBase").AddComponent<GameBaseScript>();
			new GameObject("Alice") { tag = "Player" }.AddComponent<BoxCollider>();
			var record = new GameObject("Record");
			record.AddComponent<BoxCollider>().isTrigger = true;
			record.AddComponent<RecordScript>().recordKind = GameSystemScript.RECORD.GRIMOIRE;
		};
		Engine.LoadScene("Area");
		Assert.True(Play.Until(() => GameObject.Find("Record") == null, 1));
		// The pickup writes systemData at once, with GRIMOIRE in its record list.
		Assert.Equal(new object[] { GameSystemScript.RECORD.GRIMOIRE }, Saved().recordGetList.ToArray());

		FileScreen();
		Tilt("Vertical", -1, 4);
		Press("Fire1");                   // サウンド
		Engine.Run(1);                    // the title music fades out
		Assert.True(Play.Shows("原曲 the Grimoire of Alice"));
		// Locked tracks are shown as a row of dashes, and twelve of them are still locked.
		Assert.Equal(12, GUI.labels.Count(l => l.text == "－－－－－－－－－－"));
		Tilt("Vertical", -1, 2);
		Press("Fire1");                   // 人形裁判: locked
		Assert.False(Music.isPlaying);
		Tilt("Vertical", -1, 2);
		Press("Fire1");
		// An unlocked entry further down plays its clip through the same AudioSource.
		Assert.Equal(("Battle", true), (Music.clip.name, Music.isPlaying));
	}
}
