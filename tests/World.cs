// The shared test world: the objects the game's scenes hold and its scripts look up (the player with its child
// paths, "GamePrefab" with its prefabs, cameras, fade, light) and the scenes "Room" and "Area" built from them.
// Layers: 8 Player, 9 Doll, 10 Enemy, 12 Boss, 13 wall, 15 barricade (the dolls' ray masks use 10|12|13|15).
using System;
using System.Reflection;
using UnityEngine;
using K = GameSystemScript.DOLLKIND;

public static class World {
	public const int PlayerLayer = 8, DollLayer = 9, EnemyLayer = 10, BossLayer = 12, WallLayer = 13, BarricadeLayer = 15;
	public static GamePrefabScript prefabs;	// this start's prefabs (copied into GameSystemScript's slots by GamePrefabScript.Awake)

	/// <summary>A fresh program start past the title (Play.Fresh) with a new game's data, the settings' defaults and the
	/// scenes "Room" and "Area" registered. Tutorials run only with story; without it the opening scenes 1 and 22 count
	/// as seen. Returns the temporary home.</summary>
	public static string Start (bool story = false) {
		string home = Play.Fresh();
		Engine.log = s => Console.WriteLine(s);
		foreach (var f in typeof(GameSystemScript).GetFields(BindingFlags.Static | BindingFlags.Public))
			if (f.FieldType == typeof(GameObject)) f.SetValue(null, null);	// prefab slots from an earlier start
		prefabs = null;
		Engine.scenes["Room"] = () => { Common("RoomStart"); Room(); };
		Engine.scenes["Area"] = () => { Common("AreaStart"); Area(); };
		LayerMask.SetLayerName(PlayerLayer, "Player");
		LayerMask.SetLayerName(DollLayer, "Doll");
		GameSystemScript.systemFileRead = true;
		SystemScript.verticalInvert = SystemScript.horizontalInvert = 1;
		SystemScript.volumeBGM = SystemScript.volumeSE = 1;
		SystemScript.tutorial = story;
		SystemScript.voiceFlg = true;
		GameSystemScript.titleStartFlg = true;
		GameSystemScript.YajirusiTexSet();	// as the file screen loads it
		GameSystemScript.DataInitialize();
		GameSystemScript.DayStartInitialize();
		if (!story) { GameDataScript.shinarioEndList.Add(1); GameDataScript.shinarioEndList.Add(22); }
		GameSystemScript.shanghaiOutFlg = 0;
		GameSystemScript.oldButton1 = GameSystemScript.oldButton2 = GameSystemScript.oldButton4 = GameSystemScript.oldButton8 = false;
		GameSystemScript.cameraEnebled = GameSystemScript.screenGUIEnable = true;
		GameSystemScript.sanStop = GameSystemScript.tairetuAttack = false;
		return home;
	}

	/// <summary>Adds dolls to the party carried into the next area (as RoomToArea leaves them).</summary>
	public static void Party (int count, K kind = K.SHANGHAI, int hp = 4, int powerUp = 0) {
		for (int i = 0; i < count; i++) GameDataScript.dollStageScriptArray.Add(new DollData { dollKind = kind, hp = hp, powerUp = powerUp });
	}

	/// <summary>Loads the scene (the Area as a door from the house does) and runs until the party is out.</summary>
	public static GameObject Enter (string scene) {
		if (scene != "Room") GameDataScript.placeKind = GameSystemScript.PLACEKIND.AREA;
		Engine.LoadScene(scene);
		int first = Time.frameCount + 1;
		Play.Until(() => {
			if (Time.frameCount == first) UnityEngine.Random.seed = 1;	// GameMainScript seeds from the clock: fixed, runs repeat
			return GameSystemScript.shanghaiOutFlg == 2 || scene == "Room";
		}, 3);
		return GameSystemScript.player;
	}

