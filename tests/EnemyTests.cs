// Field enemies, the crow, the silkworm and the spawners (J23-J26), played in World's Area.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests {
	readonly List<string> errors = new List<string>();

	// the Area with a party of Shanghai dolls and what the scene's builder adds
	GameObject Area (int dolls, Action build = null) {
		World.Start();
		World.Party(dolls);
		var area = Engine.scenes["Area"];
		Engine.scenes["Area"] = () => { area(); if (build != null) build(); };
		Engine.log = s => errors.Add(s);
		return World.Enter("Area");
	}
	// an item owned, its announcement scenes seen
	static void Owned (GameSystemScript.ITEMKIND item, params int[] scenes) {
		GameDataScript.itemGetList.Add(item);
		foreach (int n in scenes) GameDataScript.shinarioEndList.Add(n);
	}
	void NoErrors () { Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3))); }

	[Fact]
	public void AKedamaWandersNoticesChasesShootsAndOnceBeatenDropsItsItemAndStaysDeadForTheDay () {
		var p = Area(0, () => EnemyWorld.Kedama(new Vector3(0, 0, 14)));
		var k = GameObject.Find("EnemyKedama").GetComponent<EnemyScript>();
		var start = k.transform.position;
		Engine.Run(3);
		Assert.True((k.transform.position - start).magnitude > 0.1f);	// wanders
		Assert.Equal(10, GameDataScript.playerHp);
		Assert.Equal(0, EnemyWorld.Count("EnemyEffect(Clone)"));
		EnemyWorld.Reach(p, () => k.transform.position, 7.5f);			// in its search range
		Assert.Equal(1, EnemyWorld.Count("EnemyEffect(Clone)"));		// noticed
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 4));	// comes within 4.5 m and shoots
		Assert.InRange((k.transform.position - p.transform.position).magnitude, 4, 4.6f);
		Assert.Equal(9, GameDataScript.playerHp);
		Assert.Equal(5, EnemyWorld.Kick(p, k, 8));						// 10 HP, 2 a kick
		Assert.True(k == null);
		Assert.Equal(1, EnemyWorld.Count("ItemDrop(Clone)"));
		Assert.Equal(5, EnemyWorld.Count("Ten_Mark(Clone)"));			// the item's base unit + 4
		Assert.Contains("Area_EnemyKedama_1", GameDataScript.areaEnemyDestroyList.Cast<string>());
		World.Enter("Area");											// back the same day: still gone
		Assert.Null(GameObject.Find("EnemyKedama"));
		Assert.Equal(1, EnemyWorld.Count("EnemyKedama"));
		NoErrors();
	}

	[Theory]
	[InlineData("EnemySnake")]
	[InlineData("EnemyTortoise")]
	[InlineData("EnemyFrog")]
	[InlineData("EnemyHitodama")]
	[InlineData("EnemyZakoFairyNormal")]
	[InlineData("EnemyZakoFairyBow")]
	[InlineData("EnemyZakoFairySword")]
	[InlineData("EnemyZakoFairyLongSword")]
	[InlineData("EnemyZakoFairySoken")]
	public void EachFieldEnemyNoticesComesAndHurtsThePlayer (string name) {
		var p = Area(0, () => EnemyWorld.Field(name, new Vector3(0, 0, 7)));
		var e = GameObject.Find(name);
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10 || (e.transform.position - p.transform.position).magnitude < 1.5f, 10));
		if (name == "EnemyZakoFairySoken" || name == "EnemyHitodama") {	// blades and flame hurt what runs in
			Play.Until(() => name == "EnemyHitodama" || EnemyWorld.Count("FairySoken(Clone)") > 0, 5);
			Engine.Run(0.2f);
			Input.SetAxis("Vertical", 1);
			Engine.Run(0.3f);
			Input.SetAxis("Vertical", 0);
		}
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 6), name + " at " + e.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData("EnemyFrog", 10, 1)]
	[InlineData("EnemyMushroomSmall", 10, 1)]
	[InlineData("EnemyHyoukai", 15, 0)]
	[InlineData("EnemyOnmyoudama", 5, 0)]
	public void KickedToDeathItDropsWhatItHoldsAndMarksAndStaysDead (string name, int kicks, int items) {
		var p = Area(0, () => EnemyWorld.Field(name, new Vector3(0, 0, 3)));
		var e = GameObject.Find(name).GetComponent<EnemyBasicClass>();
		Assert.Equal(kicks, EnemyWorld.Kick(p, e, 20));
		Assert.True(e == null);
		Assert.Equal(items, EnemyWorld.Count("ItemDrop(Clone)"));
		Assert.Equal(4 + items, EnemyWorld.Count("Ten_Mark(Clone)"));
		Assert.Contains("Area_" + name + "_1", GameDataScript.areaEnemyDestroyList.Cast<string>());
		NoErrors();
	}

	[Fact]
	public void OnlyFireHurtsAHitodamaAndOnlyAHouraiWithTheTanukiBreaksTheIceOthersCatchFireOrFreeze () {
		var p = Area(1, () => EnemyWorld.Field("EnemyHitodama", new Vector3(0, 0, 3.2f)));
		var h = GameObject.Find("EnemyHitodama").GetComponent<EnemyHitodamaScript>();
		var doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS2.FIRE, doll.ActionStatus2);	// a Shanghai that hits it burns
		Assert.Equal(15, h.Hp);
		Assert.Equal(0, EnemyWorld.Kick(p, h, 2));
		Owned(GameSystemScript.ITEMKIND.JIZOU, 19, 20);								// Alice's kick burns now
		Assert.Equal(8, EnemyWorld.Kick(p, h, 10));
		Assert.True(h == null);
		Assert.Equal(4, EnemyWorld.Count("Ten_Mark(Clone)"));
		Assert.Equal(0, EnemyWorld.Count("ItemDrop(Clone)"));

		World.Start();
		World.Party(1); World.Party(1, GameSystemScript.DOLLKIND.HOURAI);
		Owned(GameSystemScript.ITEMKIND.TANUKI, 6, 7);
		p = World.Enter("Area");
		var ice = EnemyWorld.Field("EnemyHyoukai", new Vector3(0, 0, 2.8f));
		Engine.Frame();
		doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLKIND.SHANGHAI, doll.dollKind);
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS4.ICE, doll.ActionStatus4);		// frozen, the ice whole
		Assert.Equal(30, ice.Hp);
		doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLKIND.HOURAI, doll.dollKind);
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS4.NORMAL, doll.ActionStatus4);
		Assert.Equal(28, ice.Hp);
		NoErrors();
	}

	static List<DollScript> Dolls () { return GameSystemScript.dollExistDollScriptArray.Cast<DollScript>().ToList(); }

	[Fact]
	public void ACrowStealsUpToSixFollowingDollsAndDropsThemAtTheHouse () {
		var p = Area(7, () => EnemyWorld.Crow(new Vector3(0, 0, -8)));
		var crow = GameObject.Find("EnemyCrow");
		var house = GameObject.Find("HouseArea").transform.position;
		Assert.True(Play.Until(() => GameSystemScript.dollPlayerArray.Count < 7, 4));	// it flies at the party behind Alice
		Engine.Run(1);
		Assert.Equal(1, GameSystemScript.dollPlayerArray.Count);						// six in its claws
		Assert.Equal(6, Dolls().Count(d => d.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.ENEMYTAKE));
		Assert.True(Play.Until(() => Dolls().Count(d => d.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.FREE
			&& (d.transform.position - house).magnitude < 2) == 6, 20));				// left at the house
		Engine.Run(1);
		Assert.True((crow.transform.position - house).magnitude > 2);					// and off it goes
		Assert.Equal(7, Dolls().Count);
		NoErrors();
	}
}
