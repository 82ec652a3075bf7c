// Boss arenas built on the shared World: a stage scene ("StageStart", "ShinarioCamera") with the boss, its points,
// prefabs and its reward item, registered under the floor's name; and the scenario played with Fire1.
using System;
using System.Linq;
using UnityEngine;
using W = World;

public static class BossWorld {

	/// <summary>A new game with a party of three kept from harm (the game's muteki flag), the stage registered and
	/// entered; returns the boss once control is on.</summary>
	public static GameObject Enter (string scene, Action arena) {
		W.Start();
		W.Party(3);
		GameDataScript.muteki = true;
		Engine.scenes[scene] = () => {
			W.Common("StageStart");
			GameObject.Find("StageStart").AddComponent<StageStartScript>().itemKind = new GameSystemScript.ITEMKIND[0];
			W.Node("ShinarioCamera").AddComponent<Camera>();
			arena();
		};
		W.Enter(scene);
		Play.Until(() => GameSystemScript.isControllable, 3);
		return GameObject.Find(Engine.Objects.First(g => g.tag == "Boss").name);
	}

	/// <summary>Plays the queued scenario, pressing Fire1 to go on, until it is over or the condition holds.</summary>
	public static bool Story (Func<bool> until, float seconds) {
		return Play.Until(() => {
			if (Time.frameCount % 4 == 0) Input.Press("Fire1");
			return until();
		}, seconds);
	}

	/// <summary>Hits the boss through EnemyDamage every quarter second until the condition holds.</summary>
	public static bool Hit (GameObject boss, int damage, GameSystemScript.ATTACKTYPE type, Func<bool> until, float seconds) {
		return Play.Until(() => {
			if (Time.frameCount % 13 == 0) GameSystemScript.EnemyDamage(boss, damage, null, boss.transform.position, type);
			return until();
		}, seconds);
	}

