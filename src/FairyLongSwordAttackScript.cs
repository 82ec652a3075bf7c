/*
 * Long sword swing hitbox that plays a draw sound at once and arms after 1.2 seconds with a second
 * sound. It is destroyed 2.7 seconds after Start, giving a 1.5 second window. While armed, it
 * deals 1 damage to any doll or player on every physics step of overlap.
 */
using UnityEngine;
using System.Collections;

public class FairyLongSwordAttackScript : MonoBehaviour
{
	float startTime;
	public GameObject enemyDamageEffectPrefab;
	bool attckFlg;
	int count;

	// Use this for initialization
	void Start ()
	{
	
		startTime = Time.time;
		AudioSource.PlayClipAtPoint (GameSystemScript.seTaiken1, transform.position, SystemScript.volumeSE);
		// attckFlg stays false until this coroutine finishes, so early contact does nothing.
		StartCoroutine (Time1 (1.2f));
	}

	// Update is called once per frame
	void Update ()
	{
		if (startTime + 2.7 < Time.time) {
			Destroy (gameObject);
		}
	
	}

	void OnTriggerStay(Collider other) {
		
		if (attckFlg == true) {
			//他オブジェクトと接触時
			if (other.gameObject.tag == "Doll") {
				GameSystemScript.DollDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
				count ++;
			}
			
			if (other.gameObject.tag == "Player") {
				GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
				count ++;
			}
			
		}
	}

	IEnumerator Time1(float time)
	{
		yield return new WaitForSeconds(time);
		attckFlg = true;
		AudioSource.PlayClipAtPoint (GameSystemScript.seTaiken2, transform.position, SystemScript.volumeSE);
	}


}
