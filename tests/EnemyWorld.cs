// The field enemies as a scene holds them, built on World's objects: the body EnemyBasicClass and each script
// look up (tag "Enemy" on the enemy layer, CharacterController, NavMeshAgent, "EnemyShadow", "SearchRange" with
// SearchRangeScript, the model with its Animation), their attack prefabs and the item they drop.
using System;
using System.Linq;
using UnityEngine;

public static class EnemyWorld {

	/// <summary>An enemy body: a scene object, or a prefab when asked (what a spawner copies).</summary>
	public static GameObject Body (string name, Vector3 at, string model = null, float search = 8, bool prefab = false) {
		var e = prefab ? World.Prefab(name, "Enemy", World.EnemyLayer) : World.Node(name, null, at, "Enemy", World.EnemyLayer);
		var cc = e.AddComponent<CharacterController>();
		cc.radius = 0.4f; cc.height = 1; cc.center = new Vector3(0, 0.5f, 0);
		World.Sphere(e, 0.5f, false).center = new Vector3(0, 0.5f, 0);
		e.AddComponent<NavMeshAgent>();
		World.Node("EnemyShadow", e);
		World.Sphere(World.Node("SearchRange", e), search).gameObject.AddComponent<SearchRangeScript>();
		if (model != null) World.Node(model, e, new Vector3(0, 0.5f, 0)).AddComponent<Animation>();
		return e;
	}

