/*
 * Short-lived melee hitbox. 0.6 s after Start it arms itself and plays the snake clip, then deals
 * 1 damage on every OnTriggerStay from a Player or Doll. It removes itself 0.9 s after Start,
 * which leaves about 0.3 s of contact.
 */
using UnityEngine;
using System.Collections;

public class EnemySnakeAttackScript : MonoBehaviour {
	
	float startTime;	
	
	public GameObject enemyDamageEffectPrefab;
	
	bool attckFlg;
	
	// Use this for initialization
	void Start () {		
		startTime = Time.time;			
		
		StartCoroutine(Time1(0.6f));
	}
	
	// Update is called once per frame
	void Update () {	
		if(attckFlg && startTime + 0.9f < Time.time){		
			Destroy(gameObject);
		}
	}
	
	void OnTriggerStay(Collider other){
		if(attckFlg){
			if(other.gameObject.tag == "Doll"){
				GameSystemScript.DollDamage(other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);								
			}
			if(other.gameObject.tag == "Player"){
				GameSystemScript.PlayerDamage(other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);	
			}			
		}
	}
	
    IEnumerator Time1(float time){
		yield return new WaitForSeconds(time);
		attckFlg = true;
		AudioSource.PlayClipAtPoint(GameSystemScript.seSnake, this.transform.position, SystemScript.volumeSE);		
    }	  
}
