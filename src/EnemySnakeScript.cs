/*
 * Controls a melee enemy through the same wander, chase and return-home states as the ranged
 * enemy, cross-fading an animation in each. When a target is within 1 unit and in clear line of
 * sight, the enemy stops and spawns an attack hitbox on a child of its model. It then follows a
 * coroutine-timed chain of states before chasing again. DESTROY1 plays the defeat clip, disables
 * the box collider and removes the object 2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class EnemySnakeScript : EnemyBasicClass {
		
	enum ACTIONSTATUS{
		SEARCH,
		SEARCH2,
		START,
		START2,
		STOP,
		MOVE,         
		ATTACK1,      
		ATTACK2,      
		ATTACK3,      
		ATTACK4,      
		STOP1,
		STOP2,
		DESTROY1,
		DESTROY2,
	};
	BoxCollider boxCollider;
	GameObject attackPosition;
	
	ACTIONSTATUS actionStatus;	
	
	int destroyFlg;
	
	public AnimationClip attackAnimation;
	public AnimationClip moveAnimation;
	public AnimationClip yarareAnimation;
	public GameObject attack;

	public int DestroyFlg {
		get {
			return this.destroyFlg;
		}
		set {
			destroyFlg = value;
		}
	}
	
	void Awake(){
		Initialize0();		
	}
	
	// Use this for initialization
	void Start () {
		model = gameObject.transform.Find("Snake_Model").gameObject;				
		hp = 30;		
		Initialize();
		
		// Attack hitboxes are parented to this transform so they follow the model's animation.
		attackPosition = model.transform.Find("zKijun/zBody2/zAtama").gameObject;
		boxCollider = transform.GetComponent<BoxCollider>();
		actionStatus = ACTIONSTATUS.SEARCH;
		navMeshAgent.speed = 4;
		
		searchSpeed = 20.0f;	
		
		if(GameSystemScript.seSnake == null){
			string readFileName1 = "Se/144320__otheruser__pow";
			GameSystemScript.seSnake = Resources.Load(readFileName1, typeof(AudioClip))as AudioClip;		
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
		
		// Clamping to 0 makes the hp > 0 test in the home check exclude a defeated snake.
		if(hp < 0){
			hp = 0;
		}
		
		switch(actionStatus){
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
				 	_animation.CrossFade(moveAnimation.name);
				}
			 	
				if(searchTime + searchTimeMax < Time.time){
					actionStatus = ACTIONSTATUS.SEARCH;
					searchTime = Time.time;
				}
				
           		if(searchRangeScript.SearchFlg || hp2 != hp){	
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE;			
				}
				
				var layerMask = 1 << 13;
				RaycastHit hit;
				Physics.Raycast(transform.position, transform.forward, out hit, 1.0f, layerMask);									
				
				// Same layer-13 turnaround as the ranged enemy: with zero pitch and roll, the
				// target heading turns 180 degrees about Y.
				if(hit.collider != null){
					hp2 = hp;
					qua = Quaternion.Euler(qua.eulerAngles.x + 180.0f, qua.eulerAngles.y, qua.eulerAngles.z + 180.0f);
				}				
				break;
			case ACTIONSTATUS.START:
				if((transform.position - startPosition).magnitude < 2.0f){
					actionStatus = ACTIONSTATUS.SEARCH;			
				}
				
				if(hp2 != hp){										
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE;			
				}
				_animation.CrossFade(moveAnimation.name);
				break;
			case ACTIONSTATUS.START2:
				if((transform.position - startPosition).magnitude < 2.0f){
					actionStatus = ACTIONSTATUS.SEARCH;			
				}				
				
				if(searchRangeScript.SearchFlg || hp2 != hp){										
					navMeshAgent.enabled = true;						
					characterController.enabled = false;
					
					actionStatus = ACTIONSTATUS.MOVE;			
				}				
				_animation.CrossFade(moveAnimation.name);
				break;
			case ACTIONSTATUS.DESTROY1:	
				if(navMeshAgent.enabled == true){
					navMeshAgent.Stop();
				}				
				boxCollider.enabled = false;
				_animation.CrossFade(yarareAnimation.name);
				actionStatus = ACTIONSTATUS.DESTROY2;
				StartCoroutine(Time4(2.0f));
				break;
			case ACTIONSTATUS.DESTROY2:
				break;
			case ACTIONSTATUS.STOP:
				navMeshAgent.enabled = false;
				boxCollider.enabled = true;
				// Compares against hpMax rather than hp2, so once the snake has taken any damage
				// it leaves STOP immediately.
				if(searchRangeScript.SearchFlg || hpMax != hp){
					actionStatus = ACTIONSTATUS.MOVE;			
				}
				break;			
			case ACTIONSTATUS.MOVE:
				//ターゲットキャラ設定
				var targetPlayerDistance = GameSystemScript.TargetSelect(ref target, transform, player);

				navMeshAgent.enabled = true;
				navMeshAgent.SetDestination(target.transform.position);
				// Attacks only within 1 unit, with zero excluded, and only if a ray toward the
				// target on layers 8, 9 and 13 first hits something tagged Player or Doll.
				if(targetPlayerDistance < 1f && targetPlayerDistance != 0){		
					RaycastHit rclFrontHit;												
					var layerMask2 = (1 << 8) | (1 << 9) | (1 << 13);
					var targetDirection = target.transform.position - transform.position;
					Physics.Raycast(transform.position, targetDirection, out rclFrontHit, 100.0f, layerMask2);		            					
					if(rclFrontHit.collider != null){
		            	if(rclFrontHit.collider.tag=="Player" || rclFrontHit.collider.tag=="Doll"){
							actionStatus = ACTIONSTATUS.ATTACK1;
		              	}
		            }				
				}			
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position), 0.1f);
				_animation.CrossFade(moveAnimation.name);
				break;
			// Starts the attack chain. ATTACK1 waits in ATTACK2 for 0.8 s, ATTACK3 then waits in
			// ATTACK4 for 0.3 s, and STOP1 waits in STOP2 for 2 s before returning to MOVE. The
			// whole chain takes about 3.1 s.
			case ACTIONSTATUS.ATTACK1:				
				navMeshAgent.Stop();		
				transform.LookAt (new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));					
				
				var attackObject = Instantiate(attack, attackPosition.transform.position, transform.rotation) as GameObject;									
				attackObject.transform.parent = attackPosition.transform;
				// Places the hitbox along the parent's local Z and aligns it with the parent.
				attackObject.transform.localPosition = new Vector3(0f, 0f, -0.09323914f);
				attackObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
				StartCoroutine(Time1(0.8f));	
				
				actionStatus = ACTIONSTATUS.ATTACK2;				
				_animation.CrossFade(attackAnimation.name);
				break;			
			case ACTIONSTATUS.ATTACK2:
				break;
			case ACTIONSTATUS.ATTACK3:		
				StartCoroutine(Time2(0.3f));	
				actionStatus = ACTIONSTATUS.ATTACK4;
				break;
			case ACTIONSTATUS.ATTACK4:
				break;
			case ACTIONSTATUS.STOP1:				
				if(navMeshAgent.enabled == true){
					navMeshAgent.Stop();
				}
				boxCollider.enabled = true;

				StartCoroutine(Time3(2.0f));	
				
				actionStatus = ACTIONSTATUS.STOP2;	
				break;
			case ACTIONSTATUS.STOP2:
				_animation.CrossFade(moveAnimation.name);
				break;			
		}
		
		// More than 15 units from startPosition with hp above 0 sends the snake home in START.
		// SetDestination is reissued every frame until it is back within range.
		if((transform.position - startPosition).magnitude > 15.0f && hp > 0){			
			hp2 = hp;
			navMeshAgent.enabled = true;				
			characterController.enabled = false;
			
			try{
				navMeshAgent.SetDestination(startPosition);
			}
			catch{
				print("error = " + gameObject.name);			}
			
			actionStatus = ACTIONSTATUS.START;
		}
	}
	
    /// <summary>
    /// Time1 and Time2 set the state without checking it, even if the home check has switched to
    /// START in the meantime.
    /// </summary>
    IEnumerator Time1(float time){
		yield return new WaitForSeconds(time);
		actionStatus = ACTIONSTATUS.ATTACK3;
    }	  
    
    IEnumerator Time2(float time){
		yield return new WaitForSeconds(time);
		actionStatus = ACTIONSTATUS.STOP1;
    }	      
	
	//2秒
    IEnumerator Time3(float time){
		yield return new WaitForSeconds(time);
		// Resumes the chase only if the state is still STOP2, so a state set meanwhile, such as
		// START, is kept.
		if(actionStatus == ACTIONSTATUS.STOP2){			
			actionStatus = ACTIONSTATUS.MOVE;		
		}
    }
	
	//2秒
    IEnumerator Time4(float time){
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
    }	       
}
