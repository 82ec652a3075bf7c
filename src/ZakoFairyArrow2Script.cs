/*
 * Arrow that plays the bow sound, flies forward at 3 units per second and is destroyed 10 units
 * from its start, about 3.3 seconds of unpaused time. It freezes while control is off. Each doll
 * or player it enters takes 1 damage and uses up one of six hits. Any other trigger costs no hits.
 */
using UnityEngine;

public class ZakoFairyArrow2Script : MonoBehaviour
{
	Vector3 startPosition;
	float bulletDistance = 10f;
	float speed = 3;
	public GameObject enemyDamageEffectPrefab;
	int destroyCount = 6;

	// Use this for initialization
	void Start ()
	{
		AudioSource.PlayClipAtPoint (GameSystemScript.seBow, transform.position, SystemScript.volumeSE);
		startPosition = transform.position;
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (GameSystemScript.isControllable == false) {
			return;
		} 
		
		// Moves along local forward, so the spawn rotation sets the flight direction.
		transform.Translate (Vector3.forward * Time.deltaTime * speed);
		if (Vector3.Distance (transform.position, startPosition) >= bulletDistance) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		//他オブジェクトと接触時
		if (other.gameObject.tag == "Doll") {
			GameSystemScript.DollDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			destroyCount --;
		}
 		
		if (other.gameObject.tag == "Player") {
			GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			destroyCount --;
		}
		
		// After the sixth doll or player hit, the arrow is destroyed even before reaching 10
		// units.
		if(destroyCount <= 0) {
			Destroy (gameObject);
		}
	}
	

}
