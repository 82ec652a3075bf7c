// Marks, barricades, items and memos, played in the Area built by World with the things of ItemWorld.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using K = GameSystemScript.DOLLKIND;
using S = GameSystemScript.DOLLACTIONSTATUS;

public class PickupTests {
	readonly List<string> errors = new List<string>();

	/// <summary>A start with a party of Shanghai dolls and the saved data set, then the Area (under a floor's name
	/// if given) with the things in it.</summary>
	void Area (System.Action things, System.Action saved = null, int shanghai = 1, string scene = "Area") {
		World.Start();
		World.Party(shanghai);
		if (saved != null) saved();
		ItemWorld.AreaWith(things);
		Engine.scenes[scene] = Engine.scenes["Area"];
		Engine.log = s => { if (s.Contains("Exception")) errors.Add(s); };	// not the scripts' prints
		World.Enter(scene);
	}
	static List<K> Party () { return GameSystemScript.dollPlayerDollScriptArray.Cast<DollScript>().Select(d => d.dollKind).ToList(); }
	/// <summary>The Area loaded again with the party (RoomToArea, as the Room's door does).</summary>
	static void Reload () {
		GameSystemScript.RoomToArea();
		Engine.Run(1.5f);
	}
	/// <summary>Throws the front doll of the party (Fire1 held, then let go) and waits until it has landed.</summary>
	static void Throw () {
		var doll = GameSystemScript.dollPlayerDollScriptArray.Cast<DollScript>().First();
		Input.SetButton("Fire1", true);
		Assert.True(Play.Until(() => doll.ActionStatus == S.ITHAS, 1));
		Input.SetButton("Fire1", false);
		Assert.True(Play.Until(() => doll.ActionStatus == S.THROW, 0.5f));
		Assert.True(Play.Until(() => doll.ActionStatus != S.THROW, 2));
	}
	void NoErrors () { Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3))); }

	[Fact]
	public void GatheredMarksAddAGolyatAnOedoAPowerUpAndRaiseTheMaximaThenStayGone () {
		Area(() => {
			ItemWorld.Mark(World.Prefabs().Ten_Mark, new Vector3(2, 0, 3), 1);
			ItemWorld.Mark(World.Prefabs().Ten_Mark, new Vector3(-2, 0, 3), 2);
			ItemWorld.Mark(World.Prefabs().B_Mark, new Vector3(0, 0, 4), 1);
			ItemWorld.Mark(World.Prefabs().P_Mark, new Vector3(3, 0, 0), 1);
			ItemWorld.MarkUp<B_MarkUpScript>("B_MarkUp", new Vector3(-3, 0, 1));
			ItemWorld.MarkUp<Ten_MarkUpScript>("Ten_MarkUp", new Vector3(-3, 0, -1));
		}, () => {
			GameDataScript.ten_MarkNum = 98;
			GameDataScript.itemGetList.Add(GameSystemScript.ITEMKIND.WARANINGYOU);	// P marks appear
			GameDataScript.shinarioEndList.Add(13);					// its announcement seen
		});
		Input.Press("Fire2");										// gather
		Assert.True(Play.Until(() => !Engine.Objects.Any(o => o.name.Contains("Mark")), 3));
		Engine.Frame();
		Assert.Equal(0, GameDataScript.ten_MarkNum);				// the hundredth ten mark
		Assert.Equal(1, GameDataScript.golyatNum);
		Assert.Equal(1, GameDataScript.oedoNum);
		Assert.Equal(new[] { K.SHANGHAI, K.OEDO, K.GOLYAT }, Party().OrderBy(k => k));
		Assert.Equal(1, GameSystemScript.dollPlayerDollScriptArray.Cast<DollScript>().Single(d => d.dollKind == K.SHANGHAI).PowerUp);
		Assert.Equal(3, GameDataScript.oedoNumMax);
		Assert.Equal(3, GameDataScript.golyatNumMax);
		Reload();
		Assert.Equal("", string.Join(",", Engine.Objects.Where(o => o.name.Contains("Mark") && o.activeSelf).Select(o => o.name)));	// collected ones stay gone
		NoErrors();
	}

	[Fact]
	public void AKickHurtsAGreenBarricadeNotABlueOneAndABrokenOneStaysBroken () {
		BarricadeScript green = null, blue = null;
		Area(() => {
			blue = World.Barricade(new Vector3(-0.5f, 0, 0.9f), GameSystemScript.BARRICADETYPE.BLUE, 2);
			green = World.Barricade(new Vector3(0.7f, 0, 0.9f), GameSystemScript.BARRICADETYPE.GREEN, 1);
		}, null, 0);
		Input.Press("Fire1");										// a kick reaches both
		Assert.True(Play.Until(() => green.Hp < 300, 1));
		Engine.Frame();
		Assert.Equal(298, green.Hp);
		Assert.Equal(300, blue.Hp);									// blue needs the Oharaibou
		Assert.Equal(new[] { "298/300" }, GUI.Texts.Where(t => t.EndsWith("/300")).Distinct());	// the hurt one's bar
		green.Hp = 2;												// worn down
		Engine.Run(1);
		Input.Press("Fire1");
		Assert.True(Play.Until(() => green == null, 1));
		Assert.DoesNotContain(GUI.Texts, t => t.EndsWith("/300"));	// gone before the frame's bars are drawn
		Assert.Equal(new[] { "Area_Barricade_1" }, GameDataScript.barricadeEndList.Cast<string>());
		Reload();
		Assert.Equal(new[] { 2 }, Engine.Objects.Select(o => o.GetComponent<BarricadeScript>()).Where(b => b != null && b.gameObject.activeSelf).Select(b => b.no));
		NoErrors();
	}

	[Fact]
	public void DollsLaseringOneBarricadeLeaveTheOneBesideIt () {
		BarricadeScript green = null, blue = null;
		Area(() => {
			green = World.Barricade(new Vector3(0, 0, 2.5f));
			blue = World.Barricade(new Vector3(5, 0, 2.5f), GameSystemScript.BARRICADETYPE.BLUE, 2);
		}, null, 3);
		for (int i = 0; i < 3; i++) Throw();
		Assert.True(Play.Until(() => green.Hp <= 240, 12));		// shots and lasers from close by, turned to its spots
		Assert.Equal(300, blue.Hp);
		NoErrors();
	}

	[Fact]
	public void ABoxPopsAMarkThenAMemoWhosePickupIsRecordedAndTitledAndItStaysGone () {
		MarkBoxScript box = null;
		Area(() => box = ItemWorld.MarkBox(new Vector3(0, 0, 2.4f), 1, 1, 3, 1));
		Throw();													// one hit, one mark
		Assert.Single(GameObject.FindGameObjectsWithTag("Ten_Mark"));
		Assert.True(box != null);
		Input.Press("Fire2");										// the doll and the mark come back
		Assert.True(Play.Until(() => Party().Count == 1 && GameDataScript.ten_MarkNum == 1, 2));
		Engine.Run(1.5f);											// back in its place
		Throw();													// the memo, and the box breaks
		Assert.True(Play.Until(() => box == null, 0.1f));
		var memo = Engine.Objects.Single(o => o.GetComponent<ArchiveScript>() != null).GetComponent<ArchiveScript>();
		Assert.Equal(3, memo.itemNo);
		Input.SetAxis("Vertical", 1);								// walk onto it
		Assert.True(Play.Until(() => memo == null, 2));
		Input.SetAxis("Vertical", 0);
		Assert.Equal(new[] { 3 }, GameDataScript.archiveItemList.Cast<int>());
		Assert.Equal(new[] { 100101 }, GameDataScript.archiveDayList.Cast<int>());	// "その1" of group 1
		Assert.True(Play.Until(() => Play.Shows("『妖精"), 0.5f));	// typed above her
		Assert.False(Play.Shows("『妖精のメモ　その1』"));
		Assert.True(Play.Until(() => Play.Shows("『妖精のメモ　その1』"), 3));
		Reload();
		Assert.DoesNotContain(Engine.Objects, o => o.name == "MarkBox" && o.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AUniqueItemCarriedHomeIsPresentedJoinsTheCollectionAndQueuesItsScene () {
		ItemScript item = null;
		Area(() => {
			ItemWorld.HouseNear(new Vector3(-6, 0, 2.4f));
			item = ItemWorld.Item("ItemHanrei", GameSystemScript.ITEMKIND.HANREI, new Vector3(0, 0, 2.4f), true, 1);
		}, () => GameDataScript.bossList.Add(5), 1, "Floor5Hakugyokurou");	// Yuyuko beaten: her Hanrei lies there
		Assert.False(Play.Shows("1/1"));
		Throw();
		Assert.True(Play.Until(() => Play.Shows("1/1"), 0.5f));		// carried by one of one
		float x = item.transform.position.x;
		Assert.True(Play.Until(() => item.transform.position.x < x - 1, 3));	// on its way home
		Assert.True(Play.Until(() => Play.Shows("半霊"), 12));		// presented
		Assert.DoesNotContain(GameSystemScript.ITEMKIND.HANREI, GameDataScript.itemGetList.Cast<GameSystemScript.ITEMKIND>());
		Input.Press("Fire1");
		Assert.True(Play.Until(() => GameDataScript.itemGetList.Contains(GameSystemScript.ITEMKIND.HANREI), 0.5f));
		Assert.True(Play.Until(() => Play.Shows("一度試してみたいかも。"), 5));	// Alice's comment, typed
		Input.Press("Fire1");
		Assert.True(Play.Until(() => Play.Shows("よし、そろそろ魔導書の完成も見えてきたはず！"), 5));	// scene 33
		Assert.Equal(0, GameSystemScript.houseEnterItemState);
		NoErrors();
	}

	[Fact]
	public void ACakeAndABeatenEnemyCarriedHomeBecomeDolls () {
		ItemScript cake = null, enemy;
		Area(() => {
			ItemWorld.HouseNear(new Vector3(-6, 0, 2.4f));
			cake = ItemWorld.Item("Cake", GameSystemScript.ITEMKIND.SHANGHAIPLUS2, new Vector3(0, 0, 2.4f), false, 1);
		}, null, 2);
		Throw();
		Assert.True(Play.Until(() => cake == null, 5));				// home: three Shanghai and one of the carrier's kind
		Engine.Frame();
		var born = GameSystemScript.dollExistDollScriptArray.Cast<DollScript>().Where(d => d.transform.position.x < -4).ToList();
		Assert.Equal(4, born.Count);
		Assert.All(born, d => Assert.Equal(K.SHANGHAI, d.dollKind));
		Assert.Equal(4, GameDataScript.dollBornNum[0]);
		Assert.Equal(new[] { "Area_Cake_1" }, GameDataScript.dollPlusItem.Cast<string>());
		enemy = ItemWorld.Item("Enemy", GameSystemScript.ITEMKIND.ENEMY, new Vector3(0, 0, 2.4f), false, 1);	// a beaten one's body
		Throw();
		Assert.True(Play.Until(() => enemy == null, 6));
		Engine.Frame();
		Assert.Equal(5, GameDataScript.dollBornNum[0]);				// its one doll
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Ten_Mark").Length);	// and its marks
		NoErrors();
	}
}
