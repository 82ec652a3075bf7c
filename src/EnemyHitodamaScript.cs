using UnityEngine;
using System.Collections;

public class EnemyHitodamaScript : EnemyBasicClass {

	public void Dead() {
	}
}
