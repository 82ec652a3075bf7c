/*
 * Trigger hits on Enemy- or Boss-tagged colliders spawn a hit effect at the target and report
 * GOLYAT damage through GameSystemScript.EnemyDamage.
 */
using UnityEngine;

public class GolyatAttackScript : MonoBehaviour {

	private int damage;
	
	public GameObject enemyDamageEffectPrefab;
	
	private void OnTriggerEnter(Collider other) {
		if(other.tag == "Enemy" || other.tag == "Boss") {
			// Enemies take 45 and bosses take 20.
			if(other.tag == "Enemy") {
				damage = 45;
			}
			if(other.tag == "Boss") {
				damage = 20;
			}
			Instantiate(enemyDamageEffectPrefab, other.transform.position, other.transform.rotation);
			GameSystemScript.EnemyDamage(other.gameObject, damage, gameObject, gameObject.transform.position, GameSystemScript.ATTACKTYPE.GOLYAT);
		}
	}
}