	/// <summary>A boss: tag Boss, capsule, agent, "&lt;model&gt;" with an Animation, the script with its clips named after its fields.</summary>
	public static T Boss<T> (string name, string model, Vector3 at) where T : MonoBehaviour {
		var b = W.Node(name, null, at, "Boss", W.BossLayer);
		var c = b.AddComponent<CapsuleCollider>(); c.center = new Vector3(0, 1, 0);
		b.AddComponent<NavMeshAgent>();
		W.Node(model, b).AddComponent<Animation>();
		var s = b.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AnimationClip))) f.SetValue(s, W.Clip(f.Name));
		return s;
	}

	/// <summary>Points "&lt;name&gt;1..n" around the centre.</summary>
	public static GameObject[] Points (string name, int n, Vector3 centre) {
		return Enumerable.Range(1, n).Select(i => W.Node(name + i, null, centre + Quaternion.Euler(0, i * 360f / n, 0) * new Vector3(0, 0, 6))).ToArray();
	}

	/// <summary>A unique item (ItemScript) with its "ItemPosition/ItemPosition00" and "Item" children, in the scene or as a prefab.</summary>
	public static GameObject Item (string name, GameSystemScript.ITEMKIND kind, Vector3 at, bool prefab = false) {
		var g = prefab ? W.Prefab(name) : W.Node(name, null, at);
		W.Node("ItemPosition/ItemPosition00", g); W.Node("Item", g);
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<ItemScript>().itemKind = kind;
		return g;
	}

	/// <summary>An enemy shot prefab (tag Bullet, as EnemyDamage clears them when a boss falls).</summary>
	public static GameObject Bullet (string name) {
		var g = W.Prefab(name, "Bullet");
		W.Sphere(g, 0.2f);
		g.AddComponent<EnemyBulletScript>().enemyDamageEffectPrefab = W.Effect("EnemyDamageEffect");
		return g;
	}

	// ---- the arenas ----
	public static void Cirno () {
		var s = Boss<CirnoScript>("BossCirno", "Cirno_Model", new Vector3(0, 0, 12));
		Points("CirnoPoint", 4, new Vector3(0, 0, 12));
		var bar = W.Node("SuikaBarDamageBar", s.gameObject, new Vector3(0, 1, 1));
		W.Box(bar, new Vector3(1, 1, 2), true);
		bar.AddComponent<SuikaBarScript>().damageEffectPrefab = W.Effect("EnemyDamageEffect");
		s.enemyBullet = Bullet("EnemyBullet");
		s.suikaBarEffect = W.Effect("SuikaBarEffect");
		s.itemSuikaBar = Item("ItemSuikaBar", GameSystemScript.ITEMKIND.SUIKABAR, Vector3.zero, true);
	}

	public static void Suika () {
		var s = Boss<SuikaScript>("BossSuika", "Suika_Model", new Vector3(0, 0, 12));
		s.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		var foot = W.Node("Foot", s.gameObject);
		W.Box(foot, new Vector3(1, 0.5f, 1), true);
		foot.AddComponent<SuikaFootScript>().damageEffectPrefab = W.Effect("EnemyDamageEffect");
		var chibi = W.Prefab("ChibiSuika", "Enemy", W.EnemyLayer);
		W.Sphere(chibi, 0.3f);
		chibi.AddComponent<NavMeshAgent>();
		W.Node("Suika_Model", chibi).AddComponent<Animation>();
		var c = chibi.AddComponent<ChibiSuikaScript>();
		c.idleAnimation = W.Clip("idle"); c.moveAnimation = W.Clip("move"); c.runAnimation = W.Clip("run");
		c.destroyEffect = c.enemyDamageEffectPrefab = W.Effect("EnemyDamageEffect");
		s.chibiSuika = chibi;
		Item("ItemOharaibou", GameSystemScript.ITEMKIND.OHARAIBOU, new Vector3(0, 0, 10));
	}

	public static void Satori () {
		var s = Boss<SatoriScript>("BossSatori", "Satori_Model", new Vector3(0, 0, 12));
		Points("SatoriPoint", 4, new Vector3(0, 0, 12));
		s.satoriDollCall = W.Effect("SatoriDollCall");
		s.koishiPoint = W.Node("KoishiPoint", null, new Vector3(4, 0, 12));
		s.koishi = W.Prefab("BossKoishi");
		var doll = W.Prefab("SatoriDoll", "Enemy", W.EnemyLayer);
		W.Sphere(doll, 0.3f, false);
		doll.AddComponent<NavMeshAgent>();
		W.Node("Shanghai_Model", doll).AddComponent<Animation>();
		var d = doll.AddComponent<SatoriDollScript>();
		d.moveAnimation = W.Clip("move");
		d.enemyBulletPrefab = Bullet("EnemyBullet");
		s.enemy = new[] { doll };
		Item("ItemMahounohon", GameSystemScript.ITEMKIND.MAHOUNOHON, new Vector3(0, 0, 10));
	}

	public static void Sanae () {
		var s = Boss<SanaeScript>("BossSanae", "Sanae_Model", new Vector3(0, 0, 12));
		W.Node("Sanae_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_", s.gameObject);
		s.sanaePoint = Points("SanaePoint", 2, new Vector3(0, 0, 12));
		var bomb = W.Prefab("SanaeThrowItem");
		bomb.AddComponent<CharacterController>();
		var b = bomb.AddComponent<SanaeThrowItem>();
		b.bombEffectPrev = W.Effect("BombEffectPrev");
		b.bombEffect = W.Effect("SanaeExplosion");
		W.Sphere(b.bombEffect, 0.8f).gameObject.AddComponent<SanaeExplosionScript>();
		s.throwItem = bomb;
		s.throwMeron = Fruit("Meron"); s.throwIchigo = Fruit("Ichigo");
		Item("ItemOharaibousanae", GameSystemScript.ITEMKIND.OHARAIBOUSANAE, new Vector3(0, 0, 10));
	}

	static GameObject Fruit (string name) {
		var f = W.Prefab(name);
		W.Sphere(f, 0.3f);
		W.Node(name + "_model", f);
		f.AddComponent<MeronThrowScript>().enemyDamageEffectPrefab = W.Effect("EnemyDamageEffect");
		return f;
	}

	/// <summary>Yuyuko (a ghost: her capsule is a trigger that her called enemies walk into) and her arena's spawner.</summary>
	public static void Yuyuko () {
		var s = Boss<YuyukoScript>("BossYuyuko", "Yuyuko_Model", new Vector3(0, 0, 12));
		s.collider.isTrigger = true;
		var sp = W.Node("EnemyYuyukoSpawn").AddComponent<EnemyYuyukoSpawnScript>();
		sp.spawn = Points("EnemyYuyukoPoint", 14, new Vector3(0, 0, 12));
		sp.effect = W.Effect("SpawnEffect");
		var e = W.Prefab("Spirit", "Enemy", W.EnemyLayer);
		W.Sphere(e, 0.4f, false);
		sp.enemy = new[] { e, e, e, e, e };
		s.enemyYuyukoSpawnScript = sp;
		Item("ItemHanrei", GameSystemScript.ITEMKIND.HANREI, new Vector3(0, 0, 10));
	}

	public static void Marisa () {
		var s = Boss<MarisaScript>("BossMarisa", "Marisa_Model", new Vector3(0, 0, 12));
		s.gameObject.AddComponent<CharacterController>();
		W.Node("BossShadow", s.gameObject);
		s.masupaEffect1 = W.Prefab("MasupaEffect1"); s.masupaEffect2 = W.Prefab("MasupaEffect2");
		s.marisaTackle = W.Prefab("MarisaTackle"); s.marisaTackleEffect = W.Prefab("MarisaTackleEffect");
		s.starBullet = W.Prefab("StarBullet");
	}
}
