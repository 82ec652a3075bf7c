/*
 * Sword swing hitbox that arms after 0.5 seconds with a sword sound. While armed it deals 2 damage
 * per physics step to overlapping dolls and players. Once armed and past 0.55 seconds, it is
 * destroyed, leaving about a 0.05 second damage window.
 */
using UnityEngine;
using System.Collections;

public class FairySwordAttckScript : MonoBehaviour
{
	float startTime;
	public GameObject enemyDamageEffectPrefab;
	bool attckFlg;

	// Use this for initialization
	void Start ()
	{
	
		startTime = Time.time;
		StartCoroutine (Time1 (0.5f));
	}

	// Update is called once per frame
	void Update ()
	{
		if (attckFlg == true && startTime + 0.55f < Time.time) {
			Destroy (gameObject);
		}
	
	}

	void OnTriggerStay(Collider other) {
		
		if (attckFlg == true) {
			//他オブジェクトと接触時
			if (other.gameObject.tag == "Doll") {
				GameSystemScript.DollDamage (other.gameObject, 2, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			}
			
			if (other.gameObject.tag == "Player") {
				GameSystemScript.PlayerDamage (other.gameObject, 2, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			}
			
		}
	}

	IEnumerator Time1(float time)
	{
		yield return new WaitForSeconds(time);
		attckFlg = true;
		AudioSource.PlayClipAtPoint (GameSystemScript.seSword, transform.position, SystemScript.volumeSE);
	}


}
