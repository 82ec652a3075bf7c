/*
 * Moves a thrown item forward under gravity with a CharacterController. After a six second fuse it
 * detonates into a cross of effect instances and removes itself. Start sets the launch speed and
 * the fuse start, and Update runs a two-step state machine on each controllable frame.
 * OnTriggerEnter changes a touched doll's state, or detonates the item early when it touches one
 * named explosion object.
 */
using UnityEngine;

public class SanaeThrowItem : MonoBehaviour {


	private	float				verticalSpeed ;
	private	Vector3				movement ;
	private	CollisionFlags		collisionFlags ;
	private	CharacterController	controller ;
	private	enum				ACTIONSTATUS{
		START,
		THROW,
    }
	private ACTIONSTATUS	actionStatus ;
	public	GameObject			bombEffect ;
	public	GameObject			bombEffectPrev ;
	private	float				bombTimeStart ;		
	private	GameObject			bomb ;
	private	bool				bombPrevFlg ;

	// 移動し続けるスピード.
	private	float		speed = 2f ;
	// jump の高さ.
	private	float		targetJumpHeight = 4f ;
	// 重力の大きさ.
	private	float		gravity = 7f ;
	// 投げたときの前方向のスピード.
	private	float		throwSpeed = 3f ;

	private	Vector3		moveDirection = Vector3.zero ;	
	private	float		dis = 1.0f ;


	void Start() {
		controller = GetComponent<CharacterController>();
		// jump によって上に上がるベクトルを算出します.
		// v = sqrt(加速度 * jump 値)
		verticalSpeed = Mathf.Sqrt( targetJumpHeight * gravity );
		// The fuse is measured from here on Time.time, so frames skipped while the game is not
		// controllable still count toward it.
		bombTimeStart = Time.time;
	}
	
	
	void Update() {

		if ( GameSystemScript.isControllable == false ) {
			return ;	
		}

		switch ( actionStatus ) {

			case ACTIONSTATUS.START:

				actionStatus = ACTIONSTATUS.THROW;
				break;
			case ACTIONSTATUS.THROW:
				// 水平方向の大きさを定義します.
				// 何にも接触していない間は, 前方向に移動します.

				if ( collisionFlags == CollisionFlags.None ) {
					moveDirection = transform.TransformDirection( Vector3.forward );
				} else {
					moveDirection = transform.TransformDirection( Vector3.zero );
				}
			movement = moveDirection * throwSpeed + new Vector3( 0 , verticalSpeed , 0 );
			// Scaling by deltaTime turns the speeds into a per-frame step, and dis, which defaults
			// to 1, scales that step on every axis.
			movement *= Time.deltaTime * dis;

			// CharacterController コンポーネントの Move() を呼び出します.
			collisionFlags = controller.Move( movement );

			verticalSpeed -= gravity * Time.deltaTime;
			// At 4 seconds one bombEffectPrev instance spawns 0.6 units above the item, and
			// bombPrevFlg keeps it from spawning again.
			if ( bombTimeStart + 4f < Time.time && bombPrevFlg == false ) {
				bombPrevFlg = true;
				Vector3		position = this.transform.TransformPoint( 0f, 0.6f, 0f );
				Instantiate( bombEffectPrev, position, this.transform.rotation );
			}
			if ( bombTimeStart + 6f < Time.time ) {
				Bomb(); 
				Destroy ( this.gameObject );
			}
			break;
		}
    }
	void OnTriggerEnter(Collider other) {
		// Doll contact only counts while the sub camera is inactive. It only moves a doll in
		// NORMAL, with HouraiFireoEnable2 false, to FREE and FIRE0.
		if ( other.gameObject.tag == "Doll" && GameSystemScript.subCamera.gameObject.activeSelf == false ) {
			DollScript		dollScript ;
			dollScript = other.gameObject.GetComponent< DollScript >();
			if ( GameSystemScript.HouraiFireoEnable2( dollScript.dollKind ) == false ) {
				if ( dollScript.ActionStatus2 == GameSystemScript.DOLLACTIONSTATUS2.NORMAL ) {
					AudioSource.PlayClipAtPoint ( GameSystemScript.seFire,transform.position,SystemScript.volumeSE );
					dollScript.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
					dollScript.ActionStatus2 = GameSystemScript.DOLLACTIONSTATUS2.FIRE0;
				}
			}
		}
		if ( other.gameObject.name == "FireExplosion 2(Clone)") {
			Bomb();
			Destroy ( this.gameObject );

		}
	}
	void Bomb() {
		// エフェクトを発生させる
		float positionX = 0f ;
		float positionZ = -7.5f ;
		for (int i = 0; i < 11; i++) {
			Vector3 position = transform.TransformPoint( positionX , 0f , positionZ );
			Instantiate( bombEffect, position, transform.rotation );
			positionZ = positionZ + 1.5f;
		}
		positionZ = 0f ;
		positionX = -7.5f ;
		for (int i = 0; i < 11; i++) {
			Vector3 position = transform.TransformPoint( positionX , 0f , positionZ );
			Instantiate( bombEffect, position, transform.rotation );
			positionX = positionX + 1.5f;
		}
	}
	public float Dis {
		get{ return dis ; }
		set{ dis = value ; }
	}
}
