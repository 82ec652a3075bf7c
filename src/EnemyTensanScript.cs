/*
 * Enemy that waits until it spots the player or takes damage, then patrols three waypoints in a
 * loop. After its first damage it spawns a marker above itself and runs faster. Setup is skipped
 * and the object is hidden if the TENSAN item is already owned. When the enemy goes down, it drops
 * that item with an upward impulse.
 */
using UnityEngine;

public class EnemyTensanScript : EnemyBasicClass
{
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;

	/// <summary>
	/// Starts at -1 so the first MOVE1 step goes to waypoint 0.
	/// </summary>
	int nextPosition = -1;

	/// <summary>
	/// Defaults to SEARCH, the first enum value, since Start never sets it.
	/// </summary>
	ACTIONSTATUS actionStatus;

	/// <summary>
	/// MOVE1 indexes 0 to 2, so this array needs at least three entries.
	/// </summary>
	public GameObject[] point;

	public GameObject itemTensan;

	public GameObject Uooooooooo;

	bool runFlg;

	enum ACTIONSTATUS
	{
		SEARCH,  //	探索
		SEARCH2,  //	探索
		MOVE1,    //	探索
		MOVE2,    //	探索
	}

	// Use this for initialization
	void Awake ()
	{
		Initialize0 ();
	}

	void Start ()
	{

		//アイテム獲得済み
		if (GameDataScript.itemGetList.Contains (GameSystemScript.ITEMKIND.TENSAN)) {
			gameObject.SetActive (false);
		}

		model = gameObject.transform.Find ("Model_Tensan").gameObject;

		hp = 100;
		Initialize ();
		navMeshAgent.speed = 0.5f;
		startPosition = transform.position;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// A true result from the base class's Update2 skips the rest of this frame.
		if (Update2 () == true) {
			return;
		}

		if (GameSystemScript.isControllable == false) {
			navMeshAgent.enabled = false;
			return;
		} 
		
		
		damegeTimeCount += Time.deltaTime;
		
		if (hp < 0) {
			hp = 0;
		}

		switch (actionStatus) {
		case ACTIONSTATUS.SEARCH:

			//敵の移動を停止
			navMeshAgent.enabled = false;

			
			float angry = Random.Range (-45f, 45f);
			searchTimeMax = Random.Range (0, 2f);
			searchStop = Random.Range (0, 5);
			qua = transform.rotation * Quaternion.AngleAxis (angry, Vector3.up);
			actionStatus = ACTIONSTATUS.SEARCH2;
			break;

		case ACTIONSTATUS.SEARCH2:
			//プレイヤーが探索範囲に入ったか、ダメージを受けた
			if (searchRangeScript.SearchFlg == true || hp2 != hp) {
				navMeshAgent.enabled = true;
				actionStatus = ACTIONSTATUS.MOVE1;
			}
			break;

		case ACTIONSTATUS.MOVE1:
			// Cycles 0, 1, 2, 0 and so on. From -1 the order is 0, 1, 2, 0.
			if (nextPosition == 2) {
				nextPosition = 0;
			} else {
				nextPosition ++;
			}
			navMeshAgent.SetDestination(point[nextPosition].transform.position);
			actionStatus = ACTIONSTATUS.MOVE2;
			break;
			
		case ACTIONSTATUS.MOVE2:
			


			// runFlg makes this fire once. The first frame hp is below hpMax, a marker is parented
			// 2.5 units above, and speed goes from 0.5 to 1.5.
			if (hpMax != hp && runFlg == false) {


				Vector3 uoPosition = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z);
				GameObject uoooo = Instantiate (Uooooooooo, uoPosition  , transform.rotation) as GameObject;
				uoooo.transform.parent = transform;

				navMeshAgent.speed = 1.5f;
				runFlg = true;
			}


			if (runFlg == true) {
				_animation.Play (runAnimation.name);
			} else {
				_animation.Play (walkAnimation.name);
			}		
			// Within 2 units of the waypoint, MOVE1 picks the next one.
			if (navMeshAgent.remainingDistance < 2.0) {
				actionStatus = ACTIONSTATUS.MOVE1;
			}

			break;
		}
		
		
	}

	public void Down ()
	{
		// The item drops only if not already owned. The impulse of 10 pops it upward before this
		// enemy is destroyed.
		if (GameDataScript.itemGetList.Contains (GameSystemScript.ITEMKIND.TENSAN) == false) {
			GameObject itemTanbo = Instantiate (itemTensan, transform.position, transform.rotation) as GameObject;
			Rigidbody itemTanboRigidbody = itemTanbo.GetComponent<Rigidbody> ();
			itemTanboRigidbody.AddForce (0, 10.0f, 0, ForceMode.Impulse);

		} 

		Destroy (gameObject);
	}

}
