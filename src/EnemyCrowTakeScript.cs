/*
 * Grabs dolls that touch the crow's CrowTake trigger, up to six. Each registered doll is switched
 * to ENEMYTAKE with this object and the house area as its targets. The crow reads and resets
 * TakeCount.
 */
using UnityEngine;

public class EnemyCrowTakeScript : MonoBehaviour {
	//家
	private	GameObject	houseArea;
	
	//プレイヤー
	private	GameObject	player;
	private	PlayerScript	playerScript;
	
	//個数
	private	int			takeCount;

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.FindWithTag("House").gameObject;
		houseArea = go.transform.Find("HouseArea").gameObject;
		player = GameSystemScript.player;
		playerScript = GameSystemScript.playerScript;
	}
	
	public	int		TakeCount {
		get { return takeCount; }
		set { takeCount = value; }
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Doll") {
			// The catch sound plays before the registry lookup, so a doll missing from
			// dollExistIDArray still sounds but is not counted.
			if (takeCount < 6) {
				DollScript	dollScript = other.GetComponent<DollScript>();
				//アリスの人形は持っていけない
				if (dollScript.dollKind != GameSystemScript.DOLLKIND.OEDO && dollScript.dollKind != GameSystemScript.DOLLKIND.GOLYAT) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCatch, transform.position, SystemScript.volumeSE);
					int dollID = other.gameObject.GetInstanceID();
					// The two registry lists are parallel, so the instance ID's index selects the
					// doll's script.
					int existNo = GameSystemScript.dollExistIDArray.IndexOf(dollID);
					if (existNo != -1) {
						DollScript	dollScript2 = (DollScript)GameSystemScript.dollExistDollScriptArray[existNo];
						//持っていたら
						if (dollScript2.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.ITHAS) {
							print("ITHAS");
							playerScript.AliceCommandState = GameSystemScript.ALICECOMMANDSTATE.NOTHING;
							playerScript.AliceAttackState = GameSystemScript.ALICEATTACKSTATE.NOTHING;
						}
						dollScript2.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.ENEMYTAKE;
						dollScript2.Target = gameObject;
						dollScript2.Target2 = houseArea;
						
						//プレイヤーよりも優先して追いかける
						int playerID = GameSystemScript.dollPlayerIDArray.IndexOf(dollID);
						if (playerID != -1) {
							GameSystemScript.DollPlayerRemoveAt(playerID);
						}
						++takeCount;
					}
				}
			}
		}
	}
}
