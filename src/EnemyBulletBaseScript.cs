/*
 * Spawns the bullet prefab at this pose and copies range and speed from this object's own
 * EnemyBulletScript. It then sets StartFlg, so only the spawned copy moves and hits.
 */
using UnityEngine;

public class EnemyBulletBaseScript : MonoBehaviour {
	
	public	GameObject	bullet;

	// Use this for initialization
	void Start () {
		GameObject bulletObject = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
		EnemyBulletScript baseScript = GetComponent<EnemyBulletScript>(), bulletScript = bulletObject.GetComponent<EnemyBulletScript>();
		bulletScript.BulletDistance = baseScript.BulletDistance;
		bulletScript.BulletSpeed = baseScript.BulletSpeed;
		bulletScript.StartFlg = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
