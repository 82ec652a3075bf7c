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
}
