/*
 * A thrown fruit projectile that flies straight ahead, spins its model and deals damage to the
 * first player or doll it touches. Speed, damage and model are chosen in Start by the clone's
 * name. Strawberries fly at 20 with 2 damage, melons at 10 with 5. It removes itself after
 * travelling 30 units.
 */
using UnityEngine;

public class MeronThrowScript : MonoBehaviour
{
	private float speed;
	private float distance = 30;
	private Vector3 startPosition;
	private int damage;
	private GameObject model;
	
	public GameObject enemyDamageEffectPrefab;
	
	void Start ()
	{
		startPosition = transform.position;
		
		if(gameObject.name == "Ichigo(Clone)")
		{
			speed = 20;
			damage = 2;
			model = transform.FindChild("Ichigo_model").gameObject;
		}
		if(gameObject.name == "Meron(Clone)")
		{
			speed = 10;
			damage = 5;
			model = transform.FindChild("Meron_model").gameObject;
		}
	}
	
	//-------------------
	void Update ()
	{
		// The projectile freezes in place while control is off, so it cannot run out its range
		// during that time.
		if(!GameSystemScript.isControllable)
		{
			return;
		}
		
		transform.Translate(Vector3.forward * Time.deltaTime * speed,Space.Self);
		model.transform.Rotate(45.0f*Time.deltaTime,0,0);
		// The range check uses straight-line distance from the spawn point; at 20 units/s a
		// strawberry lasts 1.5 s, and a melon at 10 units/s lasts 3 s.
		if(Vector3.Distance(transform.transform.position,startPosition)>distance)
		{
			Destroy(gameObject);
		}
	}
	//---------------------------
	void OnTriggerEnter(Collider other)
	{
		// Each branch destroys the projectile right after one hit, so a single throw cannot damage
		// twice.
		if(other.gameObject.tag == "Doll")
		{

			GameSystemScript.DollDamage(other.gameObject,damage,GameSystemScript.seShotHit,enemyDamageEffectPrefab,other.transform);
			Destroy(gameObject);
		}
		if(other.gameObject.tag == "Player")
		{
			GameSystemScript.PlayerDamage(other.gameObject,damage,GameSystemScript.seShotHit,enemyDamageEffectPrefab,other.transform);
			Destroy(gameObject);
		}
	}
}
