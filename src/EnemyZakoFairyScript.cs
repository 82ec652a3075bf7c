/*
 * Fairy enemy AI on top of EnemyBasicClass, with five variants selected by GameObject name, with
 * or without "(Clone)". Start sets each variant's model, attack range, interval, hp, agent speed
 * and shared sound. Update wanders until the fairy is noticed or hit, then chases. Within range
 * and with line of sight it switches to SHOT, turns toward the target and attacks once per
 * interval. The LongSword variant adds a spin phase: Time1 moves it to LONGSWORD after 1.7 s, and
 * Time2 returns it to SHOT after 1 s more of spinning.
 */
using UnityEngine;
using System.Collections;

public class EnemyZakoFairyScript : EnemyBasicClass {
	
	public AnimationClip idleAnimation;
	public AnimationClip moveAnimation;
	public AnimationClip shotAnimation;
	
	public GameObject enemyBulletPrefab;
	
	enum ACTIONSTATUS {
		SEARCH,
		SEARCH2,
		START,
		START2,
		MOVE,
		SHOT,
		LONGSWORD,
		LONGSWORD2,
	}
	private ACTIONSTATUS actionStatus;
	
	private float jumpTimeStart;
	
	private float bulletStartTime;
	private float bulletDistance;
	private float bulletSpeed;
	private GameObject rightHand;
	private GameObject enemyBullet2;
	
	private float shotDistance;
	private float interval;
	
	void Awake() {
		Initialize0();
	}
	
	// Use this for initialization
	void Start () {
		// A name matching no case leaves model, rightHand, shotDistance and interval unset here.
		switch (gameObject.name) {
		case "EnemyZakoFairyNormal(Clone)":
		case "EnemyZakoFairyNormal":
			model = gameObject.transform.Find ("ZakoFairyNormal_Model").gameObject;
			shotDistance = 6.0f;
			interval = 2.5f;
			hp = 20;
			break;
		case "EnemyZakoFairyBow(Clone)":
		case "EnemyZakoFairyBow":
			model = gameObject.transform.Find("ZakoFairyBow_Model").gameObject;
			// rightHand is the parent for the spawned bow projectile. For Soken the path ends at
			// zKubi, not an arm.
			rightHand = model.transform.Find ("zCenter/zKosi/zArm_R_").gameObject;
			shotDistance = 7.0f;
			interval = 3.0f;
			hp = 18;
			
			if(GameSystemScript.seBow == null) {
				string seName = "Se/65734__erdie__bow02";
				GameSystemScript.seBow = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
			}
			break;
		case "EnemyZakoFairySword(Clone)":
		case "EnemyZakoFairySword":
            model = gameObject.transform.Find("ZakoFairySword_Model").gameObject;
			rightHand = model.transform.Find ("zCenter/zKosi/zArm_R_/zSword").gameObject;
			shotDistance = 1.0f;
			interval = 2.5f;
			hp = 27;
			
			if(GameSystemScript.seSword == null) {
				string seName = "Se/77611__joelaudio__sfx-attack-sword-001";
				GameSystemScript.seSword = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
			}
			break;
		case "EnemyZakoFairyLongSword(Clone)":
		case "EnemyZakoFairyLongSword":
			model = gameObject.transform.Find("ZakoFairyLongSword_Model").gameObject;
			rightHand = model.transform.Find ("zCenter/zKosi/zArm_R_/zSword").gameObject;
			shotDistance = 3.0f;
			interval = 4.0f;
			hp = 30;
			
			if(GameSystemScript.seTaiken1 == null) {
				string seName = "Se/107589__qat__unsheath-sword";
				GameSystemScript.seTaiken1 = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
			}
			if(GameSystemScript.seTaiken2 == null) {
				string seName = "Se/161271__thecluegeek__skyrim-stinger";
				GameSystemScript.seTaiken2 = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
			}
			break;
		case "EnemyZakoFairySoken(Clone)":
		case "EnemyZakoFairySoken":
			model = gameObject.transform.Find("ZakoFairySoken_Model").gameObject;
			rightHand = model.transform.Find ("zCenter/zKosi/zKubi").gameObject;
			shotDistance = 1.0f;
			interval = 4.0f;
			hp = 20;
			
			if(GameSystemScript.seSoken == null) {
				string seName = "Se/30248__streety__sword7";
				GameSystemScript.seSoken = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
			}
			break;
		}
		
		Initialize();
		
		// The per-variant agent speed is applied in a second switch, after Initialize().
		switch (gameObject.name) {
		case "EnemyZakoFairyNormal(Clone)":
		case "EnemyZakoFairyNormal":
			navMeshAgent.speed = 0.7f;
			break;
		case "EnemyZakoFairyBow(Clone)":
		case "EnemyZakoFairyBow":
			navMeshAgent.speed = 0.5f;
			break;
		case "EnemyZakoFairySword(Clone)":
		case "EnemyZakoFairySword":
			navMeshAgent.speed = 3.0f;
			break;
		case "EnemyZakoFairyLongSword(Clone)":
		case "EnemyZakoFairyLongSword":
			navMeshAgent.speed = 2.0f;
			break;
		case "EnemyZakoFairySoken(Clone)":
		case "EnemyZakoFairySoken":
			navMeshAgent.speed = 5.0f;
			break;
		}
		
		// Only the Normal variant passes these to its bullet.
		bulletDistance = 6.0f;
		bulletSpeed = 5.0f;
		
		//初期状態
		actionStatus = ACTIONSTATUS.SEARCH;
		// No shot can fire until interval seconds after Start.
		bulletStartTime = Time.time;
		searchSpeed = 15.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Update2()) {
			return;
		}		
		if (!GameSystemScript.isControllable) {
			navMeshAgent.enabled = false;
			return;
		}
		damegeTimeCount += Time.deltaTime;
		
