/*
 * Multi-hit slash hitbox driven by elapsed time. It arms at 0.14, 0.34, 0.54 and 0.74 seconds,
 * with the slash sound only at the first, and destroys itself at 1.04 seconds. While armed, dolls
 * and players take 1 damage on trigger entry.
 */
using UnityEngine;

public class FairySokenAttackScript : MonoBehaviour
{
	bool attckFlg;
	public GameObject enemyDamageEffectPrefab;
	int attackState;
	float time2;
	int count;

	// Use this for initialization
	void Start ()
	{
	
		time2 = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		time2 += Time.deltaTime;

		// Each stage needs the previous one, so the stages fire in order once each, even if one
		// frame skips past several times.
		if (attackState == 0 && time2 >= 0.14f) {
			AudioSource.PlayClipAtPoint (GameSystemScript.seSoken, transform.position, SystemScript.volumeSE);
			attckFlg = true;
			attackState = 1;
		}
		if (attackState == 1 && time2 >= 0.34f) {
			attckFlg = true;
			attackState = 2;
		}
		if (attackState == 2 && time2 >= 0.54f) {
			attckFlg = true;
			attackState = 3;
		}
		if (attackState == 3 && time2 >= 0.74f) {
			attckFlg = true;
			attackState = 4;
		}
		if (attackState == 4 && time2 >= 1.04f) {
			Destroy (gameObject);
		}

	}

	void OnTriggerEnter(Collider other) {
		
		if (attckFlg == true) {
			//他オブジェクトと接触時
			if (other.gameObject.tag == "Doll") {
				GameSystemScript.DollDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			}
			
			if (other.gameObject.tag == "Player") {
				GameSystemScript.PlayerDamage (other.gameObject, 1, GameSystemScript.seShotHit, enemyDamageEffectPrefab,other.transform);
			}

			// Every trigger entry while armed counts, whatever its tag. After the sixth (count 6 >
			// 5), the hitbox disarms and resets to 0 until the next stage re-arms it.
			count ++;
			if (count > 5) {
				count =0;
				attckFlg = false;
			}
		}
	}



}
