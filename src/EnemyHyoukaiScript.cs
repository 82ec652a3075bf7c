using UnityEngine;
using System.Collections;

//氷塊：動かない。割れない人形が攻撃すると凍る（GameSystemScript.EnemyDamage, IceAttack）
public class EnemyHyoukaiScript : EnemyBasicClass {

	void Awake() {
		Initialize0();
	}

	// Use this for initialization
	void Start () {
		hp = 30;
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
