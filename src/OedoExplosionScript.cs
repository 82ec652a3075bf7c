/*
 * Explosion that plays the bomb sound when spawned. Each enemy it touches takes 45 damage and each
 * boss 20; any other tag is ignored.
 */
using UnityEngine;

public class OedoExplosionScript : MonoBehaviour
{
	private int damage = 45;
	void Start ()
	{
		AudioSource.PlayClipAtPoint(GameSystemScript.seBomb, transform.position, SystemScript.volumeSE);
	}
	
	void Update ()
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Enemy" || other.tag == "Boss")
		{
			if(other.tag == "Enemy")
			{
				// The shared damage field is reset on every hit, so one kind of target does not
				// affect the damage dealt to the next.
				damage = 45;
			}
			if(other.tag == "Boss")
			{
				damage = 20;
			}
			
			GameSystemScript.EnemyDamage(other.gameObject,damage,gameObject,gameObject.transform.position,GameSystemScript.ATTACKTYPE.OEDO);
		}
	}
}
