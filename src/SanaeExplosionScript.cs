/*
 * Creates an explosion that plays a bomb sound when it appears and deals 6 damage to the first
 * Doll, Player or Boss it touches. damagaFlg then blocks every later hit, so one explosion damages
 * only one target.
 */
using UnityEngine;

public class SanaeExplosionScript : MonoBehaviour
{
    private bool damagaFlg;
    private int damage = 6;
    
    void Start ()
    {
        AudioSource.PlayClipAtPoint(GameSystemScript.seBomb, transform.position, SystemScript.volumeSE);
    }
	
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (damagaFlg) return;

        if (other.tag == "Doll")
        {
            GameSystemScript.DollDamage(other.gameObject, damage, null, null,other.transform);
            damagaFlg = true;
        }

        if (other.tag == "Player")
        {
            GameSystemScript.PlayerDamage(other.gameObject, damage, null, null,other.transform);
            damagaFlg = true;
        }

        if (other.tag == "Boss")
        {
            GameSystemScript.PlayerDamage(other.gameObject, damage, null, null, other.transform);
            damagaFlg = true;
        }
    }
}
