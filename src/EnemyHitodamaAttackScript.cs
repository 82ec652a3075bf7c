/*
 * Burns the player on every physics step of overlap. When the sub camera is inactive, it also sets
 * a touched doll on fire.
 */
using UnityEngine;

public class EnemyHitodamaAttackScript : MonoBehaviour
{

	void OnTriggerStay(Collider other) {
		if ( other.gameObject.tag == "Player") {
			// OnTriggerStay repeats this call for each step the player stays inside.
			GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seFire, null,other.transform);
		}
		
	}

	void OnTriggerEnter(Collider other) {
		
		if ( other.gameObject.tag == "Doll" && GameSystemScript.subCamera.gameObject.activeSelf == false) {
			DollScript dollScript = other.gameObject.GetComponent<DollScript>();
			// Only a doll in NORMAL status whose kind fails HouraiFireoEnable2 catches fire. Its
			// action becomes FREE and its secondary status becomes FIRE0.
			if ( GameSystemScript.HouraiFireoEnable2(dollScript.dollKind) == false && dollScript.ActionStatus2 == GameSystemScript.DOLLACTIONSTATUS2.NORMAL) {
				AudioSource.PlayClipAtPoint (GameSystemScript.seFire, transform.position, SystemScript.volumeSE);
				dollScript.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
				dollScript.ActionStatus2 = GameSystemScript.DOLLACTIONSTATUS2.FIRE0;
			}
		}
		
	}



}
