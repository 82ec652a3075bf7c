/*
 * Runs a per-frame state machine for a ranged enemy whose hit points and tuning come from
 * enemyKind. The enemy either sleeps until damaged or wanders randomly with the character
 * controller. When the search range flags a target, or when it takes damage, it switches to the
 * nav mesh agent and chases the target returned by GameSystemScript.TargetSelect. Once within
 * attackDistance it alternates between aiming and firing on a cooldown. Straying more than 15
 * units from startPosition sends it home. Damage is detected by comparing hp with hp2.
 */
using UnityEngine;

public class EnemyScript : EnemyBasicClass {
	
	/// <summary>
	/// Each Update advances the machine one step. SLEEP10, SEARCH and SHOT_PREV are one-frame setup
	/// states that hand over at once to SLEEP20, SEARCH2 and SHOT.
	/// </summary>
	enum ACTIONSTATUS{
		INITIALIZE,
		SEARCH,
		SEARCH2,
		START,
		START2,
		MOVE_PLAYER,
		SHOT_PREV,
		SHOT,
		SLEEP10,
		SLEEP20,
	}
	
	public GameSystemScript.ENEMYKIND enemyKind;
		
	private int pattern;	
	
	public GameObject enemyBulletPrefab;
	
	float attckStartTime;
	
	private float attackTimeOut = 22.0f;
	/// <summary>
	/// Counts seconds since the last shot. Starting at 99 lets the cooldown test pass on the first
	/// shot for every kind.
	/// </summary>
	private float bulletTotalTime = 99.0f;
	/// <summary>
	/// Minimum seconds between shots; Start overrides it to 2 for KEDAMA_MIDDLE and 1 for
	/// KEDAMA_LARGE.
	/// </summary>
	private float bulletTimeOut = 3.0f;
	
	private float bulletDistance;
	private float stopDistance;	
	private float bulletSpeed;	
	private float maxDistance;	
	private float targetChangeTime;	
	private float attackDistance;
	
	/// <summary>
	/// Origin of the latest firing ray, kept only so OnDrawGizmos can draw it.
	/// </summary>
	Vector3 vec10;
	
	private ACTIONSTATUS actionStatus;
	
	private EnemyScript enemyScript;
	
	void Awake(){				
		Initialize0();
	}
	
