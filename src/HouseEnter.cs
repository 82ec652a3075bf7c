/*
 * When the player enters, the place kind resets to NOTHING and AreaToRooom runs; leaving only
 * clears the shared enterFlg.
 */
using UnityEngine;

public class HouseEnter : MonoBehaviour {

	public GameObject movePoint;

	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			GameDataScript.placeKind = GameSystemScript.PLACEKIND.NOTHING;
			GameSystemScript.AreaToRooom();
		}
	}
	
	private void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Player") {
			GameSystemScript.enterFlg = false;
		}
	}
}
