/*
 * Drives a summoned minion that chases a target on the NavMesh, stops to shoot once it is close,
 * and chases again when the target gets away. It does nothing, with HP held at max, until its
 * owning SatoriScript is assigned. It destroys itself once that owner's DestroyFlg is true. Both
 * states refresh the target through GameSystemScript.TargetSelect, whose returned distance drives
 * the state switches.
 */
using UnityEngine;

public class SatoriDollScript : MonoBehaviour {

	public	GUISkin		guiSkin16;
	public	AnimationClip		moveAnimation ;
	private	Animation		_animation ;
	
	private float		hpDspTimeInterval = 4f ;
	private	float		hpDspTimeStart;													// 最後にHP表示を開始した時間を記憶しておくための変数


	private	float		bulletTimeOut = 2f ;	//　単位は秒
	/// <summary>
	/// Starting far above bulletTimeOut lets the first shot fire as soon as the doll faces its
	/// target.
	/// </summary>
	private	float		bulletTotalTime = 99f ;	//　単位は秒

	private	int			hpMax = 3 ;


	private	GameObject	doll ;
	private	GameObject	target ;
	private	GameObject	player ;
	private	NavMeshAgent		navMeshAgent;
	public	GameObject			enemyBulletPrefab;

	private	enum ACTIONSTATUS{
		MOVE,
		ATTACK
	}
	private	ACTIONSTATUS actionStatus;

	private	float	bulletDistance ;
	private	float	bulletSpeed ;

	private	SatoriScript	satoriScript ;
	private	int hp ;
	private	float	moveDis ;
	private	float	attackDis ;

	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag( "Player" );
		doll = this.gameObject.transform.Find("Shanghai_Model").gameObject ;
		_animation = doll.GetComponent< Animation >();


		target = player ;
		navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
		navMeshAgent.speed = 1.5f ;

		bulletDistance = 6f ;
		bulletSpeed = 5f ;
		hp = hpMax ;
		actionStatus = ACTIONSTATUS.MOVE;


		// Each doll draws its own thresholds. It attacks once closer than 1 to 5 units, and it
		// chases again once farther than 1 to 15 units.
		moveDis = Random.Range( 1f, 15f );
		attackDis = Random.Range( 1f, 5f );
	}

	// Update is called once per frame
	void Update () {

		// Until SatoriScript assigns itself through _SatoriScript, HP is pinned at max and no
		// movement or attack runs.
		if ( satoriScript == null ) {
			hp = hpMax ;
			return ;
		}
		if ( satoriScript.DestroyFlg == true ) {
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
			Destroy( this.gameObject );
		}


		bulletTotalTime += Time.deltaTime;
		switch ( actionStatus ) {
			case ACTIONSTATUS.MOVE:
				navMeshAgent.enabled = true;
				float		dis = GameSystemScript.TargetSelect(ref target, transform, player );

				navMeshAgent.SetDestination( target.transform.position );
				
				if ( dis < attackDis ) {

					navMeshAgent.Stop ();
					actionStatus = ACTIONSTATUS.ATTACK;
				}
				_animation.CrossFade( moveAnimation.name );

				break ;
			case ACTIONSTATUS.ATTACK:
				dis = GameSystemScript.TargetSelect( ref target, transform, player );

				if ( bulletTimeOut < bulletTotalTime ) {
					Vector3		direction = ( target.transform.position - transform.position ).normalized;
					Vector3 	forward = transform.TransformDirection( Vector3.forward ).normalized;
					float dot = Vector3.Dot(direction, forward );
					// A dot of 0.99 allows about 8 degrees between the doll's facing and the
					// target direction. Together with the 2 second timeout, this allows at most
					// one shot every 2 seconds while aimed.
					if ( dot >= 0.99f  ) {
						bulletTotalTime = 0f;
						AudioSource.PlayClipAtPoint ( GameSystemScript.seShot, transform.position,SystemScript.volumeSE );

						GameObject 	bullet = Instantiate(enemyBulletPrefab, 
					                   new Vector3( transform.position.x,transform.position.y,transform.position.z),
					                   transform.rotation) as GameObject;
						EnemyBulletScript		enemyBulletScript = bullet.GetComponent<EnemyBulletScript>();
						enemyBulletScript.BulletDistance = bulletDistance;
						enemyBulletScript.BulletSpeed = bulletSpeed;
						enemyBulletScript.StartFlg = true;
					}
				}
				if ( dis > moveDis ) {
					actionStatus = ACTIONSTATUS.MOVE;
				}
				break ;
		}
		// Turning is yaw only, because the target point is flattened to the doll's height. Each
		// frame covers 10 percent of the remaining angle, so turn speed depends on the frame rate.
		Quaternion	fromTo = Quaternion.LookRotation( new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z) - transform.position );
		transform.rotation = Quaternion.Slerp( this.transform.rotation , fromTo , 0.1f );
	}


	public float HpDspTimeStart {
		get { return hpDspTimeStart ; }
		set { hpDspTimeStart = value ; }
	}

	public int Hp {
		get { return hp ; }
		set { hp = value ; }
	}
	public SatoriScript _SatoriScript {
		set { satoriScript = value ; }
	}
}
