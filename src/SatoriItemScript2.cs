/*
 * Collider on the Satori item's child. It deals 1 damage to a doll or player it touches. On
 * touching layer 13, it sends the parent back to rising with a sound and effect.
 */
using UnityEngine;

public class SatoriItemScript2 : MonoBehaviour
{

	public GameObject enemyDamageEffectPrefab;
	GameObject satoriParent;
	SatoriItemScript satoriItemScript;

	// Use this for initialization
	void Start ()
	{

		satoriParent = transform.parent.gameObject;
		// Requires the parent to carry SatoriItemScript, since Up is called on it below.
		satoriItemScript = satoriParent.GetComponent<SatoriItemScript> ();
	
	}

	void OnTriggerEnter (Collider other)
	{
		//他オブジェクトと接触時
		if (other.gameObject.tag == "Doll") {
			GameSystemScript.DollDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			// Returning here skips Up, so hitting a doll or player does not end the dive.
			return;
		}

		if (other.gameObject.tag == "Player") {
			GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			return;
		}
			
		if (other.gameObject.layer == 13) {
			satoriItemScript.Up ();
			AudioSource.PlayClipAtPoint (GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			Instantiate (enemyDamageEffectPrefab, transform.position, transform.rotation);
		}
	}
	


}