	// ---- scenes ----
	public static void Common (string start) {
		new GameObject("FadeControl").AddComponent<FadeControlScript>();
		new GameObject("GameBase").AddComponent<GameBaseScript>();
		Copy(Prefabs(), Node("GamePrefab").AddComponent<GamePrefabScript>());
		var cam = Node("Main Camera", null, new Vector3(0, 6, -8), "MainCamera");
		cam.transform.rotation = Quaternion.LookRotation(new Vector3(0, -6, 8));
		cam.AddComponent<Camera>(); cam.AddComponent<Skybox>(); cam.AddComponent<AudioListener>();
		Node("Sub Camera").AddComponent<Camera>();
		Node("Item Camera").AddComponent<Camera>();
		Node("Directional Light", null, Vector3.zero, "Directional Light").AddComponent<Light>();
		Node(start).AddComponent<AudioSource>();
		if (start != "RoomStart") Node("GameStart").AddComponent<GameStartScript>();	// the Area and floors give Alice control back
		Player(Vector3.zero);
		Node("GameMain").AddComponent<GameMainScript>().skyBox = new Material();
		Node("Shinario").AddComponent<ShinarioRunScript>();
	}

	static void Room () {
		GameObject.Find("RoomStart").AddComponent<RoomStartScript>();
		var room = Node("Room");
		var slots = Node("DollPosition", room);
		Node("DollPositionStart", slots, new Vector3(-4, 0, 4));
		for (int i = 1; i <= 100; i++) Node("DollPosition" + i.ToString("000"), slots, new Vector3(-4 + (i - 1) % 10 * 0.8f, 0, 4 + (i - 1) / 10 * 0.8f));
		var exit = Box(Node("RoomExit", null, new Vector3(0, 0, -8)), new Vector3(2, 2, 1), true);
		exit.gameObject.AddComponent<RoomExit>();
	}

	static void Area () {
		GameObject.Find("AreaStart").AddComponent<AreaStartScript>();
		Node("Saku3_4", null, new Vector3(40, 0, 0));
		Node("Saku5", null, new Vector3(40, 0, 10));
		var house = Node("House", null, new Vector3(-30, 0, 0), "House");
		Box(Node("HouseArea", house, Vector3.zero), new Vector3(4, 2, 4), true).gameObject.AddComponent<HouseArea>();
		Box(Node("HouseEnter", house, new Vector3(3, 0, 0)), new Vector3(1, 2, 2), true).gameObject.AddComponent<HouseEnter>();
	}

	// ---- the player: the child paths PlayerScript, ThirdPersonController and the dolls look up ----
	public static GameObject Player (Vector3 at) {
		var p = Node("Player", null, at, "Player", PlayerLayer);
		var cc = p.AddComponent<CharacterController>();
		cc.radius = 0.3f; cc.height = 1.6f; cc.center = new Vector3(0, 0.8f, 0);
		Anim(Node("Alice_Model", p), "idle", "walk", "command", "backCommand", "yarare", "shanghaiOut", "kick");
		Node("Alice_Model/zKijun", p, new Vector3(0, 0.9f, 0));
		foreach (string s in new[] { "R", "L" })
			foreach (string f in new[] { "zHitosasi1_/zHitosasi2_/zHitosasi3_", "zNaka1_/zNaka2_/zNaka3_", "zOyayubi1_/zOyayubi2_", "zKusuri1_/zKusuri2_/zKusuri3_", "zKoyubi1_/zKoyubi2_/zKoyubi3_" })
				Node(("Alice_Model/zKijun/zSenaka/zKata_/zNinoude_/zUde_/zTekou_/" + f).Replace("_/", "_" + s + "_/") + s + "_", p, new Vector3(s == "R" ? 0.3f : -0.3f, 0, 0.2f));
		Node("Alice_Model/zKijun/zKosi/zMomo_R_/zSune_R_/zAsi_R_", p, new Vector3(0.1f, 0.1f, 0.3f));
		Node("AliceShadow", p); Node("AudioS", p);
		var cursor = Node("PlayerCursor", p).AddComponent<CharacterController>();
		cursor.radius = 0.1f; cursor.height = 0.2f;
		var target = Node("TargetCursor", p);
		var cap = target.AddComponent<CapsuleCollider>(); cap.isTrigger = true; cap.radius = 6; cap.height = 2; cap.center = new Vector3(0, 1, 0);
		target.AddComponent<Renderer>();
		target.AddComponent<TargetCursorScript>().effect = Effect("TargetCursorEffect");
		var slots = Node("DollPosition", p);
		for (int i = 0; i < 110; i++) {
			var slot = Node("DollPosition" + i.ToString("000"), slots, new Vector3(new[] { 0, -1, 1, -2, 2 }[i % 5], 0, -0.8f - i / 5 * 0.8f));
			if (i == 0) { Box(slot, new Vector3(0.8f, 2, 1.4f), true).enabled = false; slot.AddComponent<DollThrowPointScript>(); }	// the dolls stop 0.5 short
		}
		var ps = p.AddComponent<PlayerScript>();
		ps.commandAnimation = Clip("command"); ps.backCommandAnimation = Clip("backCommand"); ps.yarareAnimation = Clip("yarare");
		ps.motion_ShanghaiOut = Clip("shanghaiOut"); ps.motion_Kick = Clip("kick");
		var kick = Prefab("AliceKick");
		Sphere(kick, 0.6f);
		kick.AddComponent<AliceKickScript>().enemyDamageEffectPrefab = Effect("EnemyDamageEffect");
		ps.aliceKick = kick;
		var tpc = p.AddComponent<ThirdPersonController>();
		tpc.idleAnimation = Clip("idle"); tpc.walkAnimation = Clip("walk");
		return p;
	}

