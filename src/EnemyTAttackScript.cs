/*
 * A short-lived attack hitbox. From 0.2 s after Start it is armed, and each OnTriggerStay call
 * then deals 1 damage with the shot-hit sound to any collider tagged Doll or Player inside its
 * trigger. At 0.5 s it spawns tortoiseAttack 2 units below itself. Once armed, it destroys itself
 * when more than 0.7 s have passed since Start.
 */
using UnityEngine;
using System.Collections;

public class EnemyTAttackScript : MonoBehaviour {
	
	public GameObject enemyDamageEffectPrefab;
	
	private float startTime;
	private bool attckFlg;
	public GameObject tortoiseAttack;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
		StartCoroutine(Time1(0.2f));
		StartCoroutine(Time2(0.5f));
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is only true after 0.2 s, so in practice the lifetime is set by the 0.7 s
		// limit.
		if (attckFlg && startTime + 0.7f < Time.time) {
			Destroy(gameObject);
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (attckFlg) {
			//ダメージ
			if (other.gameObject.tag == "Doll") {
				GameSystemScript.DollDamage(other.gameObject, 1, GameSystemScript.seShotHit,
				                            enemyDamageEffectPrefab, other.transform);
			}
			if (other.gameObject.tag == "Player") {
				GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seShotHit,
				                               enemyDamageEffectPrefab, other.transform);
			}
		}
	}
	
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		attckFlg = true;
	}
	
	private IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		Vector3 pos = new Vector3(transform.position.x, transform.position.y - 2.0f, transform.position.z);
		Instantiate(tortoiseAttack, pos, transform.rotation);
	}
	
}