	// Use this for initialization
	void Start () {
		// hp is assigned before Initialize runs. A kind with no case here keeps whatever value hp
		// already has.
		switch(enemyKind){
			case GameSystemScript.ENEMYKIND.KEDAMA_SMALL:
				hp = 10;
				break;
			case GameSystemScript.ENEMYKIND.KEDAMA_MIDDLE:
				hp = 45;
				break;
			case GameSystemScript.ENEMYKIND.KEDAMA_LARGE:
				hp = 70;
				break;
			case GameSystemScript.ENEMYKIND.BAKEBAKE:
				hp = 22;
				break;
		}			
		Initialize();
		
		switch(enemyKind){
			case GameSystemScript.ENEMYKIND.KEDAMA_SMALL:
				navMeshAgent.speed = 1.5f;				
				bulletDistance = 6.0f;
				bulletSpeed = 3.0f;						
				maxDistance = 6.0f;
				stopDistance = 3.0f;	
				pattern = 1;
				searchSpeed = 20.0f;
				sleepBaseOffset = 1.0f;
				attackDistance = 4.5f;
				shotHeight = -0.3f;
				break;
			case GameSystemScript.ENEMYKIND.KEDAMA_MIDDLE:
				bulletTimeOut = 2.0f;
				navMeshAgent.speed = 1.5f;				
				bulletDistance = 6.0f;
				bulletSpeed = 3.0f;						
				maxDistance = 6.0f;
				stopDistance = 3.0f;	
				pattern = 1;
				searchSpeed = 20.0f;
				sleepBaseOffset = 0;
				attackDistance = 6.0f;
				searchAttack = -0.5f;
				shotHeight = -1.0f;
				shotFoward = 0;
				break;
			case GameSystemScript.ENEMYKIND.KEDAMA_LARGE:
				bulletTimeOut = 1.0f;
				navMeshAgent.speed = 1.5f;				
				bulletDistance = 6.0f;
				bulletSpeed = 3.0f;						
				maxDistance = 6.0f;
				stopDistance = 3.0f;	
				pattern = 1;
				searchSpeed = 20.0f;
				sleepBaseOffset = 1.0f;
				attackDistance = 10.0f;
				searchAttack = 2.2f;
				shotHeight = 1.3f;
				shotFoward = 0;
				break;
			case GameSystemScript.ENEMYKIND.BAKEBAKE:
				navMeshAgent.speed = 1.0f;				
				bulletDistance = 6.0f;
				bulletSpeed = 3.0f;						
				maxDistance = 6.0f;
				stopDistance = 3.0f;	
				pattern = 1;
				searchSpeed = 15.0f;
				attackDistance = 4.5f;				
				break;
		}
		navMeshAgent.angularSpeed = 360;
		
		if(sleep){
			actionStatus = ACTIONSTATUS.SLEEP10;			
		}
		else{
			actionStatus = ACTIONSTATUS.SEARCH;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Update2()){
			return;
		}
		
		if(GameSystemScript.isControllable == false){			
			navMeshAgent.enabled = false;			
			return;
		}
		
		damegeTimeCount += Time.deltaTime;
		bulletTotalTime += Time.deltaTime;
		switch(actionStatus){
			case ACTIONSTATUS.SLEEP10:
				// Spawns the sleep marker once, lowered by sleepBaseOffset: 1 unit for
				// KEDAMA_SMALL and KEDAMA_LARGE, 0 for KEDAMA_MIDDLE.
				sleepObject2 = Instantiate(sleepObject, new Vector3(transform.position.x, transform.position.y - sleepBaseOffset, transform.position.z), Quaternion.identity) as GameObject;
				actionStatus = ACTIONSTATUS.SLEEP20;
				break;
			case ACTIONSTATUS.SLEEP20:
				// Any difference between hp and hp2 wakes the enemy. SEARCH2 then sees the same
				// difference and starts the chase.
				if(hp2 != hp){
					Destroy (sleepObject2);
					sleepObject2 = null;
					actionStatus = ACTIONSTATUS.SEARCH2;	
				}				
				break;
			// Picks a new wander leg: a heading up to 45 degrees either side of the current one, a
			// duration of 0 to 2 seconds, and a searchStop of 0 to 4. A searchStop of 0 means
			// roughly one leg in five is spent standing still.
			case ACTIONSTATUS.SEARCH:				
				navMeshAgent.enabled = false;				
				characterController.enabled = true;
				
				var subRotate = Random.Range(-45f, 45f);
				
				searchTimeMax = Random.Range(0f, 2f);
				
				searchStop = Random.Range(0, 5);
								
				qua = transform.rotation * Quaternion.AngleAxis(subRotate, Vector3.up);
				
				actionStatus = ACTIONSTATUS.SEARCH2;
				break;
			case ACTIONSTATUS.SEARCH2:
				if(searchStop != 0){
					Vector3 forward = transform.TransformDirection(Vector3.forward);
					transform.rotation = Quaternion.Slerp(transform.rotation, qua, 0.1f);
				 	characterController.SimpleMove(forward * Time.deltaTime * searchSpeed);
				}
			 	
				// searchTime changes only here, so a leg ends once searchTimeMax seconds have
				// passed since the previous leg ended.
				if(searchTime + searchTimeMax < Time.time){
					actionStatus = ACTIONSTATUS.SEARCH;
					searchTime = Time.time;
				}
				
           		// Detection hands movement from the character controller to the nav mesh agent. It
           		// also creates an effect, which the end of Update keeps on the enemy.
           		if(searchRangeScript.SearchFlg || hp2 != hp){				
					enemyEffect2 = Instantiate(GameSystemScript.enemyEffect, transform.position, Quaternion.identity) as GameObject;					
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE_PLAYER;			
				}
				
				// Probes 1 unit ahead against layer 13. On a hit, hp2 is resynchronised with hp
				// and the target heading is reversed. With zero pitch and roll, Euler(180, y, 180)
				// is the same orientation as Euler(0, y + 180, 0).
				var layerMask = 1 << 13;
				RaycastHit hit;
				Physics.Raycast(transform.position, transform.forward, out hit, 1.0f, layerMask);								
				if(hit.collider != null){												
					if(enemyEffect2 != null){
						enemyEffect2.transform.position = transform.position;
					}
			
					hp2 = hp;
					qua = Quaternion.Euler(qua.eulerAngles.x + 180.0f, qua.eulerAngles.y, qua.eulerAngles.z + 180.0f);
				}				
				
				break;
			case ACTIONSTATUS.START:
				if((transform.position - startPosition).magnitude < 2.0f){
					actionStatus = ACTIONSTATUS.SEARCH;			
				}
				
				if(hp2 != hp){					
					enemyEffect2 = Instantiate(GameSystemScript.enemyEffect, transform.position, Quaternion.identity) as GameObject;					
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE_PLAYER;			
				}
				break;
			case ACTIONSTATUS.START2:
				if((transform.position - startPosition).magnitude < 2.0f){
					actionStatus = ACTIONSTATUS.SEARCH;			
				}
				
	            if(searchRangeScript.SearchFlg || hp2 != hp){										
					enemyEffect2 = Instantiate(GameSystemScript.enemyEffect, transform.position, Quaternion.identity) as GameObject;					
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE_PLAYER;			
	            }
				break;
			case ACTIONSTATUS.MOVE_PLAYER:			
				//ターゲットキャラ設定
				var targetPlayerDistance = GameSystemScript.TargetSelect(ref target, transform, player);
							
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position), 0.05f);
				
