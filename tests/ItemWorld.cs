// The things of the marks, barricades, items and memos, built on World's objects: placed marks and mark-ups,
// mark boxes, carried items, and the scene "ItemHouseEnter" that presents a unique item.
using UnityEngine;

public static class ItemWorld {

	/// <summary>Adds the things to the scene "Area" (so a reload builds them again).</summary>
	public static void AreaWith (System.Action things) {
		var area = Engine.scenes["Area"];
		Engine.scenes["Area"] = () => { area(); things(); };
	}

	/// <summary>A mark placed in the scene (a copy of World's P/B/Ten mark prefab under its own name), numbered.</summary>
	public static GameObject Mark (GameObject prefab, Vector3 at, int no) {
		var m = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
		m.name = prefab.name;
		var t = m.GetComponent<Ten_MarkScript>(); if (t != null) t.no = no;
		var b = m.GetComponent<B_MarkScript>(); if (b != null) b.no = no;
		var p = m.GetComponent<P_MarkScript>(); if (p != null) p.no = no;
		return m;
	}

	/// <summary>A mark-up ("B_MarkUp" / "Ten_MarkUp") placed in the scene.</summary>
	public static GameObject MarkUp<T> (string name, Vector3 at) where T : MonoBehaviour {
		var m = World.Node(name, null, at);
		World.Sphere(m, 0.3f);
		m.AddComponent<T>();
		return m;
	}

	/// <summary>A mark box ("MarkBox", hit by thrown dolls) holding ten marks and a memo, numbered.</summary>
	public static MarkBoxScript MarkBox (Vector3 at, int no, int ten, int memo, int group) {
		var memoPrefab = World.Prefabs().archiveMemo;				// popped with a force
		if (memoPrefab.GetComponent<Rigidbody>() == null) memoPrefab.AddComponent<Rigidbody>();
		var box = World.Node("MarkBox", null, at);
		World.Box(box, Vector3.one, false).center = new Vector3(0, 0.5f, 0);
		var s = box.AddComponent<MarkBoxScript>();
		s.no = no; s.ten_MarkNum = ten; s.archiveItemNo = memo; s.archiveGroupNo = group;
		return s;
	}

	/// <summary>An item the dolls carry (tag "Item"): "ItemPosition/ItemPositionNN" spots, the "Item" model, "RotatePoint".</summary>
	public static ItemScript Item (string name, GameSystemScript.ITEMKIND kind, Vector3 at, bool unique, int baseUnit) {
		var g = World.Node(name, null, at, "Item");
		World.Box(g, new Vector3(1, 1, 1), true).center = new Vector3(0, 0.5f, 0);
		g.AddComponent<Rigidbody>(); g.AddComponent<NavMeshAgent>();
		for (int i = 0; i < baseUnit; i++) World.Node("ItemPosition/ItemPosition" + i.ToString("00"), g, new Vector3(i * 0.4f - 0.5f, 0, -0.6f));
		World.Node("Item/Model", g, new Vector3(0, 0.5f, 0));
		World.Node("RotatePoint", g, new Vector3(0, 0.5f, 0));
		var s = g.AddComponent<ItemScript>();
		s.itemKind = kind; s.unique = unique; s.baseUnit = s.maxUnit = baseUnit; s.no = 1;
		return s;
	}

	/// <summary>The house of the Area moved next to the start (so a carry is short), and the scene "ItemHouseEnter".</summary>
	public static void HouseNear (Vector3 at) {
		GameObject.Find("House").transform.position = at;
		Engine.scenes["ItemHouseEnter"] = () => new GameObject("ItemHouseEnter").AddComponent<ItemHomeEnterScript>();
	}
}
