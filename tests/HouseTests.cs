// The house, the day, the gates and floors, the pause menu, game over and the ending.
using System.Linq;
using UnityEngine;
using Xunit;
using S = GameSystemScript;
using D = GameDataScript;
using H = HouseWorld;

public class HouseTests {

	/// <summary>
	/// Reads slot 0 back from data0 on disk, so it shows what the last save wrote and not the live
	/// statics.
	/// </summary>
	static GameDataScript2 Saved () { return (GameDataScript2)S.LoadFromBinaryFile(S.GetDataDirectory() + "\\data0"); }

	[Fact]
	public void RoomGivesDollsAndTheDoorsCarryTheParty () {
		H.Start();
		D.dollStoreNum[0] = 0;
		D.itemGetList.Add(S.ITEMKIND.SUIKABAR); D.itemGetList.Add(S.ITEMKIND.OHARAIBOU);
		Engine.LoadScene("Room");
		Engine.Frame();
		// Loading the Room fills storage box 0 from 0 to 5.
		Assert.Equal(5, D.dollStoreNum[0]);
		// With these two items held, loading the Room records story 24 as ended and leaves 39 out.
		Assert.Contains(24, D.shinarioEndList.Cast<int>());
		Assert.DoesNotContain(39, D.shinarioEndList.Cast<int>());
		// Plays the story that the load queued, so the presses that follow go to the doll storage
		// and not to the dialogue.
		H.Story();

		// two dolls out of the storage, out of the door and back in
		H.Walk(new Vector3(6, 0, 0));
		H.Press("Fire1");
		H.Move(-1); H.Move(-1);
		H.Press("Fire1");
		// Two steps down and a confirm take two dolls out of the storage into the house.
		Assert.Equal(2, S.dollExistArray.Count);
		EnemyWorld.Reach(S.player, () => new Vector3(0, 0, -6), 0.3f);
		Input.SetAxis("Vertical", -1);								// out through the door
		Assert.True(Play.Until(() => Application.loadedLevelName == "Area", 3));
		Input.SetAxis("Vertical", 0);
		Engine.Run(1);
		// The dolls that were out in the house follow Alice into the Area as her party.
		Assert.Equal(2, S.dollPlayerArray.Count);
		Input.SetAxis("Horizontal", -1);							// and in the Area along to the house door
		Assert.True(Play.Until(() => Application.loadedLevelName == "Room", 6));
		Input.SetAxis("Horizontal", 0);
		Engine.Frame();
		Assert.Equal(2, S.dollExistArray.Count);
		// On the way back in, the party turns into dolls in the house again, and the storage keeps
		// 3, that is 5 minus the 2 taken out.
		Assert.Equal(3, D.dollStoreNum[0]);
	}

	[Fact]
	public void DollStorageMovesLancesOutAndCancelPutsThemBack () {
		H.Start();
		D.itemGetList.Add(S.ITEMKIND.WARANINGYOU);	// the lance boxes open
		// Box 3 holds two lance dolls. Its boxes only open once WARANINGYOU has been collected.
		D.dollStoreNum[3] = 2;
		Engine.LoadScene("Room");
		Engine.Frame();
		H.Story();
		H.Walk(new Vector3(6, 0, 0));
		H.Press("Fire1");
		Assert.True(H.Is("上海人形（ランス、シールド）"));
		H.Move(-1);
		H.Press("Fire1");
		H.Move(-1);
		Assert.True(H.Is("上海人形（ランス）") && H.Is("001") && H.Is("隊列（001）"));	// the panel names the lance box
		// Fire2 cancels the move, and no doll has come out.
		H.Press("Fire2");
		Assert.Empty(S.dollExistArray);
		H.Press("Fire1");
		H.Press("Fire1");	// the lance box again
		// Choosing the lance box again counts 002, so the cancel put the doll back.
		Assert.True(H.Is("002"));
		H.Move(-1);
		H.Press("Fire1");
		Assert.Single(S.dollExistArray);
		Assert.Equal(1, ((DollScript)S.dollExistDollScriptArray[0]).PowerUp);
		// Box 0 was refilled to 5 when the Room loaded, and box 3 went from 2 to 1 for the one
		// doll out with PowerUp 1.
		Assert.Equal(new[] { 5, 0, 0, 1, 0 }, D.dollStoreNum);
	}

