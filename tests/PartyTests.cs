// Player and dolls: Alice's move, grab and throw, kick, the party's commands, the dolls' attacks,
// damage and healing, played in the Area built by World.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using K = GameSystemScript.DOLLKIND;
using S = GameSystemScript.DOLLACTIONSTATUS;

public class PartyTests {
	/// <summary>
	/// Collects every message Engine.log receives once a test's area is set up; each test ends by
	/// asserting it is empty and shows the first three messages if not.
	/// </summary>
	readonly List<string> errors = new List<string>();

	/// <summary>
	/// Carries the given number of Shanghai into the Area; of the extra kinds, Oedo and Golyat only
	/// raise their counters in GameDataScript, and any other kind joins as one doll. For example,
	/// Area(3, K.HOURAI) carries three Shanghai and one Hourai.
	/// </summary>
	GameObject Area (int shanghai, params K[] more) {
		World.Start();
		World.Party(shanghai);
		foreach (var k in more) {
			if (k == K.OEDO) GameDataScript.oedoNum++;
			else if (k == K.GOLYAT) GameDataScript.golyatNum++;
			else World.Party(1, k);
		}
		// Hooked after World.Start, which sets Engine.log to the console, and before Enter, so
		// messages from loading the Area count as errors too.
		Engine.log = s => errors.Add(s);
		return World.Enter("Area");
	}
	static string Anim (GameObject p) { return p.transform.Find("Alice_Model").GetComponent<Animation>().clipName; }
	/// <summary>
	/// The dolls following Alice, in party order; All below also includes free and thrown dolls.
	/// </summary>
	static List<DollScript> Party () { return GameSystemScript.dollPlayerDollScriptArray.Cast<DollScript>().ToList(); }
	static List<DollScript> All () { return GameSystemScript.dollExistDollScriptArray.Cast<DollScript>().ToList(); }