				// A zero distance never starts an attack. The early return also skips the 15-unit
				// home check and the effect update for this frame.
				if(targetPlayerDistance < attackDistance && targetPlayerDistance != 0){					
					actionStatus = ACTIONSTATUS.SHOT_PREV;
					return;
				}
				
				navMeshAgent.enabled = true;
				navMeshAgent.SetDestination(target.transform.position);
				break;
			case ACTIONSTATUS.SHOT_PREV:				
				// After a shot the agent is disabled. MOVE_PLAYER returns before re-enabling it
				// while the target stays in range, so the agent can be off here.
				if(navMeshAgent.enabled == true){
					navMeshAgent.Stop();
				}
				actionStatus = ACTIONSTATUS.SHOT;			
				break;
			case ACTIONSTATUS.SHOT:			
				RaycastHit rclFrontHit;												
				
				var layerMask2 = (1 << 8) | (1 << 9) | (1 << 13);
				
				// The ray starts searchAttack below the centre: 0.5 above for KEDAMA_MIDDLE and
				// 2.2 below for KEDAMA_LARGE. It looks straight ahead up to 100 units on layers 8,
				// 9 and 13, so a nearer hit on any of those layers blocks the shot.
				var newPos10 = new Vector3(transform.position.x,transform.position.y - searchAttack,transform.position.z);
				vec10 = newPos10;
				Physics.Raycast(newPos10, transform.forward, out rclFrontHit, 100.0f, layerMask2);
	
