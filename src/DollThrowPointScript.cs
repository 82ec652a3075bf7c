/*
 * Ends a doll throw: while the player is in its ATTACKON attack state and a collider tagged Doll2
 * touches this trigger, it looks up the parent doll among the placed dolls. Dolls that are in the
 * D110, ATTACK or CONVEYANCE status are ignored. For any other status except THROW, the doll is
 * removed from the player's party and both doll and player go to ITHAS0. OEDO and GOLYAT only do
 * so when the first party doll is of the same kind. Any non-ignored status also clears the
 * player's command state.
 */
using UnityEngine;

/// <summary>
/// 人形投げ終了ポイントスクリプト
/// </summary>

public class DollThrowPointScript : MonoBehaviour {
	private GameObject	player	;
	private PlayerScript	playerScript	;
	/// <summary>
	/// Recomputed on every check, starting true, so kinds other than OEDO and GOLYAT always
	/// proceed.
	/// </summary>
	private bool	runFlg = true;
	
	// Use this for initialization
	void Start () {
		player			= GameObject.FindGameObjectWithTag("Player");
		playerScript	= player.GetComponent<PlayerScript>();
	}
	
	private void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Doll2" && playerScript.AliceAttackState == GameSystemScript.ALICEATTACKSTATE.ATTACKON) {
			GameObject doll = other.gameObject.transform.parent.gameObject;
			// The placed-doll object list and script list share indices, so this index selects the
			// matching DollScript.
			int index = GameSystemScript.dollExistArray.IndexOf(doll);
			if (index >= 0) {
				DollScript ds = (DollScript)GameSystemScript.dollExistDollScriptArray[index];
				if (ds.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.D110 && ds.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.ATTACK && ds.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE) {
					if(ds.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.THROW){
						runFlg = true;
						if (ds.dollKind == GameSystemScript.DOLLKIND.OEDO) {
							runFlg = false;
							if (GameSystemScript.dollPlayerDollScriptArray.Count > 0) {
								DollScript ds2 = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
								if (ds2.dollKind == GameSystemScript.DOLLKIND.OEDO) {
									runFlg = true;
								}
							}
						}

						if (ds.dollKind == GameSystemScript.DOLLKIND.GOLYAT) {
							runFlg = false;
							if (GameSystemScript.dollPlayerDollScriptArray.Count > 0) {
								DollScript ds2 = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
								if (ds2.dollKind == GameSystemScript.DOLLKIND.GOLYAT) {
									runFlg = true;
								}
							}
						}

						if (runFlg) {
							int index2 = GameSystemScript.dollPlayerArray.IndexOf(doll);
							if (index2 >= 0) {
								GameSystemScript.DollPlayerRemoveAt(index2);
							}
							ds.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.ITHAS0;
							playerScript.AliceAttackState = GameSystemScript.ALICEATTACKSTATE.ITHAS0;
							playerScript.ChangeDollKind = ds.dollKind;
						}
					}
					playerScript.AliceCommandState  = GameSystemScript.ALICECOMMANDSTATE.NOTHING;
				}
			}
		}
	}
}
