/*
 * Runs a crow enemy as a state machine that wanders, chases a target, snatches dolls and carries
 * them to the house. SEARCH and SEARCH2 wander with the CharacterController while the NavMeshAgent
 * is off. Finding a target hands movement to the agent for MOVE and TAKE. The CrowTake child's
 * trigger does the grabbing, and its TakeCount moves the crow from TAKE to HOUSE. TakeCount is
 * reset at the house before the crow returns through STARTPOSITION and START.
 */
using UnityEngine;

public class EnemyCrowScript : EnemyBasicClass {

	//状態
	private	enum	ACTIONSTATUS	{SEARCH, SEARCH2, START, MOVE, TAKE, HOUSE, STARTPOSITION};
	private	ACTIONSTATUS	actionStatus;
	
	public		AnimationClip	idleAnimation;
	public		AnimationClip	takeAnimation;
	public		AnimationClip	flyAnimation;
	
	private	float		jumpTimeStart;
	
	private	GameObject	crowTake;
	
	private	GameObject	houseArea;
	
	private	EnemyCrowTakeScript	enemyCrowTakeScript;
	
	private	float		crowStartTime;
	private	float		habatakiStartTime;
	// Use this for initialization
	void Awake () {
		// Initialize0 runs in Awake so a crow already recorded as destroyed is deactivated before
		// Start. The shared clips are loaded only once.
		Initialize0();
		if (GameSystemScript.seCrow == null) {
			string	str = "Se/124925__inchadney__crow";
			GameSystemScript.seCrow = Resources.Load(str, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seHabataki == null) {
			string	str = "Se/140210__autistic-lucario__flapping-sound";
			GameSystemScript.seHabataki = Resources.Load(str, typeof(AudioClip)) as AudioClip;
		}
	}
	
	void Start () {
		// model and hp must be set before Initialize, which reads the Animation from model and
		// copies hp into hpMax.
		model = gameObject.transform.Find("Crow").gameObject;

		hp = 1;
		Initialize();
		
		crowTake = gameObject.transform.Find("CrowTake").gameObject;
		enemyCrowTakeScript = crowTake.GetComponent<EnemyCrowTakeScript>();
		
		GameObject go = GameObject.FindWithTag("House").gameObject;
		houseArea = go.transform.Find("HouseArea").gameObject;

		crowStartTime = Time.time;
		// Backdated by 2 s, so the flapping sound is due almost at once.
		habatakiStartTime = Time.time - 2;
		
		searchSpeed = 25.0f;
		actionStatus = ACTIONSTATUS.SEARCH;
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

		// Caws every 10 seconds at a tenth of the SE volume.
		if (crowStartTime + 10 < Time.time) {
			AudioSource.PlayClipAtPoint(GameSystemScript.seCrow, transform.position, SystemScript.volumeSE * 0.1f);
			crowStartTime = Time.time;
		}
		
		switch(actionStatus) {
		case ACTIONSTATUS.SEARCH:
			//移動開始
			navMeshAgent.enabled = false;
			characterController.enabled = true;
			// Each leg turns up to 45 degrees either way and lasts 0 to 2 seconds. The crow stands
			// still when searchStop is 0, which Random.Range(0, 5) gives one time in five.
			float	angle = Random.Range(-45.0f, 45.0f);
			searchTimeMax = Random.Range(0.0f, 2.0f);
			searchStop = Random.Range(0, 5);
			qua = transform.rotation * Quaternion.AngleAxis(angle, Vector3.up);
			actionStatus = ACTIONSTATUS.SEARCH2;
			break;
		case ACTIONSTATUS.SEARCH2:
			if (searchStop != 0) {
				Vector3	direction = transform.TransformDirection(Vector3.forward);
				// Moves along the current facing while easing 10% per frame toward qua, so the
				// path curves.
				transform.rotation = Quaternion.Slerp(transform.rotation, qua, 0.1f);
				characterController.SimpleMove(direction * Time.deltaTime * searchSpeed);
				//飛ぶアニメーションへ
				_animation.CrossFade(flyAnimation.name);
			} else {
				//立ち止まりアニメーションへ
				_animation.CrossFade(idleAnimation.name);
			}
			if (searchTime + searchTimeMax < Time.time) {
				actionStatus = ACTIONSTATUS.SEARCH;
				searchTime = Time.time;
			}
			// Backdating habatakiStartTime by 3 s makes MOVE play the flap on its first frame.
			if (searchRangeScript.SearchFlg) {
				float	searchTargetDist = GameSystemScript.TargetSelect(ref target, transform);
				if (target != null) {
					habatakiStartTime = Time.time - 3;
					navMeshAgent.enabled = true;
					characterController.enabled = false;
					actionStatus = ACTIONSTATUS.MOVE;
				}
			}
			//Raycastに当たっていなく空中に行った時も移動を止める処理
			int	layerMask = 1 << 13;
			RaycastHit	hit;
			// For a level heading (x and z zero), Euler(180, y, 180) equals Euler(0, y + 180, 0),
			// so a hit within 1 unit makes the crow turn back.
			Physics.Raycast(transform.position, transform.forward, out hit, 1.0f, layerMask);
			if (hit.collider != null) {
				qua = Quaternion.Euler(qua.eulerAngles.x + 180.0f, qua.eulerAngles.y, qua.eulerAngles.z + 180.0f);
			}
			break;
		case ACTIONSTATUS.START:
			if ((transform.position - startPosition).magnitude < 2) {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			//飛ぶアニメーションへ
			_animation.CrossFade(flyAnimation.name);
			break;
		case ACTIONSTATUS.MOVE:
			navMeshAgent.speed = 3.0f;
			if (habatakiStartTime + 2 < Time.time) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seHabataki, transform.position, SystemScript.volumeSE);
				habatakiStartTime = Time.time;
			}
			// TargetSelect fills target and returns its distance. -1 sends the crow back to
			// SEARCH, and a null target also clears the search flag.
			float	targetDist = GameSystemScript.TargetSelect(ref target, transform);
			if (target == null) {
				searchRangeScript.SearchFlg = false;
				actionStatus = ACTIONSTATUS.SEARCH;
				return;
			}
			if (targetDist != -1) {
				navMeshAgent.enabled = true;
				navMeshAgent.SetDestination(target.transform.position);
			} else {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			// Within 3 units, the first collider the ray hits on layers 13, 9 or 8 must be a Doll
			// to start grabbing; anything else keeps the crow chasing.
			if (targetDist < 3.0f && targetDist != 0.0f) {
				int	dollLayerMask = (1 << 13) | (1 << 9) | (1 << 8);
				Vector3	targetDirection = target.transform.position - transform.position;
				RaycastHit	dollHit;
				Physics.Raycast(transform.position, targetDirection, out dollHit, 100.0f, dollLayerMask);
				if (dollHit.collider != null) {
					if (dollHit.collider.tag == "Doll") {
						actionStatus = ACTIONSTATUS.TAKE;
					}
				}
			}

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position), 0.1f);
			//飛ぶアニメーションへ
			_animation.CrossFade(flyAnimation.name);
			break;
		case ACTIONSTATUS.TAKE:
			navMeshAgent.speed = 3.0f;
			targetDist = GameSystemScript.TargetSelect(ref target, transform);
			if (targetDist != -1) {
				navMeshAgent.enabled = true;
				navMeshAgent.SetDestination(target.transform.position);
			} else {
				actionStatus = ACTIONSTATUS.SEARCH;
			}
			// HOUSE starts only within 1.5 units and once the CrowTake trigger holds at least one
			// doll.
			if (targetDist < 1.5f && targetDist != 0.0f && enemyCrowTakeScript.TakeCount > 0) {
				actionStatus = ACTIONSTATUS.HOUSE;
			}
			//取るアニメーションへ
			_animation.CrossFade(takeAnimation.name);
			break;
		case ACTIONSTATUS.HOUSE:
			navMeshAgent.speed = 3.8f;
			if (habatakiStartTime + 2 < Time.time) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seHabataki, transform.position, SystemScript.volumeSE);
				habatakiStartTime = Time.time;
			}
			// Each carried doll slows the crow by 0.15, so the six-doll maximum drops the speed
			// from 3.8 to 2.9.
			for (int i=0; i < enemyCrowTakeScript.TakeCount; ++i) {
				navMeshAgent.speed -= 0.15f;
			}
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(houseArea.transform.position);
			Vector3	vt = houseArea.transform.position - transform.position;
			targetDist = vt.magnitude;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(houseArea.transform.position.x, transform.position.y, houseArea.transform.position.z) - transform.position), 0.1f);
			//飛ぶアニメーションへ
			_animation.CrossFade(flyAnimation.name);
			// At the house the count returns to 0 and the agent heads for startPosition.
			if (targetDist < 1.5f) {
				//人形を投げる
				enemyCrowTakeScript.TakeCount = 0;
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				navMeshAgent.SetDestination(startPosition);
				actionStatus = ACTIONSTATUS.STARTPOSITION;
			}
			break;
		// The destination is renewed each frame. START then waits until the crow is within 2 units
		// before it wanders again.
		case ACTIONSTATUS.STARTPOSITION:
			navMeshAgent.SetDestination(startPosition);
			vt = startPosition - transform.position;
			targetDist = vt.magnitude;
			if (targetDist < 1.5f) {
				actionStatus = ACTIONSTATUS.START;
			}
			//飛ぶアニメーションへ
			_animation.CrossFade(flyAnimation.name);
			break;
		}
	}
}
