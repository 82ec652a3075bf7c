/*
 * Runs a boss that idles until Fight is called. After that it casts at one of four named waypoints
 * and moves on to the next one whenever its HP changes. While casting, it summons the next prefab
 * from enemy every 5 seconds as long as fewer than 5 summons are alive, and it gives each
 * SatoriDollScript a reference to itself. Down ends the fight. Setting DestroyFlg returns the boss
 * to idle, and summoned dolls poll that flag to remove themselves.
 */
using UnityEngine;
using System.Collections;

public class SatoriScript : BossBasicScript {
	public AnimationClip		idleAnimation;
	public	AnimationClip		moveAnimation ;
	public	AnimationClip		spellAnimation ;
	public	AnimationClip		charismaGurdAnimation ;
	public	GameObject			satoriDollCall;

	private	int					dollMax = 5 ;
	private	int					index = -1 ;
	private	int					satoriPointIndex ;
	private	GameObject[]		satoriPoint = new GameObject[ 4 ];
	private	GameObject			mahounohon ;
	private	enum ACTIONSTATUS
	{
		START,
		ATTACK,
		GUARD,
		GUARD2,
		MOVE,
		MOVE2,
		DOWN
	};

	private	ACTIONSTATUS		actionStatus ;
	private	int					dollCnt ;
	private	int					dollNowCnt ;
	private	SatoriScript		satoriScript ;
	private	bool				damageFlg ;
	private	bool				destroyFlg ;
	private	StageStartScript	stageStartScript ;
	private	CapsuleCollider		collider2 ;
	private	AudioSource			audio ;

	private float time ;
	private	SatoriItemAppearanceScrpt satoriItemAppearanceScrpt ;
	public	GameObject[] enemy;

	private	float	guardTime ;

	private	System.Collections.ArrayList enemyArray = new System.Collections.ArrayList();
	private	int	enemyNo ;

	public	GameObject	koishiPoint ;
	public	GameObject	koishi ;
	private	GameObject	koishi2 ;
	private	int			hp2 ;


