// Field enemies, the crow, the silkworm and the spawners, played in World's Area.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds its scene through World, drives it with Engine frames and simulated Input, and
/// then asserts on the game's static state in GameDataScript and GameSystemScript. Because that
/// state is shared, each test starts from World.Start, either through Area or directly, before
/// reading it.
/// </summary>
public class EnemyTests {
	/// <summary>
	/// Collects every line the engine logs once Area has redirected the log, and NoErrors fails on
	/// any entry, not just on exceptions.
	/// </summary>
	readonly List<string> errors = new List<string>();

	// the Area with a party of Shanghai dolls and what the scene's builder adds
	GameObject Area (int dolls, Action build = null) {
		World.Start();
		World.Party(dolls);
		// The original builder is captured before the entry is replaced, so the new lambda runs
		// the scene's own objects first and then build, instead of calling itself.
		var area = Engine.scenes["Area"];
		Engine.scenes["Area"] = () => { area(); if (build != null) build(); };
		// Logging is redirected only after World.Start and Party, so only output from entering the
		// scene onward is collected.
		Engine.log = s => errors.Add(s);
		// The returned object is the player that Reach and Kick walk toward their targets.
		return World.Enter("Area");
	}
	// an item owned, its announcement scenes seen
	static void Owned (GameSystemScript.ITEMKIND item, params int[] scenes) {
		GameDataScript.itemGetList.Add(item);
		foreach (int n in scenes) GameDataScript.shinarioEndList.Add(n);
	}
	// the score marks dropped: lying about or already picked up
	static int Marks () { return EnemyWorld.Count("Ten_Mark(Clone)") + GameDataScript.ten_MarkNum; }
	/// <summary>
	/// Only the first three lines go into the failure message, but any number of collected lines
	/// fails the check.
	/// </summary>
	void NoErrors () { Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3))); }

	[Fact]
	public void AKedamaWandersNoticesChasesShootsAndOnceBeatenDropsItsItemAndStaysDeadForTheDay () {
		// With no dolls in the party, Alice is the only thing the kedama can notice or hit.
		var p = Area(0, () => EnemyWorld.Kedama(new Vector3(0, 0, 14)));
		var k = GameObject.Find("EnemyKedama").GetComponent<EnemyScript>();
		var start = k.transform.position;
		Engine.Run(3);
		Assert.True((k.transform.position - start).magnitude > 0.1f);	// wanders
		Assert.Equal(10, GameDataScript.playerHp);
		Assert.Equal(0, EnemyWorld.Count("EnemyEffect(Clone)"));
		// Reach stops at 7.5 m, just inside the 8 m SearchRange sphere that EnemyWorld.Kedama
		// gives it.
		EnemyWorld.Reach(p, () => k.transform.position, 7.5f);			// in its search range
		Assert.Equal(1, EnemyWorld.Count("EnemyEffect(Clone)"));		// noticed
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 4));	// comes within 4.5 m and shoots
		Assert.InRange((k.transform.position - p.transform.position).magnitude, 4, 4.6f);
		Assert.Equal(9, GameDataScript.playerHp);
		// Kick counts only kicks that lowered Hp, so exactly 5 also rules out any kick doing more
		// than 2. The budget of 8 leaves room for kicks that miss.
		Assert.Equal(5, EnemyWorld.Kick(p, k, 8));						// 10 HP, 2 a kick
		// This relies on Object equality, which reports a destroyed object as null even though the
		// C# reference still exists.
		Assert.True(k == null);
		Assert.Equal(1, EnemyWorld.Count("ItemDrop(Clone)"));
		Assert.Equal(5, Marks());			// the item's base unit + 4
		// The key joins the scene, the object name and its no, which is 1 from EnemyWorld.Kedama:
		// "Area" + "_EnemyKedama" + "_1".
		Assert.Contains("Area_EnemyKedama_1", GameDataScript.areaEnemyDestroyList.Cast<string>());
		World.Enter("Area");											// back the same day: still gone
		Assert.Null(GameObject.Find("EnemyKedama"));
		// Count sees the rebuilt object while GameObject.Find does not, and Find skips inactive
		// objects, so the scene still has it but keeps it switched off.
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
		// At 7 m it starts inside the default 8 m search range, so noticing does not depend on the
		// player walking.
		var p = Area(0, () => EnemyWorld.Field(name, new Vector3(0, 0, 7)));
		var e = GameObject.Find(name);
		// The enemy either hurts Alice or gets within 1.5 m; melee enemies need that reach before
		// the next steps.
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10 || (e.transform.position - p.transform.position).magnitude < 1.5f, 10));
		if (name == "EnemyZakoFairySoken" || name == "EnemyHitodama") {	// blades and flame hurt what runs in
			// For the hitodama this condition is true at once. The soken fairy waits up to 5 s for
			// its FairySoken hit box to be instantiated.
			Play.Until(() => name == "EnemyHitodama" || EnemyWorld.Count("FairySoken(Clone)") > 0, 5);
			Engine.Run(0.2f);
			// Vertical 1 for 0.3 s steps Alice forward along +z, into the hit box of an enemy that
			// stands ahead of her.
			Input.SetAxis("Vertical", 1);
			Engine.Run(0.3f);
			Input.SetAxis("Vertical", 0);
		}
		// The message names the enemy and where it stood, so a failing case shows which one it
		// was.
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 6), name + " at " + e.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData("EnemyFrog", 10, 1)]
	[InlineData("EnemyMushroomSmall", 10, 1)]
	[InlineData("EnemyHyoukai", 15, 0)]
	[InlineData("EnemyOnmyoudama", 5, 0)]
	public void KickedToDeathItDropsWhatItHoldsAndMarksAndStaysDead (string name, int kicks, int items) {
		// At 3 m the enemy is already close, so each Kick only has to close the last stretch to
		// 1.2 m.
		var p = Area(0, () => EnemyWorld.Field(name, new Vector3(0, 0, 3)));
		var e = GameObject.Find(name).GetComponent<EnemyBasicClass>();
		Assert.Equal(kicks, EnemyWorld.Kick(p, e, 20));
		Assert.True(e == null);
		Assert.Equal(items, EnemyWorld.Count("ItemDrop(Clone)"));
		// Marks come to 4 plus one per item dropped: the frog gives 5, the hyoukai 4.
		Assert.Equal(4 + items, Marks());
		Assert.Contains("Area_" + name + "_1", GameDataScript.areaEnemyDestroyList.Cast<string>());
		NoErrors();
	}

	[Fact]
	public void OnlyFireHurtsAHitodamaAndOnlyAHouraiWithTheTanukiBreaksTheIceOthersCatchFireOrFreeze () {
		var p = Area(1, () => EnemyWorld.Field("EnemyHitodama", new Vector3(0, 0, 3.2f)));
		var h = GameObject.Find("EnemyHitodama").GetComponent<EnemyHitodamaScript>();
		// One doll is thrown at a hitodama 3.2 m ahead, close enough for the throw to land on it.
		var doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS2.FIRE, doll.ActionStatus2);	// a Shanghai that hits it burns
		Assert.Equal(15, h.Hp);
		// Before the item is owned, both kicks land without hurting it.
		Assert.Equal(0, EnemyWorld.Kick(p, h, 2));
		Owned(GameSystemScript.ITEMKIND.JIZOU, 19, 20);								// Alice's kick burns now
		Assert.Equal(8, EnemyWorld.Kick(p, h, 10));
		Assert.True(h == null);
		Assert.Equal(4, Marks());
		Assert.Equal(0, EnemyWorld.Count("ItemDrop(Clone)"));

		// This second half restarts the world. The Shanghai is added first and the Hourai second,
		// which is the order the two throws below take them in.
		World.Start();
		World.Party(1); World.Party(1, GameSystemScript.DOLLKIND.HOURAI);
		Owned(GameSystemScript.ITEMKIND.TANUKI, 6, 7);
		p = World.Enter("Area");
		// The ice is built after Enter, outside the scene builder, and gets one frame to run
		// before the first throw.
		var ice = EnemyWorld.Field("EnemyHyoukai", new Vector3(0, 0, 2.8f));
		Engine.Frame();
		doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLKIND.SHANGHAI, doll.dollKind);
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS4.ICE, doll.ActionStatus4);		// frozen, the ice whole
		Assert.Equal(30, ice.Hp);
		doll = EnemyWorld.Throw();
		Assert.Equal(GameSystemScript.DOLLKIND.HOURAI, doll.dollKind);
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS4.NORMAL, doll.ActionStatus4);
		// Only the Hourai, with the tanuki owned, takes the ice from 30 to 28.
		Assert.Equal(28, ice.Hp);
		NoErrors();
	}

	[Fact]
	public void AMushroomPoisonsTheDollThatTouchesItAndGatheringCuresIt () {
		var p = Area(1, () => EnemyWorld.Field("EnemyMushroomSmall", new Vector3(0, 0, 2.5f)));
		var m = GameObject.Find("EnemyMushroomSmall").GetComponent<EnemyMushroomScript>();
		var doll = EnemyWorld.Throw();
		// One more frame passes before the mushroom's Hp and the doll's statuses are read.
		Engine.Frame();
		Assert.Equal(18, m.Hp);														// the throw hurts it
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS3.POISON, doll.ActionStatus3);	// and its spores poison the doll
		// The poisoned doll is back in FREE rather than still being thrown.
		Assert.Equal(GameSystemScript.DOLLACTIONSTATUS.FREE, doll.ActionStatus);
		Assert.Equal(1, EnemyWorld.Count("DollPoison(Clone)"));
		Assert.True(Play.Until(() => doll.Hp < 4, 1));
		Input.Press("Fire2");														// gathered, it is cured
		Assert.True(Play.Until(() => doll.ActionStatus3 == GameSystemScript.DOLLACTIONSTATUS3.NORMAL, 1));
		// A further frame lets the destroyed DollPoison object leave Engine.Objects before it is
		// counted.
		Engine.Frame();
		Assert.Equal(0, EnemyWorld.Count("DollPoison(Clone)"));
		NoErrors();
	}

	/// <summary>
	/// This lists every doll the game tracks, stolen or following, unlike dollPlayerArray, which
	/// drops the stolen ones.
	/// </summary>
	static List<DollScript> Dolls () { return GameSystemScript.dollExistDollScriptArray.Cast<DollScript>().ToList(); }

	[Theory]
	[InlineData(7, 0)]		// it flies straight at the party behind Alice
	[InlineData(3, 6)]		// it turns toward them from the side: its claws a turned box
	public void ACrowStealsUpToSixFollowingDollsAndDropsThemAtTheHouse (int dolls, float side) {
		// The crow starts 8 m behind, at -z, offset sideways by side.
		var p = Area(dolls, () => EnemyWorld.Crow(new Vector3(side, 0, -8)));
		var crow = GameObject.Find("EnemyCrow");
		var house = GameObject.Find("HouseArea").transform.position;
		// Worked example: 7 dolls give 6 taken and 1 left following; 3 dolls give 3 taken and none
		// left.
		int taken = Math.Min(dolls, 6);
		// The test waits for the first theft, then gives the crow one more second to catch the
		// rest.
		Assert.True(Play.Until(() => GameSystemScript.dollPlayerArray.Count < dolls, 4));
		Engine.Run(1);
		Assert.Equal(dolls - taken, GameSystemScript.dollPlayerArray.Count);			// six at most in its claws
		Assert.Equal(taken, Dolls().Count(d => d.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.ENEMYTAKE));
		Assert.True(Play.Until(() => Dolls().Count(d => d.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.FREE
			&& (d.transform.position - house).magnitude < 2) == taken, 20));			// left at the house
		Engine.Run(1);
		Assert.True((crow.transform.position - house).magnitude > 2);					// and off it goes
		// Dolls counts the dropped dolls too, so the total is back to the party size.
		Assert.Equal(dolls, Dolls().Count);
		NoErrors();
	}

	[Fact]
	public void ASilkwormWalksItsRoundRunsOnceHitAndDropsItsItemWhenBeaten () {
		var p = Area(0, () => EnemyWorld.Tensan(new Vector3(0, 0, 6)));
		var t = GameObject.Find("EnemyTensan").GetComponent<EnemyTensanScript>();
		var anim = t.transform.Find("Model_Tensan").GetComponent<Animation>();
		Engine.Run(2);
		Assert.True((t.transform.position - new Vector3(0, 0, 6)).magnitude > 0.5f);		// it noticed Alice and walks its round
		Assert.Equal("walkAnimation", anim.clipName);
		// Kicking from within 0.6 m with a budget of one, exactly one kick must hurt, which takes
		// 100 to 98.
		Assert.Equal(1, EnemyWorld.Kick(p, t, 1, 0.6f));
		Assert.Equal(98, t.Hp);
		Engine.Frame();
		Assert.Equal(1, EnemyWorld.Count("Uooooooooo(Clone)"));							// its cry over its head
		Assert.Equal("runAnimation", anim.clipName);
		float run = 0;
		// The run is measured over 50 frames, so the 1.4 to 1.6 m window assumes each Frame
		// advances 0.02 s, 50 frames making one second.
		for (int i = 0; i < 50; i++) { var at = t.transform.position; Engine.Frame(); run += (t.transform.position - at).magnitude; }
		Assert.InRange(run, 1.4f, 1.6f);												// runs at 1.5 m/s
		t.Hp = 2;																			// (the rest of its 100 HP taken)
		// With 2 Hp left, the single kick that hurts is the one that ends it.
		Assert.Equal(1, EnemyWorld.Kick(p, t, 3, 0.6f));
		Assert.True(t == null);
		var item = GameObject.Find("ItemTensan(Clone)");
		Assert.True(item.GetComponent<Rigidbody>().velocity.y > 0);						// thrown up
		Assert.Equal(4, Marks());
		Assert.Contains("Area_EnemyTensan_1", GameDataScript.areaEnemyDestroyList.Cast<string>());
		NoErrors();
	}

	[Fact]
	public void ASpawnerPlaysItsEffectWhenAliceComesNearAndItsEnemyAppears () {
		var p = Area(0, () => {
			EnemyWorld.Spawner(new Vector3(0, 0, 6), GameSystemScript.ENEMYKIND.KEDAMA_SMALL);
			// The second spawner is 6 m to the side of the first and is not approached until
			// later.
			EnemyWorld.Spawner(new Vector3(-6, 0, 6), GameSystemScript.ENEMYKIND.BAKEBAKE);
		});
		// Both spawners share the name, and the test relies on Find returning the first one built,
		// the kedama spawner at (0, 0, 6).
		var spawn = GameObject.Find("EnemySpawn");
		Engine.Run(1);
		Assert.Equal(0, EnemyWorld.Count("SpawnEffect(Clone)"));						// far away: nothing
		EnemyWorld.Reach(p, () => spawn.transform.position, 1.9f);
		Assert.Equal(1, EnemyWorld.Count("SpawnEffect(Clone)"));
		Assert.True(Play.Until(() => EnemyWorld.Count("EnemyKedama(Clone)") == 1, 0.6f));	// half a second later
		var kedama = GameObject.Find("EnemyKedama(Clone)").GetComponent<EnemyScript>();
		Assert.True((kedama.transform.position - new Vector3(0, 0, 6)).magnitude < 0.5f);
		// One frame passes so the spawned enemy can set its Hp from its kind before it is read.
		Engine.Frame();
		Assert.Equal(10, kedama.Hp);													// a small kedama
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 6));				// that turns and shoots her
		Assert.True(spawn == null);														// the spawner is used up
		EnemyWorld.Reach(p, () => new Vector3(-6, 0, 6), 1.9f);
		// The bakebake comes from the prefab that EnemyWorld.Spawner named EnemyMonster2.
		Assert.True(Play.Until(() => EnemyWorld.Count("EnemyMonster2(Clone)") == 1, 0.6f));
		Engine.Frame();
		Assert.Equal(22, GameObject.Find("EnemyMonster2(Clone)").GetComponent<EnemyScript>().Hp);	// a bakebake
		// The kedama count is still 1, so the second spawner made only its own enemy.
		Assert.Equal(1, EnemyWorld.Count("EnemyKedama(Clone)"));
		NoErrors();
	}

	[Fact]
	public void ABulletBaseHandsItsFlightOnToTheBulletItMakes () {
		var p = Area(0, () => {
			var fairy = (EnemyZakoFairyScript)EnemyWorld.Field("EnemyZakoFairyNormal", new Vector3(0, 0, 5));
			var b = World.Prefab("EnemyBulletBase");
			b.AddComponent<EnemyBulletScript>();
			// The fairy fires the base prefab, and the test then waits for the EnemyBullet that
			// the base hands its flight to.
			b.AddComponent<EnemyBulletBaseScript>().bullet = EnemyWorld.Bullet();
			fairy.enemyBulletPrefab = b;
		});
		Assert.True(Play.Until(() => EnemyWorld.Count("EnemyBullet(Clone)") == 1, 5));
		var bullet = GameObject.Find("EnemyBullet(Clone)");
		float z = bullet.transform.position.z;
		Engine.Run(0.5f);
		// Worked example: 0.5 s at 5 m/s is 2.5 m of travel toward -z, where Alice stands.
		Assert.InRange(z - bullet.transform.position.z, 2.4f, 2.6f);					// 5 m/s toward Alice
		Assert.True(Play.Until(() => GameDataScript.playerHp < 10, 2));
		NoErrors();
	}

	[Fact]
	public void AKedamaAimsAtTheNearerOfAliceAndADollAndShootsOnlyWhenItsRayReaches () {
		var p = Area(1, () => {
			EnemyWorld.Kedama(new Vector3(0, 0, -7));
			// The wall is 4 m wide, 3 m high and 0.5 m deep, solid rather than a trigger. It sits
			// on the wall layer between the kedama at -7 and the party.
			World.Box(World.Node("Wall", null, new Vector3(0, 0, -3), "Untagged", World.WallLayer), new Vector3(4, 3, 0.5f), false);
		});
		var doll = Dolls()[0];
		bool shot = Play.Until(() => EnemyWorld.Count("EnemyBullet(Clone)") > 0, 5);
		Assert.False(shot);																// the wall stops its aim
		// Once the wall is destroyed, the kedama's ray can reach its targets.
		UnityEngine.Object.Destroy(GameObject.Find("Wall"));
		Assert.True(Play.Until(() => doll.Hp < 4, 6));									// the doll behind Alice is nearer
		// Alice is still at 10 HP, so the kedama picked only the nearer doll.
		Assert.Equal(10, GameDataScript.playerHp);
		NoErrors();
	}
}
