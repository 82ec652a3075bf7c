/*
 * Marks an item placement point in the editor with a small yellow sphere gizmo.
 */
using UnityEngine;

public class ItemPositionScript : MonoBehaviour {

	
	public ItemPositionScript() {;}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnDrawGizmos(){    // エディタ上で配置確認
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.1f);
		
	}

}
