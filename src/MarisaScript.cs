/*
 * Drives a boss as a per-frame state machine on actionStatus: Update runs the current state, and
 * each timed step hands off to a coroutine while the state sits at WAIT. When the coroutine's
 * delay ends it moves the boss to the next step. The boss idles until Fight sets START. MOVE then
 * chases the nearest target and, within 5 units, picks a beam, tackle or shot volley, each of
 * which returns to MOVE. Down sets DOWN, which is only processed while the game is not
 * controllable. WakeUp undoes the lying pose that DOWN set.
 */
using UnityEngine;
using System.Collections;

public class MarisaScript : BossBasicScript
{
	/// <summary>
	/// STAND and DOWN2 loop on one animation, and DOWN runs once before moving to DOWN2. The
	/// numbered groups run in order, one attack each, and WAIT parks Update while a coroutine is
	/// timing the next step.
	/// </summary>
	private enum ACTIONSTATUS
	{
		WAIT,STAND,IDLE,START,
		MASUPA1,MASUPA2,MASUPA3,MASUPA4,
		TACKLE2_1,TACKLE2_2,TACKLE2_3,TACKLE2_4,
		DOWN,DOWN2,MOVE,
		STARBULLET,STARBULLET2,STARBULLET3,
	}

	public AnimationClip standAnimation;
	public AnimationClip moveAnimation;
	public AnimationClip masupa1Animation;
	public AnimationClip masupa2Animation;
	public AnimationClip idleAnimation;
	public AnimationClip attackAnimation;
	public AnimationClip tackle2Animation;

	public GameObject masupaEffect1;
	public GameObject masupaEffect2;
	public GameObject marisaTackleEffect;
	public GameObject starBullet;
	public GameObject marisaTackle;
	private GameObject marisaTackleInstance;

	public AudioClip masupaSe;
	public AudioClip masupaPrevSe;
	public AudioClip tackleSe;

	private ACTIONSTATUS actionStatus;
	private GameObject masupaEffect1Instance;
	private GameObject masupaEffect2Instance;
	private GameObject marisaTackleEffectInstance;
	private Transform disTrn;
	private CharacterController characterController;
	private CapsuleCollider capsuleCollider;
	/// <summary>
	/// Target direction in the boss's local space, captured when the beam fires; only the sign of
	/// its x is used, to pick the sweep direction in MASUPA4.
	/// </summary>
	private Vector3 targetLocalDirection = Vector3.zero;
	/// <summary>
	/// Shots fired in the current volley; it is incremented by StarBullet2 and compared against 4
	/// in STARBULLET3.
	/// </summary>
	private int bulletCount;
	private StageStartScript stageStartScript;
	private AudioSource audio;
	private GameObject bossShadow;

	void Start ()
	{
		characterController = transform.GetComponent<CharacterController>();
		capsuleCollider = transform.GetComponent<CapsuleCollider>();
		
		// In this level the boss is a prop, so Start returns before any setup and leaves the stage
		// references and shadow unset.
		if(Application.loadedLevelName == "Room")
		{
			actionStatus = ACTIONSTATUS.STAND;
			return;
		}
		
		GameObject stageStart = GameObject.Find ("StageStart");
		stageStartScript  = stageStart.GetComponent<StageStartScript>();
		audio = stageStart.GetComponent<AudioSource>();
	
		Initialize("Marisa_Model");
		
		navMeshAgent.speed=5;
		
		hp = 100;
		hpMax=hp;
		// Starts the HP display timer one full interval in the past.
		hpDspTimeStart = Time.time -hpDspTimeInterval;
		actionStatus = ACTIONSTATUS.IDLE;
		// Collision and pathing stay off until Fight moves the boss through START into MOVE.
		capsuleCollider.enabled = false;
		characterController.enabled = false;
		navMeshAgent.enabled = false;
		
		bossShadow = transform.Find("BossShadow").gameObject;
		
		if(Application.loadedLevelName == "Floor6Hakugyokurou")
		{
			actionStatus = ACTIONSTATUS.STAND;
		}
	}
	
