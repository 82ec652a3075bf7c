/*
 * Tortoise enemy AI on top of EnemyBasicClass, run as a per-frame state machine. It wanders with
 * the CharacterController until the search range fires or it takes damage. It then chases with the
 * NavMeshAgent, runs when closer than 6 units, and attacks when closer than 3 with a clear line of
 * sight. An attack clones attackObj under the zKijun bone. The Time1 and Time2 coroutines then
 * move it to ATTACK3 after 0.5 s and back to MOVE 5 s later.
 */
using UnityEngine;
using System.Collections;

public class EnemyTortoiseScript : EnemyBasicClass {

	public AnimationClip walkAnimation;
	public AnimationClip attackAnimation;
	public AnimationClip runAnimation;
	public AnimationClip yarareAnimation;
	public GameObject attackObj;
	
	enum ACTIONSTATUS {
		SEARCH,
		SEARCH2,
		START,
		START2,
		MOVE,
		RUN,
		ATTACK1,
		ATTACK2,
		ATTACK3,
		IDLE0,
	}
	private ACTIONSTATUS actionStatus;
	private GameObject attackPosition;
	
	void Awake() {
		Initialize0();
	}
	
	// Use this for initialization
	void Start () {
		model = gameObject.transform.Find ("Tortoise").gameObject;
		hp = 25;
		Initialize();
		
		attackPosition = model.transform.Find ("zKijun").gameObject;
		// Kept inactive between attacks. RUN activates it just before ATTACK1 clones it, so the
		// clone starts active, and Time1 deactivates it again.
		attackObj.active = false;
		actionStatus = ACTIONSTATUS.SEARCH;
		searchSpeed = 8.0f;
		
		//sound
		if(GameSystemScript.seTortoiseAttack == null) {
			string seName = "Se/163455__lemudcrab__shotgun-shot";
			GameSystemScript.seTortoiseAttack = Resources.Load (seName, typeof(AudioClip)) as AudioClip;
		}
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
			searchStop = Random.Range(0 ,5);
			
			qua = transform.rotation*Quaternion.AngleAxis(yNum, Vector3.up);
			actionStatus = ACTIONSTATUS.SEARCH2;
			break;
		case ACTIONSTATUS.SEARCH2:
			if (searchStop != 0) {
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				transform.rotation = Quaternion.Slerp(transform.rotation, qua, 0.1f);   //回転クォータニオン
				
				characterController.SimpleMove(forward * Time.deltaTime * searchSpeed);
				_animation.CrossFade(walkAnimation.name);
			}
			
			// Re-rolls once the time since searchTime exceeds searchTimeMax. For example,
			// searchTime 10 and searchTimeMax 1.5 return to SEARCH on the first frame after 11.5.
			if (searchTime + searchTimeMax < Time.time) {
				actionStatus = ACTIONSTATUS.SEARCH;
				searchTime = Time.time;
			}
			
			// hp differing from hp2 means damage taken since hp2 was last synced. Either that or
			// the search range switches from the CharacterController to the NavMeshAgent.
			if (searchRangeScript.SearchFlg || hp2 != hp) {
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			
			int lay2 = 1 << 13;
			RaycastHit hit;
			// Something on layer 13 lies within 1 unit ahead, so hp2 is resynced and the heading
			// flipped. For a level heading, adding 180° to both x and z equals turning 180° about
			// the vertical axis.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 1, lay2)) {
				hp2 = hp;
				qua = Quaternion.Euler(qua.eulerAngles.x + 180f, qua.eulerAngles.y, qua.eulerAngles.z + 180f);
            }
			
			_animation.CrossFade(walkAnimation.name);
			break;
		case ACTIONSTATUS.START:
			if ((transform.position - startPosition).magnitude < 2.0f) {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			
			if (hp2 != hp) {
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			
			_animation.CrossFade(walkAnimation.name);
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
			
			_animation.CrossFade(walkAnimation.name);
			break;
		case ACTIONSTATUS.MOVE:
			navMeshAgent.speed = 0.5f;
			float sa = GameSystemScript.TargetSelect(ref target, transform, player);
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(target.transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(
			                                      new Vector3(target.transform.position.x ,transform.position.y ,target.transform.position.z) - transform.position), 0.03f);
			
			// A returned value of exactly 0 never starts the run.
			if (sa < 6.0f && sa != 0.0f) {
				actionStatus = ACTIONSTATUS.RUN;
			}
		
			_animation.CrossFade(walkAnimation.name);
			break;
		case ACTIONSTATUS.RUN:
			navMeshAgent.speed = 2.0f;
			
			sa = GameSystemScript.TargetSelect(ref target, transform, player);
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(target.transform.position);
			
			// Attacks only if the first collider hit on layers 8, 9 or 13 along the line to the
			// target is tagged Player or Doll.
			if (sa < 3.0f && sa != 0.0f) {
				int lay = (1 << 8) | (1 << 9) | (1 << 13);
				Vector3 ho = target.transform.position - transform.position;
				RaycastHit hit2;
				Physics.Raycast (transform.position, ho, out hit2, 100.0f,lay);
				if (hit2.collider != null) {
					if (hit2.collider.tag == "Player" || hit2.collider.tag == "Doll") {
						actionStatus = ACTIONSTATUS.ATTACK1;
						attackObj.active = true;
					}
				}
			}
			
			_animation.CrossFade(runAnimation.name);
			break;
		case ACTIONSTATUS.ATTACK1:
			navMeshAgent.Stop();
			// Switching to ATTACK2 at once means the spawn, animation and sound run on one frame
			// only. ATTACK2 then idles until Time1 fires.
			actionStatus = ACTIONSTATUS.ATTACK2;
			
			GameObject co2 = (GameObject)Instantiate(attackObj, attackPosition.transform.position, transform.rotation);
			co2.transform.parent = attackPosition.transform;
			co2.transform.localPosition = new Vector3(-0.001779191f ,-1.039912f ,-0.004485434f);
			co2.transform.localRotation = Quaternion.Euler(0 ,0 ,0);
	
			_animation.Play (attackAnimation.name);
			AudioSource.PlayClipAtPoint(GameSystemScript.seTortoiseAttack, transform.position, SystemScript.volumeSE);
			
			StartCoroutine(Time1(0.5f));
			break;
		case ACTIONSTATUS.ATTACK2:
			break;
		case ACTIONSTATUS.ATTACK3:
			// Moving to IDLE0 at once ensures Time2 is started only once.
			StartCoroutine(Time2(5.0f));
			actionStatus = ACTIONSTATUS.IDLE0;
			break;
		case ACTIONSTATUS.IDLE0:
			break;
		}
		
		//巣
		if ((transform.position - startPosition).magnitude > 15.0f) {
			hp2 = hp;
			navMeshAgent.enabled = true;
			characterController.enabled = false;
			navMeshAgent.SetDestination(startPosition);
			actionStatus = ACTIONSTATUS.START;
		}
	}
	
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		// Sets the state whatever it is by then, even if the home check has changed it.
		actionStatus = ACTIONSTATUS.ATTACK3;
		attackObj.active = false;
	}
	
	private IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		actionStatus = ACTIONSTATUS.MOVE;
	}
	
}
