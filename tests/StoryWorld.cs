// Scenes for the story's tests beyond the shared World: a stage floor with its boss and the zone before it, and a
// message area in the Area.
using UnityEngine;

public static class StoryWorld {

	/// <summary>Registers the floor "Floor5Hakugyokurou": its start (StageStartScript), the scenario camera,
	/// "BossYuyuko" at (0,0,20) and the boss zone (ShinarioEnterScript) across the way at z = 6.</summary>
	public static void Hakugyokurou () {
		const string name = "Floor5Hakugyokurou";
		Engine.scenes[name] = () => {
			World.Common("StageStart");
			var start = GameObject.Find("StageStart").AddComponent<StageStartScript>();
			start.title = name; start.itemKind = new GameSystemScript.ITEMKIND[0];
			World.Node("ShinarioCamera").AddComponent<Camera>();
			BossWorld.Yuyuko();
			GameObject.Find("BossYuyuko").transform.position = new Vector3(0, 0, 20);
			World.Box(World.Node("ShinarioEnter", null, new Vector3(0, 0, 6)), new Vector3(6, 3, 1), true).gameObject.AddComponent<ShinarioEnterScript>();
		};
	}

	/// <summary>Adds a message area (MessageAreaScript, run once) at the given place to the Area.</summary>
	public static void MessageArea (int no, Vector3 at) {
		var area = Engine.scenes["Area"];
		Engine.scenes["Area"] = () => {
			area();
			var m = World.Box(World.Node("MessageArea", null, at), new Vector3(6, 3, 1), true).gameObject.AddComponent<MessageAreaScript>();
			m.no = no; m.endFlg = true;
		};
	}
}