	//--------------------------------------------
	void Update ()
	{
		// STAND has no case in the switch below, so this is all that happens for it each frame.
		if(actionStatus == ACTIONSTATUS.STAND)
		{
			_animation.Play(standAnimation.name);
		}
		
		// While control is off the boss freezes. Here the agent is switched off so it does not
		// keep walking, and a pending DOWN is resolved.
		if(!GameSystemScript.isControllable)
		{
			navMeshAgent.enabled = false;
			
			switch(actionStatus)
			{
				case ACTIONSTATUS.DOWN:
					// Tear down every attack object so nothing keeps hurting the player after
					// defeat.
					if(masupaEffect1Instance != null)
					{
						Destroy(masupaEffect1Instance);
						masupaEffect1Instance = null;
					}
					if(masupaEffect2Instance != null)
					{
						Destroy(masupaEffect2Instance);
						masupaEffect2Instance = null;
					}
					if(marisaTackleEffectInstance != null)
					{
						Destroy(marisaTackleEffectInstance);
						marisaTackleEffectInstance = null;
					}
					if(marisaTackleInstance != null)
					{
						Destroy(marisaTackleInstance);
						marisaTackleInstance = null;
					}
					Physics.IgnoreCollision( gameObject.collider, player.collider, false );
					Physics.IgnoreLayerCollision(9,12,false);
					bossShadow.SetActive(false);
					
					// Tips the model onto its back; WakeUp reverses this with Rotate(-90,0,0).
					transform.Rotate(90,0,0);
					transform.position = new Vector3(transform.position.x,0.8883573f,transform.position.z);
					// DOWN runs once; from here on only the stand clip is replayed.
					actionStatus = ACTIONSTATUS.DOWN2;
				break;
				
				case ACTIONSTATUS.DOWN2:
					_animation.Play(standAnimation.name);
				break;
			}
			return;
		}
		
		damegeTimeCount+= Time.deltaTime;
		
		switch(actionStatus)
		{
		//-----------------------------------
			case ACTIONSTATUS.WAIT:
			break;
		//-----------------------------------
			case ACTIONSTATUS.IDLE:
				_animation.Play(idleAnimation.name);
			break;
		//-----------------------------------
			case ACTIONSTATUS.START:
				characterController.enabled = true;
				capsuleCollider.enabled = true;
				actionStatus = ACTIONSTATUS.MOVE;
			break;
		//-----------------------------------
			case ACTIONSTATUS.MASUPA1:
				navMeshAgent.enabled = false;
				_animation.Play(masupa1Animation.name);
				// Setting WAIT right after matters: without it the coroutine would be started
				// again on every frame for the next second.
				StartCoroutine(Masupa1(1.0f));
				actionStatus = ACTIONSTATUS.WAIT;
			break;
		//---------------------------
			case ACTIONSTATUS.MASUPA2:
			AudioSource.PlayClipAtPoint(masupaPrevSe, transform.position, SystemScript.volumeSE);
				_animation.Play(masupa1Animation.name);
				//effect
				Vector3 adjustVec  = transform.TransformPoint(-0.15f,1.3f,0.8f);
				
				// Charge-up effect placed at a fixed offset in front of the boss. Masupa2 destroys
				// it 2.5 s later.
				masupaEffect1Instance = Instantiate(masupaEffect1,adjustVec,transform.rotation) as GameObject;
	
				actionStatus = ACTIONSTATUS.WAIT;
				StartCoroutine(Masupa2(2.5f));
			break;
		//---------------------------
			case ACTIONSTATUS.MASUPA3:
				Destroy(masupaEffect1Instance);
	
				adjustVec  = transform.TransformPoint(-0.15f,1.3f,0.8f);
				AudioSource.PlayClipAtPoint(masupaSe, adjustVec, SystemScript.volumeSE);
	
				masupaEffect2Instance = Instantiate(masupaEffect2,adjustVec,transform.rotation) as GameObject;
				// Parented so the beam turns with the boss during the sweep.
				masupaEffect2Instance.transform.parent = transform;
				
				
				GameSystemScript.TargetSelect (ref target,transform,player);
				Vector3 dis = (target.transform.position -  transform.position);
				
				actionStatus = ACTIONSTATUS.MASUPA4;
				
				targetLocalDirection = transform.InverseTransformDirection(dis);
				
				// The boss stays in MASUPA4 for these 5 seconds, turning 45 degrees per second, so
				// the beam sweeps up to 225 degrees before Masupa3 returns to MOVE.
				StartCoroutine(Masupa3(5));
			break;
		//---------------------------
			case ACTIONSTATUS.MASUPA4:
				// Turns toward the side the target was on when firing; x >= 0 (right or dead
				// ahead) turns positively about the up axis.
				if(targetLocalDirection.x >= 0)
				{
					transform.Rotate(Vector3.up * 45 * Time.deltaTime);
				}
				else
				{
					transform.Rotate(Vector3.up * -45 * Time.deltaTime);
				}
				_animation.Play(masupa2Animation.name);
			break;
		//-----------------------------------
			case ACTIONSTATUS.TACKLE2_1:
				navMeshAgent.enabled = false;
				actionStatus = ACTIONSTATUS.TACKLE2_2;
			break;
		//----------------------------
			case ACTIONSTATUS.TACKLE2_2:
				GameSystemScript.TargetSelect (ref target,transform,player);
				// Moves halfway toward facing the target each frame, so the aim closes in over a
				// few frames instead of snapping.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position-transform.position), 0.5f); 
				
				RaycastHit hit;
				// The tackle starts only when the first thing straight ahead is the player or a
				// doll. A wall in between makes the boss keep turning and retrying every frame.
				if(Physics.Raycast(transform.position,transform.forward, out hit))
				{
					if(hit.collider.tag == "Player" || hit.collider.tag == "Doll")
					{
				
						_animation.Play(tackle2Animation.name);
					
						// The boss passes through the player and through the two layers for the
						// length of the tackle. Tackle2_3, or the DOWN handling, turns both back on.
						Physics.IgnoreCollision( gameObject.collider, player.collider, true );
						Physics.IgnoreLayerCollision(9,12,true);
			
						// The null check keeps a second tackle object from being created if one
						// already exists.
						if(marisaTackleInstance == null)
						{
							marisaTackleInstance = Instantiate(marisaTackle,transform.position,transform.rotation) as GameObject;
						}
						marisaTackleInstance.transform.parent = transform;
						
						
						if(capsuleCollider.enabled)
						{
							capsuleCollider.enabled = false;
						}
						
					
						actionStatus = ACTIONSTATUS.WAIT;
						// 0.5 s wind-up before the dash starts in TACKLE2_3.
						StartCoroutine(Tackle2_2(0.5f));
					}
				}
			break;
		//---------------------------
			case ACTIONSTATUS.TACKLE2_3:
				AudioSource.PlayClipAtPoint(tackleSe, transform.position, SystemScript.volumeSE);
				// The dash lasts 3 s. Tackle2_3 then ends it and restores collisions.
				StartCoroutine(Tackle2_3(3.0f));
				Vector3 adjustVec2  = transform.TransformPoint(0,1.0f,0);
				marisaTackleEffectInstance = Instantiate(marisaTackleEffect,adjustVec2,transform.rotation) as GameObject;
				marisaTackleEffectInstance.transform.parent = transform;
		
				actionStatus = ACTIONSTATUS.TACKLE2_4;
			break;
		//---------------------------
			case ACTIONSTATUS.TACKLE2_4:
				// 5 units per second for the 3 s timer, a dash of about 15 units in a straight
				// line along the facing at launch.
				characterController.Move(transform.forward * 5.0f * Time.deltaTime);
			break;
			
		//-----------------------------------
			case ACTIONSTATUS.MOVE:
				
				// Re-enables what the attacks switched off, so every attack can simply return to
				// MOVE.
				if(!capsuleCollider.enabled)
				{
					capsuleCollider.enabled = true;
				}
				
				if(!navMeshAgent.enabled)
				{
					navMeshAgent.enabled = true;
				}
			
				_animation.Play(moveAnimation.name);
				float targetDistance = GameSystemScript.TargetSelect (ref target,transform,player);
				
				navMeshAgent.SetDestination(target.transform.position);
				// Within 5 units the agent stops and one attack is chosen with equal odds;
				// Random.Range with ints excludes 3, giving 0, 1 or 2.
				if(targetDistance < 5.0f)
				{
					int ram = Random.Range(0,3);
					navMeshAgent.enabled = false;
					
				
					switch(ram)
					{
						case 0:
							//あますぱープレパレーション
							actionStatus = ACTIONSTATUS.MASUPA1;
							break;
						case 1:
							//マリサタックル
							actionStatus = ACTIONSTATUS.TACKLE2_1;
							break;
						case 2:
							//スターボウ
							actionStatus = ACTIONSTATUS.STARBULLET;
							break;
					}
					
				}
			break;

			case ACTIONSTATUS.STARBULLET:
				bulletCount = 0;
				actionStatus = ACTIONSTATUS.STARBULLET2;
			break;

			case ACTIONSTATUS.STARBULLET2:
				GameSystemScript.TargetSelect (ref target,transform,player);
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position-transform.position), 0.5f); 
				LayerMask layerMask = (1 << LayerMask.NameToLayer("Player")) | (1 << LayerMask.NameToLayer("Doll"));
				// The mask limits the ray to player and doll layers, so objects on other layers
				// are not tested and do not block the shot.
				RaycastHit[] hits = Physics.RaycastAll(transform.position,transform.forward,float.PositiveInfinity,layerMask);
				if(hits.Length > 0)
				{
					AudioSource.PlayClipAtPoint(GameSystemScript.seShot, transform.position,SystemScript.volumeSE);
					
					Vector3 adjustVec3  = transform.TransformPoint(0.0f,1.3f,1.0f);
					Instantiate(starBullet,adjustVec3,transform.rotation);
					actionStatus = ACTIONSTATUS.WAIT;
					// 1.5 s between shots. StarBullet2 then counts the shot and goes to
					// STARBULLET3.
					StartCoroutine(StarBullet2(1.5f));
				}
			break;
			
