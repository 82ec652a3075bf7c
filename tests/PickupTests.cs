// Marks, barricades, items and memos (J19-J22), played in the Area built by World with the things of ItemWorld.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using K = GameSystemScript.DOLLKIND;
using S = GameSystemScript.DOLLACTIONSTATUS;

public class PickupTests {
	readonly List<string> errors = new List<string>();

	GameObject Area (System.Action things, System.Action saved = null, int shanghai = 1) {
		World.Start();
		World.Party(shanghai);
		if (saved != null) saved();
		ItemWorld.AreaWith(things);
		Engine.log = s => { if (s.Contains("Exception")) errors.Add(s); };	// not the scripts' prints
		return World.Enter("Area");
	}
	static List<K> Party () { return GameSystemScript.dollPlayerDollScriptArray.Cast<DollScript>().Select(d => d.dollKind).ToList(); }
	static bool Live (string name) { return GameObject.Find(name) != null; }
	/// <summary>The Area loaded again with the party, as the house door does.</summary>
	static void Reload () {
		GameSystemScript.RoomToArea();
		Engine.Run(1.5f);
	}
	void NoErrors () { Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3))); }

	[Fact]
	public void GatheredMarksAddAGolyatAnOedoAPowerUpAndRaiseTheMaximaThenStayGone () {
		var p = Area(() => {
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
		Assert.Equal(new[] { "Area_Barricade_1" }, GameDataScript.barricadeEndList.Cast<string>());
		Reload();
		Assert.Equal(new[] { 2 }, Engine.Objects.Select(o => o.GetComponent<BarricadeScript>()).Where(b => b != null && b.gameObject.activeSelf).Select(b => b.no));
		NoErrors();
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

	[Fact]
	public void ABoxPopsAMarkThenAMemoWhosePickupIsRecordedAndTitledAndItStaysGone () {
		MarkBoxScript box = null;
		var p = Area(() => box = ItemWorld.MarkBox(new Vector3(0, 0, 2.4f), 1, 1, 3, 1));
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
}
