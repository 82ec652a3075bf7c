using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using A = GameSystemScript.ATTACKTYPE;

public class BossTests : System.IDisposable {

	public void Dispose () { Engine.log = s => System.Console.WriteLine(s); }

	static readonly List<string> log = new List<string>();

	static GameObject Fight (string scene, System.Action arena, int systemOn) {
		log.Clear();
		var boss = BossWorld.Enter(scene, arena);
		Engine.log = s => log.Add(s);
		ShinarioScript2.SystemOn(systemOn);
		return boss;
	}

	static bool Live (string name) { return Engine.Objects.Any(g => g.name == name && g.activeInHierarchy); }

	[Fact]
	public void CirnoShootsSwingsTheIceBarAndLeavesTheSuikaBar () {
		var boss = Fight("Floor5KirinoMizuumi", BossWorld.Cirno, 1);
		var cirno = boss.GetComponent<CirnoScript>();
		// she flies to one of her points and fires two streams of shots
		Assert.True(Play.Until(() => Live("EnemyBullet(Clone)"), 8));
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("CirnoPoint") && (g.transform.position - boss.transform.position).magnitude < 1);
		// more than 20 damage ends the volley: she comes at the party with the ice bar out
		BossWorld.Hit(boss, 10, A.BULLET, () => cirno.Hp < 80, 2);
		Assert.True(Play.Until(() => boss.transform.Find("SuikaBarDamageBar").gameObject.activeSelf, 10));
		BossWorld.Hit(boss, 10, A.KICK, () => GameDataScript.bossList.Contains(1), 5);
		Assert.Equal(0, cirno.Hp);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
		Assert.Equal(GameSystemScript.SHINARIO_KIND.SUBCAMERAON_BOSS, ((GameSystemScript.SHINARIO)GameSystemScript.shinarioArray[0]).shinarioKind);
		// scene 4: she goes down (SystemOn 3), then leaves the Suika bar (SystemOn 4)
		Assert.True(BossWorld.Story(() => Live("ItemSuikaBar(Clone)"), 30));
		Assert.False(Live("BossCirno"));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
	}

	[Fact]
	public void SuikaGrowsInStompsCallsChibisAndLeavesTheGoheiBehind () {
		var boss = Fight("Floor6HakureiJinjya", BossWorld.Suika, 5);
		var suika = boss.GetComponent<SuikaScript>();
		Assert.True(Play.Until(() => boss.transform.localScale.x == 1, 10));
		// she jumps and lands on the party
		Assert.True(Play.Until(() => AudioSource.played.Any(p => p.clip == "49966__soundauthor4__studs-moln-v4_2D"), 15));
		BossWorld.Hit(boss, 10, A.LANCE, () => suika.Hp < 200, 3);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "ChibiSuika(Clone)");
		Assert.True(Play.Until(() => Live("ChibiSuika(Clone)"), 15));
		BossWorld.Hit(boss, 10, A.POKAPOKA, () => GameDataScript.bossList.Contains(2), 8);
		Assert.True(Play.Until(() => Live("ItemOharaibou"), 1));
		Assert.Empty(suika.ChibiSuikaArray);
		Assert.True(BossWorld.Story(() => Play.Shows("勝ったわ"), 10));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
	}

	[Fact]
	public void SatoriSummonsAShootingDollAndFallsOnlyToBombsAndQuakes () {
		var boss = Fight("Floor5Chireiden", BossWorld.Satori, 13);
		var satori = boss.GetComponent<SatoriScript>();
		// after 5 s she calls a doll of her own: it walks at the party and shoots
		Assert.True(Play.Until(() => Live("SatoriDoll(Clone)"), 6));
		var doll = GameObject.Find("SatoriDoll(Clone)");
		var from = doll.transform.position;
		Assert.True(Play.Until(() => Live("EnemyBullet(Clone)"), 10));
		Assert.NotEqual(from, doll.transform.position);
		var shot = GameObject.Find("EnemyBullet(Clone)");
		from = shot.transform.position;
		Engine.Frame();
		Assert.NotEqual(from, shot.transform.position);
		// a doll's shot (a Shanghai's 3) takes her doll down
		var bullet = (GameObject)Object.Instantiate(GameSystemScript.dollBullet, doll.transform.position, Quaternion.identity);
		bullet.GetComponent<DollBulletScript>().Damage = 3;
		Assert.True(Play.Until(() => doll == null, 1));
		Assert.True(Live("EnemyDestroyEffect(Clone)"));
		// shots and kicks glance off her guard
		BossWorld.Hit(boss, 10, A.BULLET, () => Live("GuardEffect(Clone)"), 1);
		BossWorld.Hit(boss, 10, A.KICK, () => false, 0.5f);
		Assert.Equal(500, satori.Hp);
		BossWorld.Hit(boss, 20, A.OEDO, () => satori.Hp <= 300, 5);
		BossWorld.Hit(boss, 20, A.GOLYAT, () => GameDataScript.bossList.Contains(3), 8);
		Assert.True(Play.Until(() => Live("ItemMahounohon") && !Live("SatoriDoll(Clone)"), 1));
		Assert.True(BossWorld.Story(() => Play.Shows("負けてしまった"), 10));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
	}

	[Fact]
	public void SanaeThrowsFruitAndBombsMovesEveryTenDamageAndStaysBeaten () {
		var boss = Fight("Floor5Moriya", BossWorld.Sanae, 14);
		var sanae = boss.GetComponent<SanaeScript>();
		Assert.True(Play.Until(() => Live("Meron(Clone)") || Live("Ichigo(Clone)"), 4));
		// close in on her: she throws four bombs that go off after 6 s
		Input.SetAxis("Vertical", 1);
		Assert.True(Play.Until(() => Live("SanaeThrowItem(Clone)"), 10));
		Input.SetAxis("Vertical", 0);
		Assert.True(Play.Until(() => Live("SanaeExplosion(Clone)"), 7));
		BossWorld.Hit(boss, 10, A.LASER, () => sanae.Hp < 300, 1);
		Assert.True(Play.Until(() => sanae.sanaePoint.Any(p => (p.transform.position - boss.transform.position).magnitude < 1), 5));
		BossWorld.Hit(boss, 20, A.THROW, () => GameDataScript.bossList.Contains(4), 6);
		Assert.True(Play.Until(() => Live("ItemOharaibousanae"), 1));
		Assert.True(BossWorld.Story(() => Play.Shows("まいりました"), 10));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
		// back on her floor she stays down (bossList id 4 = BOSS.NITORI): no collider, the gohei still there
		Engine.LoadScene("Floor5Moriya");
		Engine.Frame();
		Assert.False(GameObject.Find("BossSanae").collider.enabled);
		Assert.True(Live("ItemOharaibousanae"));
	}

	[Fact]
	public void YuyukoIsHurtOnlyByTheSpiritsSheCallsAndLeavesHanrei () {
		var boss = Fight("Floor5Hakugyokurou", BossWorld.Yuyuko, 16);
		var yuyuko = boss.GetComponent<YuyukoScript>();
		Assert.True(Play.Until(() => Live("Spirit(Clone)"), 5));
		// the dolls' attacks pass through her; her HP bar shows
		BossWorld.Hit(boss, 10, A.BULLET, () => false, 0.5f);
		Assert.Equal(100, yuyuko.Hp);
		Assert.True(Play.Shows("100/100"));
		// a spirit led into her hurts her
		var spirit = GameObject.Find("Spirit(Clone)");
		Assert.True(Play.Until(() => {
			spirit.transform.position = Time.frameCount % 26 < 13 ? boss.transform.position : new Vector3(0, 0, 5);
			return GameDataScript.bossList.Contains(5);
		}, 10));
		Assert.True(Play.Until(() => Live("ItemHanrei") && !Live("Spirit(Clone)"), 1));
		Assert.True(BossWorld.Story(() => Play.Shows("負けたわ"), 10));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
		// back on her floor she stays down: no collider for the dolls' hits
		Engine.LoadScene("Floor5Hakugyokurou");
		Engine.Frame();
		Assert.False(GameObject.Find("BossYuyuko").collider.enabled);
	}

	[Fact]
	public void MarisaBeamsTacklesShootsStarsThenGetsUpAndAllGoHome () {
		var boss = Fight("Floor6Hakugyokurou", BossWorld.Marisa, 17);
		var marisa = boss.GetComponent<MarisaScript>();
		Assert.True(BossWorld.Story(() => GameSystemScript.isControllable, 20));	// the floor's scene 35, then the fight
		Random.seed = 1;
		bool beam = false, tackle = false, star = false;
		Assert.True(Play.Until(() => {
			beam |= Live("MasupaEffect2(Clone)"); tackle |= Live("MarisaTackleEffect(Clone)"); star |= Live("StarBullet(Clone)");
			return beam && tackle && star;
		}, 60));
		BossWorld.Hit(boss, 10, A.BULLET, () => GameDataScript.bossList.Contains(6), 5);
		var shadow = boss.transform.Find("BossShadow").gameObject;
		// scene 36: she lies down, gets up (SystemOn 20), and SystemOn 18 takes everyone home
		Assert.True(BossWorld.Story(() => !shadow.activeSelf, 2));
		Assert.Equal(0.888f, boss.transform.position.y, 3);
		Assert.True(BossWorld.Story(() => shadow.activeSelf, 10));
		Assert.True(BossWorld.Story(() => Application.loadedLevelName == "Room", 60));
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
	}

	[Fact]
	public void MarisaBeatenInATacklesWindUpCollidesWithThePartyAgain () {
		var boss = Fight("Floor6Hakugyokurou", BossWorld.Marisa, 17);
		Assert.True(BossWorld.Story(() => GameSystemScript.isControllable, 20));
		Random.seed = 1;
		Assert.True(Play.Until(() => Live("MarisaTackle(Clone)") && !Live("MarisaTackleEffect(Clone)"), 30));
		boss.GetComponent<MarisaScript>().Hp = 10;		// her last 10 HP, taken before the dash
		Assert.True(BossWorld.Hit(boss, 10, A.BULLET, () => GameDataScript.bossList.Contains(6), 0.4f));
		Assert.True(BossWorld.Story(() => !boss.transform.Find("BossShadow").gameObject.activeSelf, 2));
		foreach (var set in new[] { "ignoredLayers", "ignoredPairs" })	// the engine's ignored layers and colliders
			Assert.Empty((HashSet<(int, int)>)typeof(Physics).GetField(set, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
	}
}
