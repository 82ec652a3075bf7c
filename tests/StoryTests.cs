using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests {

	// Runs the scenario as a player reads it, pressing Fire1 every few frames (it shows a typed line whole, then goes on).
	static bool Through (Func<bool> condition, float seconds = 90) {
		for (int f = 0; f * Engine.step < seconds; f++) {
			if (f % 5 == 0) Input.Press("Fire1");
			Engine.Frame();
			if (condition()) return true;
		}
		return false;
	}

	[Fact]
	public void RoomScenePlaysThroughThenTheTutorialAndGivesControlBack () {
		World.Start();
		SystemScript.tutorial = true;
		SystemScript.volumeSE = 0.5f;
		GameDataScript.itemGetList.Add(GameSystemScript.ITEMKIND.SUIKABAR);
		GameDataScript.itemGetList.Add(GameSystemScript.ITEMKIND.OHARAIBOU);
		var alice = World.Enter("Room");	// RoomStartScript queues scene 24, GameMainScript the tutorial 1
		var anim = alice.transform.Find("Alice_Model").GetComponent<Animation>();
		float x = alice.transform.position.x;
		Engine.Frame();
		Assert.False(GameSystemScript.isControllable);
		Assert.Equal("walk", anim.clipName);	// MOVE: she walks while iTween moves her
		Assert.True(Play.Until(() => Play.Shows("ふぅ"), 1.5f));
		Assert.Equal("idle", anim.clipName);
		Assert.Equal(x - 2, alice.transform.position.x, 2);
		Assert.Contains("Alice_Smile_L", GUI.textures);	// her portrait, her line typed out
		const string line = "ふぅ･･････とりあえず魔導書のページらしい物は\n集めて来たけれど･･････。";
		Assert.False(Play.Shows(line));
		Input.Press("Fire1");
		Assert.True(Play.Until(() => Play.Shows(line), 0.1f));	// Fire1 shows it whole
		Engine.Run(2);
		Assert.True(Play.Shows(line));
		Assert.Null(GameObject.Find("Marisa(Clone)"));
		Input.Press("Fire1");	// and then goes on: the door, Marisa comes in and speaks
		Assert.True(Play.Until(() => Play.Shows("よお"), 0.5f));
		Assert.NotNull(GameObject.Find("Marisa(Clone)"));
		Assert.Contains("Marisa_Smile", GUI.textures);
		Assert.Contains(("85815__mwlandi__door-open-1_2D", 0.5f), AudioSource.played);
		float magic = 0, after = 0;
		Assert.True(Through(() => {
			if (magic == 0 && AudioSource.played.Any(p => p.clip != null && p.clip.EndsWith("magical-effect"))) magic = Time.time;
			if (after == 0 && Play.Shows("ほら、大丈夫")) after = Time.time;
			return Play.Shows("まず倉庫");	// the tutorial's banner after the scene
		}));
		Assert.InRange(after - magic, 4, 4.5f);	// white-out: 2 s to white, 2 s back
		Assert.Equal(1, alice.transform.forward.x, 2);	// LOOK turned her to Marisa
		Assert.Null(GameObject.Find("Marisa(Clone)"));
		Assert.True(Through(() => GameSystemScript.shinarioArray.Count == 0));
		Assert.True(GameSystemScript.isControllable && GameSystemScript.isAliceControllable);

		// once only: back in the room neither comes again; an item comment of Alice's shows each time
		Engine.LoadScene("Room");
		Engine.Run(1);
		Assert.Empty(GameSystemScript.shinarioArray);
		ShinarioScript.ShinarioItemMesAdd("かわいいお皿ね。");
		Assert.True(Play.Until(() => Play.Shows("かわいいお皿ね。"), 1));
		Assert.Contains("Alice_Smile_L", GUI.textures);
		Assert.True(Through(() => GameSystemScript.shinarioArray.Count == 0 && GameSystemScript.isControllable));
	}

	static bool WalkIn () {
		Input.SetAxis("Vertical", 1);
		bool entered = Play.Until(() => GameObject.Find("ShinarioEnter") == null, 5);
		Input.SetAxis("Vertical", 0);
		return entered;
	}

	[Fact]
	public void BossZoneStartsTheIntroAndOnReentryTheFight () {
		World.Start();
		StoryWorld.Hakugyokurou();
		World.Party(3);
		World.Enter("Floor5Hakugyokurou");
		Assert.True(WalkIn());	// scene 31: the camera on Yuyuko, her portrait and lines
		Assert.True(Play.Until(() => Play.Shows("いらっしゃい"), 1));
		Assert.Contains("Yuyuko", GUI.textures);
		var cam = GameSystemScript.ShinarioCamera.gameObject;
		Assert.True(cam.activeSelf);
		Assert.True(Vector3.Distance(new Vector3(0, 1, 24), cam.transform.position) < 0.01f);
		Assert.True(Through(() => GameSystemScript.shinarioArray.Count == 0));	// ends with SystemOn(16)
		Assert.False(cam.activeSelf);
		Assert.True(GameSystemScript.isControllable);

		// not beaten yet: back on the floor the zone starts her fight (SystemOn(16)) and control comes back
		World.Party(3);
		World.Enter("Floor5Hakugyokurou");
		Assert.True(WalkIn());
		Assert.True(Play.Until(() => GameSystemScript.shinarioArray.Count == 0 && GameSystemScript.isControllable, 1));

		// her defeat scene: Alice answers from her own side
		ShinarioScript.ShinarioAdd(32);
		Assert.True(Through(() => Play.Shows("勝ったわ。")));
		Assert.Contains(GUI.labels, l => l.text.StartsWith("勝ったわ。") && l.rect.x == 150);
	}

	[Fact]
	public void EnteringAMessageAreaShowsItsMessage () {
		World.Start();
		StoryWorld.MessageArea(1, new Vector3(0, 0, 6));
		World.Enter("Area");
		Input.SetAxis("Vertical", 1);
		Assert.True(Play.Until(() => Play.Shows("TEST"), 5));
		Input.SetAxis("Vertical", 0);
		Engine.Run(1);
		Assert.True(Play.Shows("TEST"));
		Assert.Contains(1, GameDataScript.messagetEndList.Cast<int>());	// run once: kept with the game
		Assert.Null(GameObject.Find("MessageArea"));
	}
}
