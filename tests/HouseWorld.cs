// The scenes of the house's boxes, the gates and floors, the day's end and the ending, built on World's objects.
using System.Linq;
using UnityEngine;
using S = GameSystemScript;

public static class HouseWorld {

	/// <summary>World.Start with these scenes registered too: the Room gets the doll storage and the item kiosk,
	/// the Area a gate to "Floor1KirinoMizuumi" (whose gate leads back), "SearchEnd", "Credit" and "Result".</summary>
	public static string Start () {
		string home = World.Start();
		var room = Engine.scenes["Room"];
		Engine.scenes["Room"] = () => { room(); RoomBoxes(); };
		var area = Engine.scenes["Area"];
		Engine.scenes["Area"] = () => { area(); Gate("MapToStageNext1", new Vector3(20, 0, 0), S.FLOORKIND.START, "Floor1KirinoMizuumi"); };
		Engine.scenes["Floor1KirinoMizuumi"] = () => {
			World.Common("StageStart");
			var start = GameObject.Find("StageStart").AddComponent<StageStartScript>();
			start.title = "霧の湖";
			start.itemKind = new[] { S.ITEMKIND.KAKIGORI, S.ITEMKIND.YUKIDARUMA };
			Gate("StageNextFinal", new Vector3(0, 0, 20), S.FLOORKIND.FINAL, "Area");
		};
		Engine.scenes["SearchEnd"] = () => {
			Plain("SearchEnd");
			World.Node("House", null, Vector3.zero, "House");
		};
		Engine.scenes["Credit"] = () => Plain("Credit").AddComponent<CreditScript>();
		Engine.scenes["Result"] = () => Plain("Result").AddComponent<ResultScript>();
		return home;
	}

	/// <summary>Puts the player at a place (as walking there would) and stays a few frames.</summary>
	public static void Walk (Vector3 to) {
		S.player.transform.position = to;
		for (int i = 0; i < 5; i++) Engine.Frame();
	}

	/// <summary>Plays the queued story scenes through, pressing Fire1 for each line.</summary>
	public static void Story () {
		for (int i = 0; i < 200 && S.shinarioArray.Count > 0; i++) Press("Fire1", 10);
		Engine.Frame();
	}

	/// <summary>A label this frame reads exactly the text.</summary>
	public static bool Is (string text) { return GUI.labels.Any(l => l.text == text); }

	/// <summary>After a moment presses a button for one frame and runs a few frames after it.</summary>
	public static void Press (string button, int frames = 3) {
		Engine.Frame(); Engine.Frame();
		Input.Press(button);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	/// <summary>Moves a menu cursor one step (up: +1, down: -1) and lets go.</summary>
	public static void Move (float vertical) {
		Input.SetAxis("Vertical", vertical);
		Engine.Frame();
		Input.SetAxis("Vertical", 0);
		Engine.Frame();
	}

	// a scene past the file screen without the player: the fade, the settings, a camera and the script's object
	static GameObject Plain (string name) {
		new GameObject("FadeControl").AddComponent<FadeControlScript>();
		new GameObject("GameBase").AddComponent<GameBaseScript>();
		var cam = World.Node("Main Camera", null, new Vector3(0, 2, -8), "MainCamera");
		cam.AddComponent<Camera>(); cam.AddComponent<AudioSource>();
		var g = World.Node(name);
		g.AddComponent<AudioSource>();
		if (name == "SearchEnd") g.AddComponent<SearchEndScript>();
		return g;
	}

	// the Room's doll storage (no 1) and item kiosk with the items it shows
	static void RoomBoxes () {
		World.Box(World.Node("DollServer", null, new Vector3(6, 0, 0)), new Vector3(2, 2, 2), true).gameObject.AddComponent<DollServerScript>();
		World.Box(World.Node("DataServer", null, new Vector3(-6, 0, 0)), new Vector3(2, 2, 2), true).gameObject.AddComponent<DataServerScript>();
		var items = World.Node("ItemGameObject").AddComponent<ItemGameObjectScript>();
		items.kakigori = Item("ItemKakigori", S.ITEMKIND.KAKIGORI);
	}

	// an item prefab as the kiosk's viewer shows it: "Item" with the model, "RotatePoint"
	static GameObject Item (string name, S.ITEMKIND kind) {
		var item = World.Prefab(name);
		item.AddComponent<NavMeshAgent>();
		item.AddComponent<ItemScript>().itemKind = kind;
		World.Node("Item/Model", item);
		World.Node("RotatePoint", item, new Vector3(0, 0.5f, 0));
		return item;
	}

	// a gate (StageNextScript) with its "Symbole2" and the mark it puts up
	static void Gate (string name, Vector3 at, S.FLOORKIND floor, string next) {
		var gate = World.Node(name, null, at);
		World.Node("Symbole2", gate);
		World.Box(gate, new Vector3(2, 2, 2), true);
		var s = gate.AddComponent<StageNextScript>();
		s.floorKind = floor; s.nextStageSceneNm = next; s.stage = S.STAGE.KIRINOMIZUUMI;
		s.mark = World.Prefab("StageMark");
	}
}
