/*
 * Applies this kick's fixed damage of 2 on trigger contact. Enemies and bosses always take the
 * hit, with a sound and a damage effect. Barricades always play the hit sound. They take the
 * damage and effect unless the barricade is blue and GameSystemScript.BarricadeBlueEnable()
 * returns false.
 */
using UnityEngine;

public class AliceKickScript : MonoBehaviour
{

	public GameObject enemyDamageEffectPrefab;
	int damage = 2;
	
	
	void OnTriggerEnter (Collider other)
	{
		//敵と接触時
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss") {
			AudioSource.PlayClipAtPoint (GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			
			// Places the effect half a unit up and one unit forward in this object's local space.
			Vector3 enemyDamageEffectPosition = transform.TransformPoint(0,0.5f,1);
			Instantiate (enemyDamageEffectPrefab, enemyDamageEffectPosition, transform.rotation);
			
			//ダメージ
			GameSystemScript.EnemyDamage (other.gameObject, damage, gameObject, gameObject.transform.position, GameSystemScript.ATTACKTYPE.KICK);
		}

		//バリケードに当たった時
		if (other.gameObject.tag == "Barricade") {
			AudioSource.PlayClipAtPoint (GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			// flg stays true for every barricade except a blue one while blue barricades are
			// disabled. That case gets only the sound.
			bool flg = true;
			BarricadeScript barricadeScript = other.gameObject.GetComponent<BarricadeScript> ();
			if(barricadeScript.type == GameSystemScript.BARRICADETYPE.BLUE && GameSystemScript.BarricadeBlueEnable() == false) {
				flg = false;
			}
			if(flg == true) {
				Vector3 enemyDamageEffectPosition = transform.TransformPoint(0,0.5f,1);
				Instantiate (enemyDamageEffectPrefab, enemyDamageEffectPosition, transform.rotation);			
				//ダメージ
				GameSystemScript.BarricadeDamage (other.gameObject, damage);
			}
		}
	}
	

}
