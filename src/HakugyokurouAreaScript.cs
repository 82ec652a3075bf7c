/*
 * While the player stays in this trigger, one sakura effect rides 5 units above the player;
 * leaving the trigger destroys it.
 */
using UnityEngine;

public class HakugyokurouAreaScript : MonoBehaviour {


	public GameObject sakura;
	GameObject sakura2;
	private void OnTriggerStay(Collider other) {
		if(other.tag == "Player") {
			// OnTriggerStay fires on every physics step, so this check keeps the effect to a
			// single instance.
			if(sakura2 == null) {
				sakura2 = Instantiate(sakura, Vector3.zero, transform.rotation) as GameObject;
				sakura2.transform.parent = GameSystemScript.player.transform;
				sakura2.transform.localPosition = new Vector3(0f,5f,0f);
				sakura2.transform.localRotation = Quaternion.Euler(270,0,0);
			}
		}
	}
	private void OnTriggerExit(Collider other) {
		if(other.tag == "Player") {
			if(sakura2 != null) {
				Destroy(sakura2);
				sakura2 = null;
			}
		}
	}
}