	[Fact]
	public void AliceWalksWhereTheCameraLooksWhileControlIsOn () {
		var p = Area(0);
		Input.SetAxis("Vertical", 1);
		Engine.Run(1);
		Assert.InRange(p.transform.position.z, 5.5f, 6.1f);		// 6 m/s away from the camera
		Assert.Equal("walk", Anim(p));
		Input.SetAxis("Vertical", 0); Input.SetAxis("Horizontal", 1);
		Engine.Run(1);
		Assert.InRange(p.transform.position.x, 5.5f, 6.1f);
		// Within 5 degrees of +x, so she has turned to face the way she walks.
		Assert.True(Vector3.Angle(p.transform.forward, Vector3.right) < 5);
		Input.SetAxis("Horizontal", 0);
		// With no input she settles back to idle within 2 s.
		Assert.True(Play.Until(() => Anim(p) == "idle", 2));
		Input.Press("Fire8");										// the menu takes control away
		Engine.Frame();
		Assert.True(Play.Shows("本日の探索を終了する"));
		Input.SetAxis("Horizontal", 1);
		var at = p.transform.position;
		Engine.Run(0.5f);
		// An unchanged position shows the axis is ignored while the menu holds control.
		Assert.Equal(at, p.transform.position);
		Input.SetAxis("Horizontal", 0);
		ShinarioScript2.Move(0, 0, 2, 1);							// a scenario walks her
		Input.Press("Fire2");
		Assert.True(Play.Until(() => Anim(p) == "walk", 1));
		// Control returns within 2 s of the scenario walk ending, and she is idle again.
		Assert.True(Play.Until(() => GameSystemScript.isControllable, 2));
		Assert.Equal("idle", Anim(p));
		// The scenario moved her about 2 m along z from where the menu froze her.
		Assert.InRange(p.transform.position.z - at.z, 1.9f, 2.1f);
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	static string Hp (string name) { return GUI.labels.Where(l => l.color == Color.white && l.text.Contains("/")).Select(l => l.text).FirstOrDefault(t => t.EndsWith(name)); }

	[Fact]
	public void Fire1HeldGrabsTheFrontDollReleaseThrowsItAndATapKicks () {
		// One Shanghai, with a sleeping kedama 3.2 m straight ahead as the throw's target.
		var p = Area(1);
		var kedama = World.Kedama(new Vector3(0, 0, 3.2f));
		var doll = Party()[0];
		Input.SetButton("Fire1", true);
		Assert.True(Play.Until(() => doll.ActionStatus == S.ITHAS, 1));
		Engine.Run(0.5f);											// held in Alice's hand
		Assert.Equal(S.ITHAS, doll.ActionStatus);
		// Within 1 cm of GameSystemScript.yubi, so the held doll moves with that hand point.
		Assert.True((doll.transform.position - GameSystemScript.yubi.transform.position).magnitude < 0.01f);
		Input.SetButton("Fire1", false);
		Assert.True(Play.Until(() => doll.ActionStatus == S.THROW, 0.2f));
		float top = 0;
		// Records the highest point of the flight until the doll leaves THROW.
		Assert.True(Play.Until(() => { top = Mathf.Max(top, doll.transform.position.y); return doll.ActionStatus != S.THROW; }, 2));
		Assert.InRange(top, 1, 2);									// an arc that lands on the kedama
		Assert.Equal(S.ATTACK, doll.ActionStatus);
		Assert.Equal(68, kedama.Hp);								// 2 for a thrown doll
		// A thrown doll is no longer counted in the party.
		Assert.Empty(Party());
		Engine.Frame();
		Assert.Contains(" 68/ 70", GUI.Texts);
		// Placed 0.9 m in front of Alice, within the kick's reach.
		var barricade = World.Barricade(new Vector3(0, 0, 0.9f));
		Engine.Frame();
		Input.Press("Fire1");										// a tap with no doll at hand kicks
		Assert.True(Play.Until(() => barricade.Hp < 300, 1));
		Assert.Equal(298, barricade.Hp);
		Assert.Contains("298/300", GUI.Texts);
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	[Fact]
	public void ThePartyFollowsSortsChangesDisbandsGathersRejoinsAndPushesForward () {
		// Three Shanghai and one Hourai, so the sort at Fire4 has a second kind to put first.
		var p = Area(3, K.HOURAI);
		Input.SetAxis("Vertical", 1);
		Engine.Run(1);
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.5f);
		var slots = p.transform.Find("DollPosition");
		// Each party doll stands within 0.6 m of the DollPosition child with the same index.
		Assert.All(Party().Select((d, i) => (d, i)), x => Assert.True((x.d.transform.position - slots.GetChild(x.i).position).magnitude < 0.6f));
		Assert.Equal(4, GameSystemScript.dollExistCount);			// the HUD's count
		Assert.Contains("SetDoll", GUI.textures);

		Input.Press("Fire4");										// sort: the next kind leads
		Engine.Frame();
		Assert.Equal(new[] { K.HOURAI, K.SHANGHAI, K.SHANGHAI, K.SHANGHAI }, Party().Select(d => d.dollKind));

		Input.SetButton("Fire1", true);								// hold the Hourai, Fire2 changes it to a Shanghai
		Assert.True(Play.Until(() => All().Any(d => d.ActionStatus == S.ITHAS), 1));
		Input.Press("Fire2");
		// The held doll becomes a Shanghai while a Hourai stays in the party.
		Assert.True(Play.Until(() => All().Single(d => d.ActionStatus == S.ITHAS).dollKind == K.SHANGHAI, 0.5f));
		Assert.Contains(K.HOURAI, Party().Select(d => d.dollKind));
		Engine.Run(1);
		Input.SetButton("Fire1", false);
		// Still ITHAS here, because Fire1 was released on this very frame.
		var thrown = All().Single(d => d.ActionStatus == S.ITHAS);
		Assert.True(Play.Until(() => thrown.ActionStatus == S.FREE, 2));	// lands free, out of the party
		Assert.Equal(3, Party().Count);
		Input.SetAxis("Vertical", 1);								// touching it takes it back
		// Walking forward brings Alice into contact with the landed doll.
		Assert.True(Play.Until(() => Party().Count == 4, 1));
		Input.SetAxis("Vertical", 0);
		Assert.Equal(S.FOLLOW, thrown.ActionStatus);

		// 2.6 s covers the gather's 1 s, the 1.5 s hold and a margin of 0.1 s.
		Input.SetButton("Fire2", true);								// Fire2 held 1.5 s after the gather's 1 s disbands
		Engine.Run(2.6f);
		Input.SetButton("Fire2", false);
		Assert.Empty(Party());
		Assert.All(All(), d => Assert.Equal(S.FREE, d.ActionStatus));
		Engine.Run(2);
		// Free dolls stay between 1.5 and 3 m from Alice.
		Assert.All(All(), d => Assert.InRange((d.transform.position - p.transform.position).magnitude, 1.5f, 3));
		Assert.Equal(4, GameSystemScript.dollExistCount);
		// Each free doll's line is tinted red.
		Assert.All(All(), d => Assert.Equal(Color.red, d.GetComponent<LineRenderer>().material.GetColor("_TintColor")));

		Input.Press("Fire2");										// gather
		Assert.True(Play.Until(() => Party().Count == 4, 1));
		Assert.All(All(), d => Assert.Equal(S.FOLLOW, d.ActionStatus));

		// Waits for Alice's own control, which the gather takes away for a moment.
		Assert.True(Play.Until(() => GameSystemScript.isAliceControllable, 1));
		Input.SetButton("Fire7", true);								// the formation runs ahead while Fire7 is held
		Engine.Run(1.5f);
		// While Fire7 is held, the leading doll gets more than 4 m ahead of Alice.
		Assert.True(Party()[0].transform.position.z > p.transform.position.z + 4);
		Input.SetButton("Fire7", false);
		Engine.Run(1.5f);
		// Once Fire7 is let go, the leader falls back behind Alice.
		Assert.True(Party()[0].transform.position.z < p.transform.position.z);
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	// throws the party's front doll and waits till it lands or bursts
	static DollScript Throw () {
		Input.SetButton("Fire1", true);
		// The result of Until is ignored; Single then throws if no doll, or more than one, is
		// held.
		Play.Until(() => All().Any(d => d.ActionStatus == S.ITHAS), 1);
		var doll = All().Single(d => d.ActionStatus == S.ITHAS);
		// One frame holding the doll before the release.
		Engine.Frame();
		Input.SetButton("Fire1", false);
		Play.Until(() => doll.ActionStatus == S.THROW, 0.5f);
		// The null check covers an Oedo or Golyat that is destroyed when it lands; the returned
		// reference may then compare equal to null.
		Play.Until(() => doll == null || doll.ActionStatus != S.THROW, 2);
		return doll;
	}

	[Fact]
	public void ADollShootsTwiceThenFiresItsLaserAndTheOedoBombs () {
		// One Shanghai, the Oedo as a counter, a barricade 2.5 m ahead and a kedama 4.5 m to the
		// right.
		var p = Area(1, K.OEDO);
		var barricade = World.Barricade(new Vector3(0, 0, 2.5f));
		var kedama = World.Kedama(new Vector3(4.5f, 0, 0));
		var shanghai = Throw();
		Assert.Equal(S.ATTACK, shanghai.ActionStatus);
		Assert.Equal(299, barricade.Hp);
		var seen = new HashSet<string>();
		// Gathers the names of all objects on every frame, so short-lived bullets and lasers are
		// still seen, and stops at 287 HP.
		Play.Until(() => { foreach (var o in Engine.Objects) seen.Add(o.name); return barricade.Hp <= 287; }, 10);
		Assert.Equal(287, barricade.Hp);							// 1 thrown, 3 + 3 shot, 6 laser
		Assert.Contains("DollBullet(Clone)", seen);
		Assert.Contains("DollLaser(Clone)", seen);
		Assert.Contains("287/300", GUI.Texts);

		Input.SetAxis("Horizontal", 1);								// face the kedama, throw the Oedo
		Engine.Run(0.3f);
		Input.SetAxis("Horizontal", 0);
		var oedo = Throw();
		Assert.True(Play.Until(() => kedama.Hp < 70, 1));
		Assert.Equal(25, kedama.Hp);								// 45 from the bomb
		// The bomb destroys the Oedo.
		Assert.True(oedo == null);
		// Throwing the Oedo used up the one counted by Area.
		Assert.Equal(0, GameDataScript.oedoNum);
		Engine.Frame();
		Assert.Contains(" 25/ 70", GUI.Texts);
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	[Fact]
	public void LondonHitsInMeleeTheLanceStabsAndTheGolyatQuakes () {
		// Built by hand instead of with Area: the second doll is a Shanghai with 4 HP and powerUp
		// 1, which comes out as the ShanghaiLance.
		World.Start();
		World.Party(1, K.LONDON);
		World.Party(1, K.SHANGHAI, 4, 1);
		GameDataScript.golyatNum = 1;
		Engine.log = s => errors.Add(s);
		var p = World.Enter("Area");
		var barricade = World.Barricade(new Vector3(0, 0, 2.5f));
		var kedama = World.Kedama(new Vector3(-4.5f, 0, 0));
		var hits = new List<int>();
		int hp = 300;
		// Always returns false, so Until runs the full time; each drop in HP is logged as one hit,
		// for example 300 to 298 adds 2.
		System.Func<bool> track = () => { if (barricade.Hp != hp) { hits.Add(hp - barricade.Hp); hp = barricade.Hp; } return false; };
		var london = Throw();
		Assert.Equal(S.ATTACK, london.ActionStatus);
		Play.Until(track, 2.5f);
		// London led the party, so the lance Shanghai is thrown next.
		var lance = Throw();
		Assert.Equal("ShanghaiLance(Clone)", lance.name);
		Play.Until(track, 4);
		Assert.Equal(2, hits[0]);									// London thrown
		Assert.Contains(3, hits);									// London's melee
		Assert.Contains(4, hits);									// the lance

		Input.SetAxis("Horizontal", -1);							// face the kedama, throw the Golyat
		Engine.Run(0.3f);
		Input.SetAxis("Horizontal", 0);
		var golyat = Throw();
		Assert.True(Play.Until(() => kedama.Hp < 70, 1));
		Assert.Equal(25, kedama.Hp);								// 45 from the quake
		Assert.Equal(0, GameDataScript.golyatNum);
		Assert.True(Play.Until(() => golyat == null, 1));
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	[Theory]
	[InlineData(K.SHANGHAI, 0, 3)]		// its shots
	[InlineData(K.LONDON, 0, 3)]		// its melee
	[InlineData(K.SHANGHAI, 1, 4)]		// the lance
	public void ADollThatHitsALowEnemyInTheAirComesDownAndItsAttacksLand (K kind, int powerUp, int damage) {
		World.Start();
		World.Party(1, kind, 4, powerUp);
		Engine.log = s => errors.Add(s);
		World.Enter("Area");
		var kedama = EnemyWorld.Kedama(new Vector3(0, 0, 2.5f));	// a small kedama asleep, 1 m tall
		kedama.sleep = true; kedama.sleepObject = World.Effect("Sleep");
		Engine.Frame();
		var doll = Throw();
		Assert.Equal(S.ATTACK, doll.ActionStatus);				// it hit in the air
		// The HP after the hit in the air; the test then waits up to 4 s for the next attack and
		// checks its damage.
		int hp = kedama.Hp;
		Assert.True(Play.Until(() => kedama.Hp < hp, 4));
		Assert.Equal(damage, hp - kedama.Hp);
		// The doll's y must be 0 to two decimal places.
		Assert.Equal(0, doll.transform.position.y, 2);			// on the ground, as its agent is on
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}

	/// <summary>
	/// An untagged node with a square trigger box 2 m tall, raised 1 m so that it sits on the
	/// ground, carrying component T.
	/// </summary>
	static GameObject Trigger<T> (string name, Vector3 at, float size) where T : Component {
		var g = World.Node(name, null, at);
		World.Box(g, new Vector3(size, 2, size), true).center = new Vector3(0, 1, 0);
		g.AddComponent<T>();
		return g;
	}
	/// <summary>
	/// Made at the doll's position, so the 0.3 m sphere overlaps it at once; 4 damage equals the
	/// default 4 HP of a World.Party doll.
	/// </summary>
	static void Shoot (DollScript doll) {						// an enemy's shot that hits the doll
		var b = World.Node("EnemyBullet", null, doll.transform.position);
		World.Sphere(b, 0.3f);
		var s = b.AddComponent<EnemyBulletScript>();
		s.Damage = 4; s.StartFlg = true;
	}

	[Fact]
	public void FireBurnsAliceAndTheDollsAShotKillsADollTheRestAreaHeals () {
		var p = Area(3, K.OEDO);
		// A 2 m fire 3 m ahead; the 1.2 s walk at 6 m/s takes Alice and her followers through it.
		Trigger<EnemyHitodamaAttackScript>("HitodamaFire", new Vector3(0, 0, 3), 2);
		Input.SetAxis("Vertical", 1);								// walk through the fire
		Engine.Run(1.2f);
		Input.SetAxis("Vertical", 0);
		Engine.Run(2.5f);
		Assert.InRange(GameDataScript.playerHp, 1, 9);
		// The HUD pads HP to two characters, for example " 7/10".
		Assert.Contains(GameDataScript.playerHp.ToString().PadLeft(2) + "/10", GUI.Texts);
		var burning = All().Where(d => d.ActionStatus2 == GameSystemScript.DOLLACTIONSTATUS2.FIRE).ToList();
		Assert.Equal(3, burning.Count);								// the Oedo does not burn
		// The burning dolls are out of the party, hurt but alive.
		Assert.All(burning, d => { Assert.Equal(S.FREE, d.ActionStatus); Assert.InRange(d.Hp, 1, 3); });
		// One fire effect for each burning doll.
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "DollFire(Clone)"));
		Input.Press("Fire2");										// gathered, the fire goes out
		Assert.True(Play.Until(() => burning.All(d => d.ActionStatus == S.FOLLOW && d.ActionStatus2 == GameSystemScript.DOLLACTIONSTATUS2.NORMAL), 1));
		Engine.Frame();
		Assert.Equal(0, Engine.Objects.Count(o => o.name == "DollFire(Clone)"));

		// An 8 m rest area centred on Alice.
		var rest = Trigger<RestAreaScript>("RestArea", p.transform.position, 8).GetComponent<RestAreaScript>();
		rest.healPlayerEffect = rest.healAreaEffect = rest.healDollEffect = World.Effect("Heal");
		// Heals Alice to 10 and the three burnt dolls back to 4.
		Assert.True(Play.Until(() => GameDataScript.playerHp == 10 && burning.All(d => d.Hp == 4), 10));
		Object.Destroy(rest.gameObject);

		var lost = burning[0];										// a shot kills a doll
		Shoot(lost);
		Assert.True(Play.Until(() => Engine.Objects.Any(o => o.name == "ShanghaiDisappearEffect(Clone)"), 2));
		Assert.True(lost == null);
		// dollLostNum[0] counts lost Shanghai.
		Assert.Equal(1, GameDataScript.dollLostNum[0]);
		Engine.Frame();
		Assert.Equal(2, GameSystemScript.dollExistCount);			// the HUD's count
		var oedo = All().Single(d => d.dollKind == K.OEDO);		// and an Oedo, which no slot counts
		Shoot(oedo);
		Assert.True(Play.Until(() => oedo == null, 2));
		// Losing the Oedo adds to no slot of dollLostNum.
		Assert.Equal(new[] { 1, 0, 0 }, GameDataScript.dollLostNum);
		Assert.True(errors.Count == 0, string.Join("\n", errors.Take(3)));
	}
}