	[Fact]
	public void KioskShowsAnItemAndAliceComments () {
		H.Start();
		D.itemGetList.Add(S.ITEMKIND.KAKIGORI);
		Engine.LoadScene("Room");
		Engine.Frame();
		H.Story();
		// Walking into the kiosk's trigger at x -6 opens the item list.
		H.Walk(new Vector3(-6, 0, 0));
		Assert.True(H.Is("－アイテム一覧－"));
		H.Press("Fire1");
		Assert.True(H.Is("キャンセル") && H.Is("かき氷"));
		H.Move(-1);
		H.Press("Fire1");
		Assert.True(H.Is("水味。氷の妖精が出店で売ったがまるで売れなかった。売れ残り。"));
		// Fire4 on an item starts Alice's remark about it as a story scene.
		H.Press("Fire4");
		Assert.True(Play.Shows("大晦日に"));
		H.Press("Fire1");
		Assert.True(Play.Until(() => Play.Shows("誰も買わなかったわね。"), 5));
		H.Story();
		// Once the story ends, the kiosk shows the list again and not its detail view.
		Assert.True(H.Is("かき氷"));	// back to the list
	}

	[Fact]
	public void DayClockRunsOutAndSendsThePartyHome () {
		H.Start();
		D.itemGetList.Add(S.ITEMKIND.RUKOTO);
		// Starts the day near its limit, so the warning comes within a second and the end within
		// twelve.
		D.areaLapsedTime = 700 * 60;
		World.Party(2);
		World.Enter("Area");
		// Holding RUKOTO shows this message on entering the Area.
		Assert.True(Play.Until(() => Play.Shows("ミニマップにアイテムが表示されるようになった。"), 2));
		H.Story();
		Assert.Contains("days", GUI.textures);
		Assert.True(Play.Until(() => H.Is("もうすぐ探索終了時間です"), 1));
		Assert.True(S.isAliceControllable);
		Assert.True(Play.Until(() => H.Is("探索終了"), 12));
		// The warning leaves Alice movable, but the end takes control away until the day is over.
		Assert.False(S.isAliceControllable);
		Engine.Run(5);
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "SearchEnd", 2));
		Assert.Equal(7, D.dollStoreNum[0]);
	}

	[Fact]
	public void DayEndShowsLootDollsAndMemoThenSavesTheNextDay () {
		H.Start();
		D.itemGetListDay.Add(S.ITEMKIND.KAKIGORI);
		D.dollStoreNum[0] = 7;
		// Adds memo 1 of group 1 found today, so the day's end shows its six pages after the loot.
		ArchiveShinarioScript.ArchiveItemAdd(1, 1);
		Engine.LoadScene("SearchEnd");
		Engine.Frame();
		Assert.True(H.Is("戦利品") && H.Is("かき氷"));
		H.Press("Fire1");
		Assert.True(H.Is("(増加)") && H.Is("   5") && H.Is("   7") && H.Is("   2"));
		H.Press("Fire1");
		Assert.True(Play.Until(() => Play.Shows("『妖精のメモ　その1』"), 3));
		Assert.Contains("ArchiveBack", GUI.textures);
		Assert.True(H.Is("1/6"));
		for (int page = 2; page <= 6; page++) {
			// Waits a second before each press, then up to one more for the page number to change.
			Engine.Run(1);
			H.Press("Fire1");
			Assert.True(Play.Until(() => H.Is(page + "/6"), 1));
		}
		Assert.True(Play.Shows("離れた場所に置いておこうと思う。"));
		Engine.Run(1);
		H.Press("Fire1");
		Assert.True(Play.Until(() => H.Is("保存しますか？"), 2));
		// The day's memo list is already empty before the save prompt.
		Assert.Empty(D.archiveDayList);
		H.Press("Fire1");
		Assert.True(H.Is("少女保存中・・・"));
		// The save happens as soon as it is confirmed and stores the next day, 2.
		Assert.Equal(2, Saved().day);
		Assert.True(Play.Until(() => H.Is("つぎの日へ"), 3));
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "Room", 2));
	}

	[Fact]
	public void GatesNeedAPartyAutosaveAndOpenTheFloor () {
		H.Start();
		D.shinarioEndList.Add(24);	// the story has opened the fence to the third stage
		World.Enter("Area");
		// With story 24 ended, the fence Saku3_4 is gone and Saku5 stays.
		Assert.Null(GameObject.Find("Saku3_4"));
		Assert.NotNull(GameObject.Find("Saku5"));
		H.Walk(new Vector3(20, 0, 0));
		Assert.True(H.Is("隊列に人形が１体以上必要です"));
		// Even after sixty frames the gate refuses to go on without any doll in the party.
		H.Press("Fire1", 60);
		Assert.Equal("Area", Application.loadedLevelName);

		World.Party(2);
		World.Enter("Area");
		H.Walk(new Vector3(20, 0, 0));
		// A party of two lets the gate offer the floor with an autosave.
		Assert.True(H.Is("霧の湖") && Play.Shows("データが自動保存されます"));
		H.Press("Fire1");
		Assert.True(H.Is("少女自動保存中・・・"));
		Assert.False(S.isAliceControllable);
		Assert.True(Play.Until(() => Application.loadedLevelName == "Floor1KirinoMizuumi", 3));
		// The autosave is written before the floor loads, naming the floor scene and the STAGE
		// place.
		Assert.Equal("Floor1KirinoMizuumi", Saved().areaStageSceneNm);
		Assert.Equal(S.PLACEKIND.STAGE, Saved().placeKind);
		Engine.Frame();
		Assert.True(H.Is("霧の湖"));
		Assert.Equal("Dungeon1", GameObject.Find("StageStart").audio.clip.name);
		// Entering the floor records story 2 as ended and plays StageStart's Dungeon1 music.
		Assert.Contains(2, D.shinarioEndList.Cast<int>());
		H.Story();
		// The party of two arrives on the floor with Alice.
		Assert.Equal(2, S.dollPlayerArray.Count);
	}

	[Fact]
	public void PauseMenuContinuesShowsKeysEscapesHomeAndEndsTheDay () {
		H.Start();
		World.Party(2);
		D.placeKind = S.PLACEKIND.STAGE;
		Engine.LoadScene("Floor1KirinoMizuumi");
		Engine.Frame();
		H.Story();
		Engine.Run(1);
		H.Press("Fire8");
		// Fire8 opens the pause menu with its help bar.
		Assert.True(H.Is("つづける") && Play.Shows("Xor1Button ESCor7Button キャンセル"));
		H.Press("Fire1");
		Assert.False(Play.Shows("Xor1Button ESCor7Button キャンセル"));	// the help bar goes with the menu
		Assert.True(S.isAliceControllable);
		H.Press("Fire8");
		H.Move(-1); H.Move(-1); H.Move(-1);
		H.Press("Fire1");
		// Three steps down lead to the key list, and Fire2 goes back from it.
		Assert.True(H.Is("↑↓→← アリス移動"));
		H.Press("Fire2");
		H.Move(1); H.Move(1);
		H.Press("Fire1");	// 脱出してアリス邸に戻る
		Assert.True(H.Is("本当によろしいですか？"));
		H.Move(1);
		H.Press("Fire1");
		Assert.True(H.Is("少女保存中・・・"));
		// Escaping saves the Room as the place, with both party dolls in dollStageScriptArray.
		Assert.Equal("Room", Saved().areaStageSceneNm);
		Assert.Equal(2, Saved().dollStageScriptArray.Count);
		Assert.True(Play.Until(() => Application.loadedLevelName == "Room", 2));
		Engine.Run(1.5f);
		// Back in the Room, the two party dolls are put out in the house.
		Assert.Equal(2, S.dollExistArray.Count);

		H.Press("Fire8");
		// In the Room, the pause menu has an entry for ending the day.
		Assert.True(H.Is("本日の探索を終了する"));
		H.Move(-1);
		H.Press("Fire1");
		H.Move(1);
		H.Press("Fire1");
		Assert.True(Play.Until(() => H.Is("探索終了"), 6));
	}

	[Fact]
	public void GameOverReloadsTheSlotAndItsScene () {
		H.Start();
		World.Party(2);
		D.placeKind = S.PLACEKIND.STAGE; D.areaStageSceneNm = "Floor1KirinoMizuumi";
		S.SaveData(0);
		// The slot was saved with two dolls first, so clearing the live array starts the floor
		// with none and the game over reloads them.
		D.dollStageScriptArray.Clear();	// every doll lost
		Engine.LoadScene("Floor1KirinoMizuumi");
		H.Story();
		Assert.True(Play.Until(() => H.Is("人形たちがいなくなりました・・・") && H.Is("保存した場所から再開します"), 6));
		H.Press("Fire1");
		// The restart reloads data0 and its floor scene with the two saved dolls.
		Assert.True(Play.Until(() => Application.loadedLevelName == "Floor1KirinoMizuumi" && S.dollPlayerArray.Count == 2, 3));

		H.Story();
		Engine.Run(1.5f);
		// Alice's HP at zero is a second way to reach the same game over.
		D.playerHp = 0;
		Assert.True(Play.Until(() => H.Is("アリスは、倒れてしまいました・・・") && H.Is("保存した場所から再開します"), 6));
		Assert.False(S.isAliceControllable);
		H.Press("Fire1");
		// Reloading the slot restores HP 10 and the two dolls.
		Assert.True(Play.Until(() => D.playerHp == 10 && S.dollPlayerArray.Count == 2, 3));
	}

	[Fact]
	public void LastBossLeadsToTheEndCreditsAndResult () {
		H.Start();
		// Marks boss 6 as beaten, which makes the Room's load record story 37 as ended and end the
		// survey.
		D.bossList.Add(6);
		D.itemGetList.Add(S.ITEMKIND.KAKIGORI);
		D.archiveItemList.Add(1);	// a memo found on an earlier day
		Engine.LoadScene("Room");
		Engine.Frame();
		Assert.Contains(37, D.shinarioEndList.Cast<int>());
		H.Story();
		Assert.True(Play.Until(() => H.Is("調査終了"), 10));
		Engine.Run(5);
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "SearchEnd", 2));
		H.Press("Fire1"); H.Press("Fire1");
		Assert.True(H.Is("終了"));
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "Credit", 2));
		Engine.Frame();
		Assert.True(SystemScript.clearFlg1 && SystemScript.clearFlg);
		// Lets the credits play for 190 seconds before Fire1 moves on to the result.
		Engine.Run(190);
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "Result", 2));
		Engine.Frame();
		// The result counts one day, and counts the one item and the one memo each as 1 of its
		// total.
		Assert.True(Play.Shows("クリアタイム") && Play.Shows("日数                    1") && Play.Shows(" 1/40") && Play.Shows(" 1/27"));
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "StartLogo", 2));
		// Clearing the game adds AINOUTA to the saved records.
		Assert.Contains(S.RECORD.AINOUTA, SystemScript.recordGetList.Cast<S.RECORD>());
	}
	[Fact]
	public void AnOedoHeldAtTheHouseDoorOrAtTheDayEndIsLostInNoSlot () {
		H.Start();
		D.oedoNum = 1;
		World.Enter("Area");
		Input.SetButton("Fire1", true);	// Alice holds the Oedo doll, out of the party
		Engine.Run(1);
		// Carrying the held Oedo, Alice walks to the house door at x -27.
		H.Walk(new Vector3(-27, 0, 0));
		Assert.True(Play.Until(() => Application.loadedLevelName == "Room", 1));
		Input.SetButton("Fire1", false);

		// A second day, started near its limit, ends while the Oedo is held.
		D.areaLapsedTime = 706 * 60;
		World.Enter("Area");
		Input.SetButton("Fire1", true);
		Assert.True(Play.Until(() => H.Is("探索終了"), 12));
		Input.SetButton("Fire1", false);
		Engine.Run(5);
		H.Press("Fire1");
		Assert.True(Play.Until(() => Application.loadedLevelName == "SearchEnd", 2));
		// Neither way of leaving counts any doll as lost.
		Assert.Equal(new[] { 0, 0, 0 }, D.dollLostNum);
	}
}