	/// <summary>An enemy of script T with its item to drop (a level's enemies have a number; 0 = not kept dead).</summary>
	public static T Enemy<T> (string name, Vector3 at, string model = null, int no = 1, float search = 8) where T : EnemyBasicClass {
		var s = Body(name, at, model, search).AddComponent<T>();
		s.no = no;
		s.item = Item("ItemDrop");
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AnimationClip)))
			f.SetValue(s, World.Clip(f.Name));
		return s;
	}

	/// <summary>A kedama (EnemyScript) of the kind, awake, with its bullet.</summary>
	public static EnemyScript Kedama (Vector3 at, GameSystemScript.ENEMYKIND kind = GameSystemScript.ENEMYKIND.KEDAMA_SMALL, bool prefab = false, string name = "EnemyKedama") {
		var s = Body(name, at, null, 8, prefab).AddComponent<EnemyScript>();
		s.enemyKind = kind; s.no = prefab ? 0 : 1; s.item = Item("ItemDrop");
		s.enemyBulletPrefab = Bullet();
		return s;
	}

	/// <summary>The field enemies by their scene names, facing -z, with their attacks.</summary>
	public static EnemyBasicClass Field (string name, Vector3 at) {
		EnemyBasicClass e = null;
		switch (name) {
		case "EnemySnake":
			var snake = Enemy<EnemySnakeScript>(name, at, "Snake_Model");
			World.Box(snake.gameObject, new Vector3(0.6f, 0.6f, 1.2f), false);
			World.Node("Snake_Model/zKijun/zBody2/zAtama", snake.gameObject, new Vector3(0, 0, 0.5f));
			snake.attack = Attack<EnemySnakeAttackScript>("SnakeAttack", new Vector3(1, 3, 1)).gameObject;
			e = snake; break;
		case "EnemyTortoise":
			var tortoise = Enemy<EnemyTortoiseScript>(name, at, "Tortoise");
			World.Node("Tortoise/zKijun", tortoise.gameObject, new Vector3(0, 1, 0));
			var t = Attack<EnemyTAttackScript>("TortoiseAttack", new Vector3(3, 3, 7));
			t.tortoiseAttack = World.Effect("TortoiseAttackEffect");
			tortoise.attackObj = t.gameObject;
			e = tortoise; break;
		case "EnemyFrog":
			var frog = Enemy<EnemyFrogScript>(name, at);
			var foot = Attack<EnemyFrogFootScript>("FrogFoot", new Vector3(5, 3, 5));
			foot.frogAttack = World.Effect("FrogAttackEffect");
			frog.attack = foot.gameObject;
			e = frog; break;
		case "EnemyHitodama":
			var hitodama = Enemy<EnemyHitodamaScript>(name, at);
			hitodama.attack = World.Node("HitodamaAttack", hitodama.gameObject);
			World.Sphere(hitodama.attack, 0.7f).center = new Vector3(0, 0.5f, 0);
			hitodama.attack.AddComponent<EnemyHitodamaAttackScript>();
			hitodama.GetComponent<NavMeshAgent>().stoppingDistance = 1.2f;	// hovers short of what it chases
			e = hitodama; break;
		case "EnemyHyoukai": e = Enemy<EnemyHyoukaiScript>(name, at); break;
		case "EnemyMushroomSmall": e = Enemy<EnemyMushroomScript>(name, at); break;
		case "EnemyOnmyoudama":
			var dama = Enemy<EnemyOnmyoudamaScript>(name, at, "Onmyoudama_model");
			dama.targetPosition = new[] { World.Node("Point1", null, at + new Vector3(5, 0, 0)), World.Node("Point2", null, at) };
			dama.size = 2;
			e = dama; break;
		default:	// EnemyZakoFairyNormal, Bow, Sword, LongSword, Soken
			string kind = name.Substring(14);
			var fairy = Enemy<EnemyZakoFairyScript>(name, at, "ZakoFairy" + kind + "_Model");
			string hand = kind == "Soken" ? "zCenter/zKosi/zKubi" : kind == "Bow" ? "zCenter/zKosi/zArm_R_" : "zCenter/zKosi/zArm_R_/zSword";
			World.Node("ZakoFairy" + kind + "_Model/" + hand, fairy.gameObject, new Vector3(0, 0.5f, 0)).transform.localRotation = Quaternion.Euler(0, kind == "Bow" ? 20 : 0, 0);
			if (kind == "Normal") fairy.enemyBulletPrefab = Bullet();
			if (kind == "Sword") fairy.enemyBulletPrefab = Attack<FairySwordAttckScript>("FairySword", new Vector3(1.5f, 3, 2)).gameObject;
			if (kind == "LongSword") fairy.enemyBulletPrefab = Attack<FairyLongSwordAttackScript>("FairyLongSword", new Vector3(3, 3, 7)).gameObject;
			if (kind == "Soken") fairy.enemyBulletPrefab = Attack<FairySokenAttackScript>("FairySoken", new Vector3(0.6f, 3, 0.6f)).gameObject;
			if (kind == "Bow") {
				var arrow = World.Prefab("ZakoFairyArrow1");
				arrow.AddComponent<ZakoFairyArrow1Script>().arrow2 = Attack<ZakoFairyArrow2Script>("ZakoFairyArrow2", new Vector3(0.3f, 0.3f, 0.8f)).gameObject;
				fairy.enemyBulletPrefab = arrow;
			}
			e = fairy; break;
		}
		e.transform.rotation = Quaternion.Euler(0, 180, 0);
		return e;
	}

	/// <summary>A crow with "CrowTake", the claws that catch the dolls it reaches.</summary>
	public static EnemyCrowScript Crow (Vector3 at) {
		var crow = Enemy<EnemyCrowScript>("EnemyCrow", at, "Crow");
		World.Box(World.Node("CrowTake", crow.gameObject), new Vector3(5, 2, 5), true).gameObject.AddComponent<EnemyCrowTakeScript>();
		return crow;
	}

	/// <summary>The silkworm walking its round of three points, its "Uooooooooo" cry and the item it holds.</summary>
	public static EnemyTensanScript Tensan (Vector3 at) {
		var t = Enemy<EnemyTensanScript>("EnemyTensan", at, "Model_Tensan");
		t.point = new[] { new Vector3(6, 0, 0), new Vector3(6, 0, 6), new Vector3(0, 0, 6) }.Select((v, i) => World.Node("TensanPoint" + i, null, at + v)).ToArray();
		t.itemTensan = Item("ItemTensan", GameSystemScript.ITEMKIND.TENSAN);
		t.Uooooooooo = World.Prefab("Uooooooooo");
		t.Uooooooooo.AddComponent<UoooooooooScript>();
		return t;
	}

	/// <summary>A spawner of the kind; the scene's GamePrefab gets the two enemy prefabs spawners copy.</summary>
	public static EnemySpawnScript Spawner (Vector3 at, GameSystemScript.ENEMYKIND kind) {
		var g = GameObject.Find("GamePrefab").GetComponent<GamePrefabScript>();
		if (g.enemyKedamaSmallPrefab.GetComponent<EnemyScript>() == null) {	// World leaves them blank
			g.enemyKedamaSmallPrefab = Kedama(Vector3.zero, GameSystemScript.ENEMYKIND.KEDAMA_SMALL, true).gameObject;
			g.enemyMonster2Prefab = Kedama(Vector3.zero, GameSystemScript.ENEMYKIND.BAKEBAKE, true, "EnemyMonster2").gameObject;
		}
		var s = World.Node("EnemySpawn", null, at).AddComponent<EnemySpawnScript>();
		s.enemyKind = kind; s.spawnEffectPrefab = World.Effect("SpawnEffect");
		return s;
	}

	public static GameObject Bullet () {
		var b = World.Prefab("EnemyBullet");
		World.Sphere(b, 0.2f);
		b.AddComponent<EnemyBulletScript>().enemyDamageEffectPrefab = World.Effect("EnemyDamageEffect");
		return b;
	}

	/// <summary>A hit box prefab (an enemy's attack) with its script.</summary>
	public static T Attack<T> (string name, Vector3 size) where T : MonoBehaviour {
		var a = World.Prefab(name);
		World.Box(a, size, true);
		var s = a.AddComponent<T>();
		var f = typeof(T).GetField("enemyDamageEffectPrefab");
		if (f != null) f.SetValue(s, World.Effect("EnemyDamageEffect"));
		return s;
	}

	/// <summary>An item an enemy drops: ItemScript with the children it looks up, a body that falls.</summary>
	public static GameObject Item (string name, GameSystemScript.ITEMKIND kind = GameSystemScript.ITEMKIND.SAISENBAKO) {
		var i = World.Prefab(name, "Item");
		World.Box(i, new Vector3(0.6f, 0.6f, 0.6f), false).center = new Vector3(0, 0.3f, 0);
		i.AddComponent<Rigidbody>(); i.AddComponent<NavMeshAgent>();
		World.Node("Item", i); World.Node("ItemPosition/ItemPosition00", i);
		i.AddComponent<ItemScript>().itemKind = kind;
		return i;
	}

	/// <summary>Walks the player (the camera looks along +z) until the target is within the distance.</summary>
	public static bool Reach (GameObject p, Func<Vector3> at, float within, float seconds = 5) {
		bool ok = Play.Until(() => {
			Vector3 d = at() - p.transform.position; d.y = 0;
			if (d.magnitude < within) return true;
			d = d.normalized;
			Input.SetAxis("Horizontal", d.x); Input.SetAxis("Vertical", d.z);
			return false;
		}, seconds);
		Input.SetAxis("Horizontal", 0); Input.SetAxis("Vertical", 0);
		Engine.Frame();
		return ok;
	}

	/// <summary>Kicks (a tap of Fire1) until the enemy is gone or the kicks run out; the kicks that hurt.</summary>
	public static int Kick (GameObject p, EnemyBasicClass e, int kicks, float within = 1.2f) {
		int hurt = 0;
		for (int i = 0; i < kicks && e != null; i++) {
			int hp = e.Hp;
			Reach(p, () => e.transform.position, within, 2);
			Input.Press("Fire1");
			if (Play.Until(() => e == null || e.Hp < hp, 0.5f)) hurt++;
			Engine.Run(0.5f);
		}
		return hurt;
	}

	/// <summary>Holds Fire1 till the front doll is in hand, releases it and waits till the throw ends.</summary>
	public static DollScript Throw () {
		Input.SetButton("Fire1", true);
		Play.Until(() => Held() != null, 1);
		var doll = Held();
		Engine.Frame();
		Input.SetButton("Fire1", false);
		Play.Until(() => doll.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.THROW, 0.5f);
		Play.Until(() => doll.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.THROW, 2);
		return doll;
	}
	static DollScript Held () {
		return GameSystemScript.dollExistDollScriptArray.Cast<DollScript>().FirstOrDefault(d => d.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.ITHAS);
	}

	public static int Count (string name) { return Engine.Objects.Count(o => o.name == name); }
}
