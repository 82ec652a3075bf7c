/*
 * Runs a will-o'-wisp enemy with wander, chase and return-home states but no attack state. In MOVE
 * it only steers its NavMeshAgent onto the target picked by GameSystemScript.TargetSelect, and the
 * fire object held in attack does the harm. hp2 holds the hp last accepted, so any change pulls it
 * out of SEARCH2 or START into a chase. Beyond 15 units from startPosition it forgets that damage
 * and is routed home.
 */
using UnityEngine;
using System.Collections;

public class EnemyHitodamaScript : EnemyBasicClass {

	enum ACTIONSTATUS {
		SEARCH,
		SEARCH2,
		START,
		MOVE,
	}
	private ACTIONSTATUS actionStatus;

	//炎 (EnemyHitodamaAttackScript)
	public GameObject attack;

	void Awake() {
		Initialize0();
	}

	// Use this for initialization
	void Start () {
		hp = 15;
		Initialize();
		navMeshAgent.speed = 1.5f;
		searchSpeed = 10.0f;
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
			float yNum = Random.Range(-45.0f, 45.0f);
			searchTimeMax = Random.Range(0.0f, 2.0f);
			// searchStop is 0 to 4, and only 0 keeps the wisp still for that leg, about one leg in
			// five.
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
			//炎で触れて燃やす
			GameSystemScript.TargetSelect(ref target, transform, player);
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(target.transform.position);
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

	//倒された：炎を消す
	public void Dead() {
		// Only hides the fire object; the enemy itself is not removed here.
		attack.SetActive(false);
	}
}
