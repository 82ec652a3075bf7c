using UnityEngine;

public class EnemyBulletBaseScript : MonoBehaviour {
	
	public	GameObject	bullet;

	// Use this for initialization
	void Start () {
		GameObject obj = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