	// ---- prefabs ("GamePrefab"), made once a start ----
	public static GamePrefabScript Prefabs () {
		if (prefabs != null) return prefabs;
		var g = Prefab("GamePrefabs");
		var s = prefabs = g.AddComponent<GamePrefabScript>();
		s.dollShanghaiPrefab = Doll("Shanghai", K.SHANGHAI, "Shanghai_Model");
		s.dollShanghaiLancePrefab = Doll("ShanghaiLance", K.SHANGHAI, "ShanghaiLance_Model");
		s.dollShanghaiShieldPrefab = Doll("ShanghaiShield", K.SHANGHAI, "ShanghaiShield_Model");
		s.dollHouraiPrefab = Doll("Hourai", K.HOURAI, "Hourai_Model");
		s.dollLondonPrefab = Doll("London", K.LONDON, "London_Model");
		s.dollOedoPrefab = Doll("Oedo", K.OEDO, "Oedo_Model");
		s.dollGolyatPrefab = Doll("Golyat", K.GOLYAT, "Golyat_Model");
		var kept = new[] { "dollEffect", "enemyEffect", "dollIce", "dollFire", "dollPoison", "itemStarEffect", "itemMark", "marisa", "P_Mark", "B_Mark", "Ten_Mark", "archiveMemo", "dollBullet", "dollLaser" };
		foreach (var f in typeof(GamePrefabScript).GetFields()) {
			string n = char.ToUpper(f.Name[0]) + f.Name.Substring(1);
			if (f.FieldType == typeof(GameObject) && f.GetValue(s) == null) f.SetValue(s, Array.IndexOf(kept, f.Name) >= 0 ? Prefab(n) : Effect(n));
		}
		foreach (var m in new[] { s.P_Mark, s.B_Mark, s.Ten_Mark }) { m.tag = m.name; Sphere(m, 0.3f); m.AddComponent<Rigidbody>(); }
		s.P_Mark.AddComponent<P_MarkScript>(); s.B_Mark.AddComponent<B_MarkScript>(); s.Ten_Mark.AddComponent<Ten_MarkScript>();
		Sphere(s.archiveMemo, 0.3f); s.archiveMemo.AddComponent<ArchiveScript>();
		s.dollBullet.name = "DollBullet"; Sphere(s.dollBullet, 0.1f); s.dollBullet.AddComponent<DollBulletScript>();
		s.dollLaser.name = "DollLaser";
		Box(Node("DollLaserAttack", s.dollLaser, Vector3.zero), new Vector3(0.3f, 0.3f, 10), true).center = new Vector3(0, 0, 5);
		s.dollLaser.transform.Find("DollLaserAttack").gameObject.AddComponent<DollLaserAttackScript>();
		Sphere(s.oedoBombEffect, 3).gameObject.AddComponent<OedoExplosionScript>();
		Sphere(s.golyatAttackEffect, 5).gameObject.AddComponent<GolyatAttackScript>().enemyDamageEffectPrefab = s.enemyDamageEffect;
		return s;
	}

