/*
 * When the player touches a doll in the FREE status, it adds that doll to the player's party and
 * sets it to FOLLOW. The object, script and ID entries are copied from the placed-doll lists at
 * one shared index, so the three party lists stay aligned. GOLYAT and OEDO kinds are never added
 * this way. The Contains check keeps the same doll from being added twice.
 */
using UnityEngine;

/// <summary>
/// 人形：アリスに触れる処理スクリプト
/// </summary>

public class DollTouchAliceScript : MonoBehaviour {
	private GameObject doll;
	private DollScript dollScript2;

	private void Awake() {
		doll = transform.parent.gameObject;
		dollScript2 = doll.GetComponent<DollScript>();
	}

	private void OnTriggerEnter(Collider other) {
		if (dollScript2.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.FREE && other.tag == "Player") {
			int index = GameSystemScript.dollExistArray.IndexOf(doll);
			if (index != -1) {
				DollScript ds = (DollScript)GameSystemScript.dollExistDollScriptArray[index];

				if (ds.dollKind != GameSystemScript.DOLLKIND.GOLYAT && ds.dollKind != GameSystemScript.DOLLKIND.OEDO) {
					if (GameSystemScript.dollPlayerArray.Contains(doll) == false) {
						GameSystemScript.dollPlayerArray.Add(GameSystemScript.dollExistArray[index]);
						GameSystemScript.dollPlayerDollScriptArray.Add(GameSystemScript.dollExistDollScriptArray[index]);
						GameSystemScript.dollPlayerIDArray.Add(GameSystemScript.dollExistIDArray[index]);
						ds.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FOLLOW;
					}
				}
			}
		}
	}
}
