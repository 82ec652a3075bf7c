/*
 * Spawner triggered when the player comes within distance. It plays an effect, creates the enemy
 * 0.5 s later, then ignores the player for respawnTime seconds. Each trigger decrements
 * numberOfTimes, and at 0 the spawner removes itself after 1 s.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawnScript : MonoBehaviour {
	
	private GameObject gamePrefab;	
	private GamePrefabScript gamePrefabScript;	
	
	private GameObject player;
    private PlayerScript playerScript;
	public GameSystemScript.ENEMYKIND enemyKind;
	public int numberOfTimes = 1;
	
	public float distance = 2.0f;
	public float respawnTime;
	private float respawnRemainingTime;
	
	private bool spawnFlg;
	private bool spawnFlg2;
	
	public GameObject spawnEffectPrefab;
	public GameSystemScript.ITEMKIND dropItem;
	
	// Use this for initialization
	void Awake(){
		// GameSystemScript.player must already be set when this Awake runs.
		player = GameSystemScript.player;
		
		gamePrefab = GameObject.Find("GamePrefab");
		gamePrefabScript = gamePrefab.GetComponent<GamePrefabScript>();
	}
	
	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {	
		if(spawnFlg2){
			return;
		}
		
		var playerDistance = Vector3.Distance(transform.position, player.transform.position);
		
		// With numberOfTimes at 1, the first trigger spawns and the next frame schedules removal;
		// the 0.5 s spawn finishes before the 1 s removal. A negative start never reaches 0.
		if(numberOfTimes == 0){
			spawnFlg2 = true;
			StartCoroutine(Time2(1.0f));
			return;
		}
			
		if(playerDistance <= distance && spawnFlg == false){
			var effobj = Instantiate(spawnEffectPrefab, transform.position, Quaternion.identity) as GameObject;
			
			StartCoroutine(Time1(0.5f));		
			respawnRemainingTime = respawnTime;			
			numberOfTimes--;
			spawnFlg = true;
		}
		
		if(spawnFlg){
			respawnRemainingTime -= Time.deltaTime;			
			
			if(respawnRemainingTime <= 0.0f){
				spawnFlg = false;
			}
		}
	}	
	
    IEnumerator Time1(float time){
		yield return new WaitForSeconds(time);
		// KEDAMA_SMALL selects the small prefab; every other kind uses enemyMonster2Prefab.
		Instantiate(enemyKind == GameSystemScript.ENEMYKIND.KEDAMA_SMALL ? gamePrefabScript.enemyKedamaSmallPrefab : gamePrefabScript.enemyMonster2Prefab, transform.position, Quaternion.identity);
    }	  
	
	//1秒
    IEnumerator Time2(float time){
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
    }	  
	
	void OnDrawGizmos()
	{
	  Gizmos.color = Color.blue;
	  Gizmos.DrawSphere(transform.position, 0.5f);    
	}
	
}
