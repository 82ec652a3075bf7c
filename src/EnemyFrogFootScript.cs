/*
 * A short-lived frog stomp. 0.6 s after Start it spawns frogAttack 2.2 units below, at 0.85 s it
 * arms, and Update destroys it once armed and past 0.86 s.
 */
using UnityEngine;
using System.Collections;

public class EnemyFrogFootScript : MonoBehaviour {

	public	GameObject	enemyDamageEffectPrefab;
	
	private	float		startTime;
	
	private	bool		attckFlg;
	
	public	GameObject	frogAttack;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
		StartCoroutine(Time1(0.85f));
		StartCoroutine(Time2(0.6f));
	}
	
	// Update is called once per frame
	void Update () {
		if (attckFlg) {
			if (startTime + 0.86f < Time.time) {
				Destroy(gameObject);
			}
		}
		
	}
	
	/// <summary>
	/// While armed, every physics step inside the trigger deals 1 damage, so the window of about
	/// 0.01 s limits how many hits land.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (attckFlg) {
			//敵とダメージを受ける
			if (other.gameObject.tag == "Doll") {
				//敵ダメージ呼出
				GameSystemScript.DollDamage(other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);
			}
			if (other.gameObject.tag == "Player") {
				//敵ダメージ呼出
				GameSystemScript.PlayerDamage(other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);
			}
		}
	}
	IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		attckFlg = true;
	}

	IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		Vector3	pos = new Vector3(transform.position.x, transform.position.y - 2.2f, transform.position.z);
		GameObject obj = Instantiate(frogAttack, pos, transform.rotation) as GameObject;
	}
}
