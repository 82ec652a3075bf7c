/*
 * Enemy archer set up with 20 hp, navmesh speed 0.5 and search speed 0.5, starting in SEARCH. Its
 * Update stops when the base class's Update2 returns true or control is off. The switch here
 * handles only SEARCH: it stops navmesh movement, enables the character controller, rolls random
 * search values and a turn of up to 45 degrees either way into qua, then moves to SEARCH2.
 */
using UnityEngine;

public class EnemyZakoFairyBowScript : EnemyBasicClass
{
	public AnimationClip idleAnimation;
	public AnimationClip moveAnimation;
	public AnimationClip shotAnimation;
	ACTIONSTATUS actionStatus;
	float bulletStartTime;


	// Use this for initialization
	void Start ()
	{
		model = gameObject.transform.Find ("ZakoFairyBow_Model").gameObject;
		hp = 20;
		Initialize ();
		navMeshAgent.speed = 0.5f;
		actionStatus = ACTIONSTATUS.SEARCH;
		bulletStartTime = Time.time;
		searchSpeed = 0.5f;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Update2 () == true) {
			return;
		}
		
		if (GameSystemScript.isControllable == false) {
			navMeshAgent.enabled = false;
			return;
		} 

		switch (actionStatus) {
		case ACTIONSTATUS.SEARCH:

			//敵の移動を停止
			navMeshAgent.enabled = false;
			characterController.enabled = true;
			float angry = Random.Range (-45f, 45f);
			searchTimeMax = Random.Range (0, 2f);
			searchStop = Random.Range (0, 5);
			qua = transform.rotation * Quaternion.AngleAxis (angry, Vector3.up);
			

			actionStatus = ACTIONSTATUS.SEARCH2;
			break;
		}
	}

	/// <summary>
	/// Arrow states from search through start, move and shot.
	/// </summary>
	enum ACTIONSTATUS
	{
		SEARCH,  //	探索
		SEARCH2,  //	探索
		START,   //	矢の開始
		START2,  //	矢の開始
		MOVE,    //	移動中
		SHOT,     //矢を撃った
		
	}

}