	// Use this for initialization
	void Start () 
	{
		satoriScript = this.gameObject.GetComponent< SatoriScript > ();
		player = GameSystemScript.player ;
		target = player ;
		model = this.gameObject.transform.Find("Satori_Model").gameObject ;

		satoriPoint[ 0 ] = GameObject.Find( "SatoriPoint1" );
		satoriPoint[ 1 ] = GameObject.Find( "SatoriPoint2" );
		satoriPoint[ 2 ] = GameObject.Find( "SatoriPoint3" );
		satoriPoint[ 3 ] = GameObject.Find( "SatoriPoint4" );
		Initialize( "Satori_Model");
		_animation = model.GetComponent< Animation >();
		navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
		collider2 = this.gameObject.GetComponent<CapsuleCollider>();
		navMeshAgent.speed = 12f ;
		hp = 500 ;
		hpMax = hp ;
		// hp2 mirrors hp so that ATTACK can spot any change made from elsewhere and react by
		// moving.
		hp2 = hp ;
		hpDspTimeStart = Time.time - hpDspTimeInterval;
		GameObject	stageStart = GameObject.Find("StageStart");
		stageStartScript = stageStart.GetComponent<StageStartScript>();
		audio = stageStart.gameObject.GetComponent<AudioSource>();
		actionStatus = ACTIONSTATUS.START;

		// The collider stays off when bossList already holds 3, and Fight turns it back on.
		if ( GameDataScript.bossList.Contains( 3 ) == true ) {
			collider2.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( GameSystemScript.isControllable == false ) {
			navMeshAgent.enabled = false ;
			return ;
		}
		damegeTimeCount += Time.deltaTime ;
		time += Time.deltaTime;
		guardTime += Time.deltaTime;
		// Walking backward lets RemoveAt drop destroyed summons without skipping the entry that
		// shifts into the removed slot. Unity reports destroyed objects as null, so the count
		// below sees only live summons.
		for ( int i = enemyArray.Count - 1; i > -1; i-- ) {
			GameObject obj = (GameObject)enemyArray[ i ];
			if ( obj == null ) {
				enemyArray.RemoveAt( i );
			}
		}
		switch ( actionStatus ) 
		{
		case ACTIONSTATUS.START:
			_animation.CrossFade( idleAnimation.name );
			break;
		case ACTIONSTATUS.ATTACK:
			damageFlg = true;
			Quaternion	fromTo = Quaternion.LookRotation( new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z) - transform.position );
			transform.rotation = Quaternion.Slerp( this.transform.rotation , fromTo , 0.01f );
			// Any HP change while casting sends the boss to the next waypoint, so each hit
			// interrupts the summon cycle.
			if ( hp != hp2 ) {
				hp2 = hp ;
				actionStatus = ACTIONSTATUS.MOVE;
			}
			// time resets even when the cap of 5 is reached, so a blocked summon waits another
			// full 5 seconds before it tries again.
			if ( time >= 5f ) {
				if ( enemyArray.Count < 5 ) {
					
					// The spawn point is 1 unit ahead of the boss and 0.5 above it, in local
					// space.
					Vector3 	position = transform.TransformPoint( 0f, 0.5f, 1 );
					Instantiate( satoriDollCall, position, transform.rotation );					

					AudioSource.PlayClipAtPoint ( GameSystemScript.seGather, transform.position,SystemScript.volumeSE );					
					GameObject	calledEnemy = Instantiate( enemy[ enemyNo ], position, transform.rotation ) as GameObject;
					SatoriDollScript	satoriDollScript = calledEnemy.GetComponent< SatoriDollScript >();
					if ( satoriDollScript != null ) {
						satoriDollScript._SatoriScript = satoriScript ;
					}
					enemyArray.Add( calledEnemy );

					// With three prefabs, enemyNo runs 0, 1, 2, 0 and so on.
					enemyNo = enemyNo + 1 ;
					if ( enemy.Length <= enemyNo ) {
						enemyNo = 0 ;
					}
				}
				time = 0 ;
			}
			if ( GameSystemScript.isControllable == false ) {
				navMeshAgent.enabled = false ;
				return ;
			}
			_animation.CrossFade( spellAnimation.name );
			break;
		case ACTIONSTATUS.MOVE:
			damageFlg = true;
			// Steps to the next of the four waypoints, wrapping after index 3. MOVE2 then does the
			// walking on later frames.
			satoriPointIndex = satoriPointIndex + 1;
			if ( satoriPointIndex > 3 ) {
				satoriPointIndex = 0 ;
			}
			actionStatus = ACTIONSTATUS.MOVE2;
			break;
		case ACTIONSTATUS.MOVE2:
			if ( navMeshAgent.enabled == false ) {
				navMeshAgent.enabled = true ;
			}
			navMeshAgent.SetDestination ( satoriPoint[ satoriPointIndex ].transform.position );

			Vector3 outVector = satoriPoint[ satoriPointIndex ].transform.position - this.transform.position ;
			float distance = outVector.magnitude ;
			// On arriving within 1 unit, the timers reset, so the first summon at this waypoint
			// comes 5 seconds later.
			if ( distance < 1f ) {
				navMeshAgent.Stop();
				time = 0f;
				guardTime = 0f;
				actionStatus = ACTIONSTATUS.ATTACK;
			}
			_animation.CrossFade( moveAnimation.name );
			break;
		case ACTIONSTATUS.DOWN:
			_animation.CrossFade( idleAnimation.name );
			break;
		}

	}
	/// <summary>
	/// Starts the fight from any state. It enables the collider, restarts summon timing and keeps
	/// the spawned koishi instance in koishi2 so that Down can destroy it.
	/// </summary>
	public void Fight() {
		collider2.enabled = true;
		GameSystemScript.BGM ( GameSystemScript.RECORD.GRIMOIRE,audio );
		time = 0f;
		guardTime = 0f;
		actionStatus = ACTIONSTATUS.ATTACK;
		koishi2 = Instantiate( koishi, koishiPoint.transform.position, this.transform.rotation ) as GameObject;

		
	}
	public void Down() {
		GameSystemScript.BGM ( GameSystemScript.RECORD.NINGYOSHI,audio );
		print("down");
		// Mahounohon must be set before this runs, because mahounohon is used without a check.
		mahounohon.SetActive(true);
		actionStatus = ACTIONSTATUS.DOWN;
		Destroy( koishi2 );
	}
	public bool DamageFlg {
		get { return damageFlg; }
		set { damageFlg = value; }
	}
	public GameObject Mahounohon {
		set { mahounohon = value; }
	}
	public bool DestroyFlg {
		get { return destroyFlg ; }
		// Any assignment, true or false, disables the collider and agent and returns the boss to
		// START.
		set { collider2.enabled = false ;
			destroyFlg = value ;
			actionStatus = ACTIONSTATUS.START ;
			navMeshAgent.enabled = false ;
		}
	}
}