	            // Fires only when the cooldown has elapsed and the first thing straight ahead is
	            // tagged Player or Doll. Otherwise the aim cycle simply repeats.
	            if(bulletTotalTime > bulletTimeOut){
		            if(rclFrontHit.collider != null){
		            	if(rclFrontHit.collider.tag=="Player" || rclFrontHit.collider.tag=="Doll"){			
							AudioSource.PlayClipAtPoint(GameSystemScript.seShot, transform.position, SystemScript.volumeSE);
							navMeshAgent.enabled = false;
							GameObject bulletObject;
							EnemyBulletScript bulletScript;
							// Muzzle point in local space, shotHeight below and shotFoward behind
							// the centre. For example, KEDAMA_LARGE (shotHeight 1.3) fires 1.3
							// units below, and KEDAMA_MIDDLE (-1.0) fires 1 unit above.
							var shotPos = transform.TransformPoint(new Vector3(0, -shotHeight, -shotFoward));
							
							switch(enemyKind){
								// Three bullets leave the centre: one straight ahead and one
								// turned 20 degrees each way about Y. shotPos is not used here.
								case GameSystemScript.ENEMYKIND.BAKEBAKE:
									bulletObject = Instantiate(enemyBulletPrefab, transform.position, transform.rotation) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();	
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;
									bulletScript.StartFlg = true;
									
									bulletObject = Instantiate(enemyBulletPrefab, transform.position, transform.rotation * Quaternion.Euler(0, 20, 0)) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;	
									bulletScript.StartFlg = true;							
									
									bulletObject = Instantiate(enemyBulletPrefab, transform.position, transform.rotation * Quaternion.Euler(0, -20, 0)) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();	
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;								
									bulletScript.StartFlg = true;
									break;
								case GameSystemScript.ENEMYKIND.KEDAMA_SMALL:									
									bulletObject = Instantiate(enemyBulletPrefab, shotPos, transform.rotation) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;				
									bulletScript.StartFlg = true;
									break;
								case GameSystemScript.ENEMYKIND.KEDAMA_MIDDLE:									
									bulletObject = Instantiate(enemyBulletPrefab, shotPos, transform.rotation) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;
									bulletScript.Damage = 1;
									bulletScript.DestroyCount = 3;
									bulletScript.StartFlg = true;
									break;
								case GameSystemScript.ENEMYKIND.KEDAMA_LARGE:
									bulletObject = Instantiate(enemyBulletPrefab, shotPos, transform.rotation) as GameObject;
									bulletScript = bulletObject.GetComponent<EnemyBulletScript>();
									bulletScript.BulletDistance = bulletDistance;
									bulletScript.BulletSpeed = bulletSpeed;
									bulletScript.ComNo = 1;
									bulletScript.Damage = 1;
									bulletScript.DestroyCount = 4;								
									bulletScript.StartFlg = true;
									break;
							}				
							bulletTotalTime = 0;						
		              	}
		            }
	            }
				
				// Always returns to MOVE_PLAYER, which goes back to SHOT_PREV while the target is
				// in range. A stationary target is therefore checked for a shot every third frame.
				actionStatus = ACTIONSTATUS.MOVE_PLAYER;
				break;
		}
		
		// When the enemy is beyond 15 units from startPosition, it drops the effect,
		// resynchronises hp2 and heads home in START. This test runs every frame, so
		// SetDestination is reissued until the enemy is back within range. START resumes searching
		// within 2 units, or chases again if damaged.
		if((transform.position - startPosition).magnitude > 15.0f){			
			if(enemyEffect2 != null){
				Destroy(enemyEffect2);
			}
			
			hp2 = hp;
			navMeshAgent.enabled = true;				
			characterController.enabled = false;
			
			try{
				navMeshAgent.SetDestination(startPosition);
			}
			catch{
				// A SetDestination failure is logged with the object name instead of propagating.
				print("error = " + gameObject.name);			}
			
			actionStatus = ACTIONSTATUS.START;
		}
		
		if(enemyEffect2 != null){
			enemyEffect2.transform.position = transform.position;
		}		
	}
		
	void OnDrawGizmos()
	{
	  Gizmos.color = Color.yellow;
	  Gizmos.DrawSphere(vec10, 0.1f);    
	}
}
