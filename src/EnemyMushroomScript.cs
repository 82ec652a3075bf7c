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
}
