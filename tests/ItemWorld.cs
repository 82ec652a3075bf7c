// The things of the marks, barricades, items and memos jobs, built on World's objects: placed marks and mark-ups,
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
}
