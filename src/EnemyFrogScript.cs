/*
 * Drives a frog enemy through a state machine run from Update. It wanders near its spawn point
 * with the CharacterController, and switches to the NavMeshAgent to chase once the search range
 * reports a find or its hp changes. At close range, with a clear line to a player or doll, it
 * spawns the stomp prefab, waits two seconds in ATTACK2 and resumes chasing. hp2 keeps the hp last
 * accepted, so any difference counts as being hurt, and straying over 15 units from startPosition
 * overrides any state and sends it home.
 */
using UnityEngine;
using System.Collections;

public class EnemyFrogScript : EnemyBasicClass {

	enum ACTIONSTATUS {
		SEARCH,
		SEARCH2,
		START,
		MOVE,
		ATTACK1,
		ATTACK2,
	}
	private ACTIONSTATUS actionStatus;

	protected bool destroyFlg;

	//踏みつけ攻撃 (EnemyFrogFootScript)
	public GameObject attack;

	public bool DestroyFlg {
		get { return destroyFlg; }
	}

	void Awake() {
		Initialize0();
	}

	// Use this for initialization
	void Start () {
		hp = 20;
		Initialize();
		navMeshAgent.speed = 2.0f;
		searchSpeed = 15.0f;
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

		switch (actionStatus) {
		case ACTIONSTATUS.SEARCH:
			navMeshAgent.enabled = false;
			characterController.enabled = true;
			// Each search leg turns up to 45° either way and lasts 0 to 2 s, and the integer
			// Random.Range(0, 5) gives 0 to 4, so one leg in five stands still.
			float yNum = Random.Range(-45.0f, 45.0f);
			searchTimeMax = Random.Range(0.0f, 2.0f);
			searchStop = Random.Range(0, 5);
			qua = transform.rotation * Quaternion.AngleAxis(yNum, Vector3.up);
			actionStatus = ACTIONSTATUS.SEARCH2;
			break;
		case ACTIONSTATUS.SEARCH2:
			if (searchStop != 0) {
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				transform.rotation = Quaternion.Slerp(transform.rotation, qua, 0.1f);
				characterController.SimpleMove(forward * Time.deltaTime * searchSpeed);
			}
			if (searchTime + searchTimeMax < Time.time) {
				actionStatus = ACTIONSTATUS.SEARCH;
				searchTime = Time.time;
			}
			if (searchRangeScript.SearchFlg || hp2 != hp) {
				navMeshAgent.enabled = true;
				characterController.enabled = false;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			RaycastHit hit;
			// A layer 13 hit within 1 unit ahead adds 180° to x and z, which for an upright
			// heading is a half turn about y (yaw 30 becomes 210), and hp2 = hp drops any pending
			// damage signal.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 1, 1 << 13)) {
				hp2 = hp;
				qua = Quaternion.Euler(qua.eulerAngles.x + 180f, qua.eulerAngles.y, qua.eulerAngles.z + 180f);
			}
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
			break;
		case ACTIONSTATUS.MOVE:
			float dist = GameSystemScript.TargetSelect(ref target, transform, player);
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(target.transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position), 0.1f);
			// A dist of 0 is excluded, and the ray toward the target must first hit a Player or
			// Doll collider rather than anything else on the listed layers.
			if (dist < 2.0f && dist != 0.0f) {
				RaycastHit hit2;
				Physics.Raycast(transform.position, target.transform.position - transform.position, out hit2, 100.0f, (1 << 8) | (1 << 9) | (1 << 13));
				if (hit2.collider != null && (hit2.collider.tag == "Player" || hit2.collider.tag == "Doll")) {
					actionStatus = ACTIONSTATUS.ATTACK1;
				}
			}
			break;
		case ACTIONSTATUS.ATTACK1:
			navMeshAgent.Stop();
			Instantiate(attack, transform.position, transform.rotation);
			StartCoroutine(Time1(2.0f));
			actionStatus = ACTIONSTATUS.ATTACK2;
			break;
		case ACTIONSTATUS.ATTACK2:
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
		actionStatus = ACTIONSTATUS.MOVE;
	}
}