			case ACTIONSTATUS.STARBULLET3:
				// With the count starting at 0 and rising after each shot, the fourth shot brings
				// it to 4 and the volley ends.
				if(bulletCount >= 4)
				{
					actionStatus = ACTIONSTATUS.MOVE;
				}
				else
				{
					actionStatus = ACTIONSTATUS.STARBULLET2;
				}
			break;
			
		}
	}
	
	IEnumerator Masupa1(float time)
	{
		yield return new WaitForSeconds(time);
		
		// Every coroutine repeats this guard so a timer finishing after defeat cannot pull the
		// boss back into an attack.
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{	
			actionStatus = ACTIONSTATUS.MASUPA2;
		}
	}
	
	IEnumerator Masupa2(float time)
	{
		yield return new WaitForSeconds(time);
		// The charge effect is always removed, even if the boss was downed in the meantime.
		Destroy(masupaEffect1Instance);
		masupaEffect1Instance = null;
		
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			actionStatus = ACTIONSTATUS.MASUPA3;
		}

	}

	IEnumerator Masupa3(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(masupaEffect2Instance);
		masupaEffect2Instance = null;
		
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			actionStatus = ACTIONSTATUS.MOVE;
		}
	}
	
	IEnumerator Tackle2_2(float time)
	{
		yield return new WaitForSeconds(time);
			
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			actionStatus = ACTIONSTATUS.TACKLE2_3;
		}
	}
	
	IEnumerator Tackle2_3(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			// Cleanup and collision restore happen here unless the boss was downed; then the DOWN
			// handling in Update has already destroyed the tackle objects and restored collisions.
			_animation.Stop();
			
			Destroy(marisaTackleEffectInstance);
			marisaTackleEffectInstance = null;
			
			
			Destroy(marisaTackleInstance);
			marisaTackleInstance = null;
			Physics.IgnoreCollision( gameObject.collider, player.collider, false );
			Physics.IgnoreLayerCollision(9,12,false);
			
			actionStatus = ACTIONSTATUS.MOVE;
		}
	}
	
	IEnumerator StarBullet2(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			bulletCount++;
			actionStatus = ACTIONSTATUS.STARBULLET3;
		}
	}
	
	//----------
	public void Fight()
	{
		// Ignored once the boss is down, so a defeated boss cannot be restarted.
		if(actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.DOWN2)
		{
			capsuleCollider.enabled = true;
			
			actionStatus = ACTIONSTATUS.START;
		}
	}
	//--------------
	public void Down()
	{
		// The boss stops taking hits at once. The pose change waits until Update sees DOWN while
		// control is off.
		capsuleCollider.enabled = false;
		GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI,audio);
		actionStatus = ACTIONSTATUS.DOWN;
	}
	
	//--------------
	public void WakeUp()
	{
		// Reverses the DOWN pose and shows the shadow again; actionStatus is left as it is.
		transform.Rotate(-90,0,0);
		transform.position = new Vector3(transform.position.x,0.5998123f,transform.position.z);
		bossShadow.SetActive(true);
	}
}