	/// <summary>A doll prefab: the components DollScript, PlayerScript and the attack scripts look up and its
	/// "&lt;Kind&gt;_Model/zCenter/zKosi" body, "Mesh" (tag Doll2, what the grab and gather areas catch),
	/// "DollTouchAlice", the melee children and, for the lance and shield, "DollTouchLance" and the lance.</summary>
	public static GameObject Doll (string name, K kind, string model) {
		var d = Prefab(name, "Doll", DollLayer);
		var cc = d.AddComponent<CharacterController>();
		cc.radius = 0.2f; cc.height = 0.6f; cc.center = new Vector3(0, 0.3f, 0);
		Sphere(d, 0.3f).center = new Vector3(0, 0.3f, 0);
		Box(d, new Vector3(0.4f, 0.6f, 0.4f), true).center = new Vector3(0, 0.3f, 0);
		d.AddComponent<NavMeshAgent>(); d.AddComponent<LineRenderer>();
		var ds = d.AddComponent<DollScript>();
		ds.dollKind = kind;
		ds.idleAnimation = Clip("idle"); ds.moveAnimation = Clip("move"); ds.flyAnimation = Clip("fly"); ds.shotAnimation = Clip("shot");
		ds.sittingAnimation = Clip("sitting"); ds.carryAnimation = Clip("carry"); ds.throwAnimation = Clip("throw");
		ds.attackAnimation = Clip("attack"); ds.pokapokaAnimation = Clip("pokapoka");
		Anim(Node(model, d), "idle", "move", "fly", "shot", "sitting", "carry", "throw", "attack", "pokapoka");
		d.transform.Find(model).GetComponent<Animation>().AddClip(new AnimationClip { length = 1.5f }, "attack");
		Node(model + "/zCenter/zKosi", d, new Vector3(0, 0.3f, 0));
		Box(Node("Mesh", d, Vector3.zero, "Doll2", DollLayer), new Vector3(0.3f, 0.6f, 0.3f), false).center = new Vector3(0, 0.3f, 0);
		Sphere(Node("DollTouchAlice", d), 0.5f).gameObject.AddComponent<DollTouchAliceScript>();
		var hit = Effect("EnemyDamageEffect");
		if (model == "ShanghaiLance_Model" || model == "ShanghaiShield_Model") {
			Box(Node("DollTouchLance", d), new Vector3(0.6f, 0.6f, 1.5f), true).center = new Vector3(0, 0.3f, 0.75f);
			d.transform.Find("DollTouchLance").gameObject.AddComponent<DollTouchLanceScript>();
			var lance = Node(model + "/zCenter/zKosi/zArm_R_/zLance/LanceAttack", d, new Vector3(0, 0, 0.9f));
			Box(lance, new Vector3(0.3f, 0.6f, 1.6f), true);
			lance.AddComponent<LanceAttackScript>().enemyDamageEffectPrefab = hit;
		} else if (kind != K.OEDO && kind != K.GOLYAT) {
			Box(Node("PokapokaAttack", d), new Vector3(0.6f, 0.6f, 0.8f), true).center = new Vector3(0, 0.3f, 0.4f);
			d.transform.Find("PokapokaAttack").gameObject.AddComponent<PokapokaAttackScript>().enemyDamageEffectPrefab = hit;
			Box(Node("PokapokaAttack2", d), new Vector3(0.6f, 0.6f, 0.8f), true).center = new Vector3(0, 0.3f, 0.4f);
			d.transform.Find("PokapokaAttack2").gameObject.AddComponent<PokapokaAttackScript2>();
		}
		return d;
	}

