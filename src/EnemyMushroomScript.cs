/*
 * Stands still and counts damegeTimeCount while play runs. Any object tagged Doll that touches its
 * trigger turns POISON0, but only from NORMAL, so a doll already in another status keeps it.
 */
using UnityEngine;
using System.Collections;

public class EnemyMushroomScript : EnemyBasicClass {

	void Awake() {
		Initialize0();
	}

	// Use this for initialization
	void Start () {
		hp = 20;
		Initialize();
	}

	// Update is called once per frame
	void Update () {
		if (Update2()) {
			return;
		}
		if (!GameSystemScript.isControllable) {
			return;
		}
		damegeTimeCount += Time.deltaTime;
	}

	//胞子：触れた人形は毒になる
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Doll") {
			DollScript dollScript = other.gameObject.GetComponent<DollScript>();
			if (dollScript.ActionStatus3 == GameSystemScript.DOLLACTIONSTATUS3.NORMAL) {
				dollScript.ActionStatus3 = GameSystemScript.DOLLACTIONSTATUS3.POISON0;
			}
		}
	}
}