		switch (actionStatus)
		{
		case ACTIONSTATUS.SEARCH:
			navMeshAgent.enabled = false;
			characterController.enabled = true;
			float yNum = Random.Range(-45.0f, 45.0f);
			
			searchTimeMax = Random.Range(0.0f ,2.0f);
			// The integer range gives 0–4. A value of 0 (one chance in five) stands idle for this
			// wander period.
			searchStop = Random.Range(0 ,5);
			
			qua = transform.rotation*Quaternion.AngleAxis(yNum, Vector3.up);
			actionStatus = ACTIONSTATUS.SEARCH2;
			break;
		case ACTIONSTATUS.SEARCH2:
			if (searchStop != 0) {
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				transform.rotation = Quaternion.Slerp(transform.rotation, qua, 0.1f);   //回転クォータニオン
				
				characterController.SimpleMove(forward * Time.deltaTime * searchSpeed);
				_animation.CrossFade(moveAnimation.name);
			} else {
				_animation.CrossFade(idleAnimation.name);
			}
			
			if (searchTime + searchTimeMax < Time.time) {
				actionStatus = ACTIONSTATUS.SEARCH;
				searchTime = Time.time;
			}
			
			if (searchRangeScript.SearchFlg || hp2 != hp) {
				enemyEffect2 = (GameObject)Instantiate(GameSystemScript.enemyEffect,transform.position, Quaternion.identity);
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			int lay = 1 << 13;
			RaycastHit hit;
			// A layer-13 hit within 1 unit ahead resyncs hp2 and turns the heading around. For a
			// level heading, +180° on x and z equals a 180° turn about the vertical axis.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 1, lay)) {
				if (enemyEffect2 != null) {
					enemyEffect2.transform.position = transform.position;
				}
				
				hp2 = hp;
				qua = Quaternion.Euler(qua.eulerAngles.x + 180f, qua.eulerAngles.y, qua.eulerAngles.z + 180f);
			}
			break;
		case ACTIONSTATUS.START:
			if ((transform.position - startPosition).magnitude < 2.0f) {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			
			if (hp2 != hp) {
				// Returning home and being hit also spawns the effect and resumes the chase.
				enemyEffect2 = (GameObject)Instantiate(GameSystemScript.enemyEffect,transform.position, Quaternion.identity);
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			_animation.CrossFade(moveAnimation.name);
			break;
		case ACTIONSTATUS.START2:
			if ((transform.position - startPosition).magnitude < 2.0f) {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			
			if (searchRangeScript.SearchFlg || hp2 != hp) {
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			_animation.CrossFade(moveAnimation.name);
			break;
		case ACTIONSTATUS.MOVE:
			float Distance = GameSystemScript.TargetSelect(ref target, transform, player);
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(target.transform.position);
			
			// Each variant uses its own range. For example, Bow attacks from 7 units, while Sword
			// and Soken must be within 1. A returned value of exactly 0 never counts.
			if (Distance <= shotDistance && Distance != 0.0f) {
				int lay2 = (1 << 8) | (1 << 9)
					| (1 << 13);
				Vector3 ho = target.transform.position - transform.position;
				RaycastHit hit2;
				// The first collider on layers 8, 9 or 13 toward the target must be tagged Player
				// or Doll. Anything else in between blocks the attack.
				Physics.Raycast (transform.position, ho, out hit2, 100.0f,lay2);
				if (hit2.collider != null) {
					if (hit2.collider.tag == "Player" || hit2.collider.tag == "Doll") {
						navMeshAgent.Stop();
						actionStatus = ACTIONSTATUS.SHOT;
					}
				}
			}
			
			_animation.CrossFade(moveAnimation.name);
			break;
		case ACTIONSTATUS.SHOT:
			Distance = GameSystemScript.TargetSelect(ref target, transform, player);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(target.transform.position.x ,transform.position.y ,target.transform.position.z) - transform.position), 0.05f);
			
			// Leaves SHOT only once the shot animation has ended and the target is beyond range.
			if (!_animation.IsPlaying (shotAnimation.name) &&
			    Distance > shotDistance &&
			    Distance != 0.0f) {
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			// Fires on the first frame after bulletStartTime + interval. For example, with a last
			// shot at 10 and interval 2.5, the next shot is just after 12.5. The agent stays off
			// until MOVE re-enables it.
			if (bulletStartTime + interval < Time.time) {
				navMeshAgent.enabled = false;
				
				switch (gameObject.name) {
				case "EnemyZakoFairyNormal(Clone)":
				case "EnemyZakoFairyNormal":
					AudioSource.PlayClipAtPoint(GameSystemScript.seShot, transform.position, SystemScript.volumeSE);
					// The bullet starts 0.5 above the fairy with distance 6, speed 5 and ComNo 1.
					// StartFlg is set last, after the other values.
					enemyBullet2 = (GameObject)Instantiate(enemyBulletPrefab, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.rotation);
					EnemyBulletScript bulletScript = enemyBullet2.GetComponent<EnemyBulletScript>();
					bulletScript.BulletDistance = bulletDistance;
					bulletScript.BulletSpeed = bulletSpeed;
					bulletScript.ComNo = 1;
					bulletScript.StartFlg = true;

					_animation.CrossFade(shotAnimation.name);
					break;
				case "EnemyZakoFairyBow(Clone)":
				case "EnemyZakoFairyBow":
					enemyBullet2 = (GameObject)Instantiate(enemyBulletPrefab, rightHand.transform.position, transform.rotation);
					// Parenting to the hand bone makes the spawned object follow the animation.
					// The local offset and rotation place it in the hand.
					enemyBullet2.transform.parent = rightHand.transform;
					enemyBullet2.transform.localPosition = new Vector3(0.175233f ,-0.02967951f ,0.1101920f);
					enemyBullet2.transform.localRotation = Quaternion.Euler(0 ,340 ,0);
					
					_animation.CrossFade(shotAnimation.name);
					break;
				case "EnemyZakoFairySword(Clone)":
				case "EnemyZakoFairySword":
					enemyBullet2 = (GameObject)Instantiate(enemyBulletPrefab, rightHand.transform.position, transform.rotation);
					enemyBullet2.transform.parent = rightHand.transform;
					enemyBullet2.transform.localPosition = new Vector3(-0.001780070f ,0.2471654f ,-0.004485071f);
					enemyBullet2.transform.localRotation = Quaternion.Euler(0 ,0 ,0);
					
					_animation.CrossFade(shotAnimation.name);
					break;
				case "EnemyZakoFairyLongSword(Clone)":
				case "EnemyZakoFairyLongSword":
					enemyBullet2 = (GameObject)Instantiate(enemyBulletPrefab, rightHand.transform.position, transform.rotation);
					enemyBullet2.transform.parent = rightHand.transform;
					enemyBullet2.transform.localPosition = new Vector3(-0.001779672f ,0.7794697f ,-0.004485290f);
					enemyBullet2.transform.localRotation = Quaternion.Euler(0 ,0 ,0);

					_animation.CrossFade(shotAnimation.name);
					// LongSword timeline: swing at 0, stop and spin at 1.7 s, back to SHOT at 2.7
					// s, where Time2 resets bulletStartTime. The next swing therefore comes just
					// after 6.7 s.
					StartCoroutine(Time1(1.7f));
					break;
				case "EnemyZakoFairySoken(Clone)":
				case "EnemyZakoFairySoken":
					enemyBullet2 = (GameObject)Instantiate(enemyBulletPrefab, rightHand.transform.position, transform.rotation);
					enemyBullet2.transform.parent = rightHand.transform;
					enemyBullet2.transform.localPosition = new Vector3(-0.001781899f ,-0.07944088f ,0.1324945f);
					enemyBullet2.transform.localRotation = Quaternion.Euler(0 ,0 ,0);
					
					_animation.CrossFade(shotAnimation.name);
					break;
				}
				
				bulletStartTime = Time.time;
			}
			break;
		case ACTIONSTATUS.LONGSWORD:
			// Switching to LONGSWORD2 at once ensures Time2 is started only once.
			StartCoroutine(Time2(1.0f));
			actionStatus = ACTIONSTATUS.LONGSWORD2;
			break;
		case ACTIONSTATUS.LONGSWORD2:
			// Turns -360° per second, roughly one full turn in the 1 s before Time2 ends the spin.
			transform.Rotate(0.0f, -360.0f * Time.deltaTime, 0.0f);
			break;
		}
		
		//巣
		if ((transform.position - startPosition).magnitude > 15.0f) {
			if (enemyEffect2 != null) {
				Destroy(enemyEffect2);
			}
			hp2 = hp;
			navMeshAgent.enabled = true;
			characterController.enabled = false;
			navMeshAgent.SetDestination(startPosition);
			actionStatus = ACTIONSTATUS.START;
		}
		
		//エフェクト
		if (enemyEffect2 != null) {
			enemyEffect2.transform.position = transform.position;
		}
	}	
	
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		// Stops the swing animation and sets LONGSWORD whatever the state is by then.
		_animation.Stop (shotAnimation.name);
		actionStatus = ACTIONSTATUS.LONGSWORD;
	}
	
	private IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		// Resetting bulletStartTime makes the next swing wait a full interval after the spin.
		actionStatus = ACTIONSTATUS.SHOT;
		bulletStartTime = Time.time;
		_animation.CrossFade(idleAnimation.name);
	}
	
}