	// ---- things to hit ----
	/// <summary>A barricade (300 HP) facing -z with its "Position/Position1..7" spots (the dolls' aims) inside it.</summary>
	public static BarricadeScript Barricade (Vector3 at, GameSystemScript.BARRICADETYPE type = GameSystemScript.BARRICADETYPE.GREEN, int no = 0) {
		var b = Node("Barricade", null, at, "Barricade", BarricadeLayer);
		Box(b, new Vector3(3, 3, 0.5f), false).center = new Vector3(0, 1, 0);
		for (int i = 1; i <= 7; i++) Node("Position/Position" + i, b, new Vector3(-1.2f + (i - 1) * 0.4f, 0, 0));
		var s = b.AddComponent<BarricadeScript>();
		s.type = type; s.no = no; s.barricadeCrash = Effect("BarricadeCrash");
		return s;
	}

	/// <summary>A large kedama asleep (EnemyScript, 70 HP): it wakes when hit, then chases and shoots.</summary>
	public static EnemyScript Kedama (Vector3 at) {
		var e = Node("Kedama", null, at, "Enemy", EnemyLayer);
		e.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		Sphere(e, 0.7f, false).center = new Vector3(0, 0.7f, 0);
		e.AddComponent<NavMeshAgent>();
		Node("EnemyShadow", e);
		Sphere(Node("SearchRange", e), 8).gameObject.AddComponent<SearchRangeScript>();
		var s = e.AddComponent<EnemyScript>();
		s.enemyKind = GameSystemScript.ENEMYKIND.KEDAMA_LARGE; s.sleep = true; s.sleepObject = Effect("Sleep");
		var bullet = Prefab("EnemyBullet");
		Sphere(bullet, 0.2f);
		bullet.AddComponent<EnemyBulletScript>().enemyDamageEffectPrefab = Effect("EnemyDamageEffect");
		s.enemyBulletPrefab = bullet;
		return s;
	}

	// ---- building blocks ----
	/// <summary>A scene object, or with a parent the last node of a child path (made as needed; a prefab's children
	/// are prefab nodes too, so they stay out of the scene).</summary>
	public static GameObject Node (string path, GameObject parent = null, Vector3 local = default(Vector3), string tag = "Untagged", int layer = 0) {
		GameObject g = null;
		foreach (string part in path.Split('/')) {
			Transform t = parent == null ? null : parent.transform.Find(part);
			if (t != null) { parent = t.gameObject; continue; }
			g = parent != null && IsPrefab(parent) ? GameObject.CreatePrefab(part) : new GameObject(part);
			if (parent != null) { g.transform.parent = parent.transform; g.transform.localPosition = Vector3.zero; g.transform.localRotation = Quaternion.identity; }
			parent = g;
		}
		parent.tag = tag; parent.layer = layer;
		if (parent.transform.parent == null) parent.transform.position = local; else parent.transform.localPosition = local;
		return parent;
	}

	static readonly System.Collections.Generic.HashSet<GameObject> prefabRoots = new System.Collections.Generic.HashSet<GameObject>();
	static bool IsPrefab (GameObject g) { return prefabRoots.Contains(g.transform.root.gameObject); }

	public static GameObject Prefab (string name, string tag = "Untagged", int layer = 0) {
		var g = GameObject.CreatePrefab(name);
		g.tag = tag; g.layer = layer;
		prefabRoots.Add(g);
		return g;
	}

	/// <summary>An effect prefab that goes away after a second (EffectDiasppearScript).</summary>
	public static GameObject Effect (string name) {
		var g = Prefab(name);
		g.AddComponent<EffectDiasppearScript>();
		return g;
	}

	public static BoxCollider Box (GameObject g, Vector3 size, bool trigger) {
		var c = g.AddComponent<BoxCollider>(); c.size = size; c.isTrigger = trigger; return c;
	}
	public static SphereCollider Sphere (GameObject g, float radius, bool trigger = true) {
		var c = g.AddComponent<SphereCollider>(); c.radius = radius; c.isTrigger = trigger; return c;
	}
	public static AnimationClip Clip (string name) { return new AnimationClip { name = name }; }
	static void Anim (GameObject g, params string[] clips) {
		var a = g.AddComponent<Animation>();
		foreach (string c in clips) a.AddClip(Clip(c), c);
	}
	static void Copy (GamePrefabScript from, GamePrefabScript to) {
		foreach (var f in typeof(GamePrefabScript).GetFields()) f.SetValue(to, f.GetValue(from));
	}
}
