/*
 * Runs one doll as a per-frame state machine on actionStatus, with three more status fields for
 * fire, poison and ice damage ticking alongside it. Awake and Start cache components, pick the
 * child model from dollKind and powerUp, and load shared sound clips into GameSystemScript statics
 * that are still null. Each Update handles the disappear sequence and a global gate, ticks
 * elemental damage, toggles colliders, and runs the branch for the current state (follow, carry,
 * held, thrown, attack, free and others) to fill movement. It then applies gravity and
 * CharacterController.Move. OnTriggerEnter switches state on contact with enemies, barricades,
 * items or a MarkBox, and coroutines end timed phases such as removal, stun, lance hit windows and
 * dispersal. Other scripts steer the doll mainly by writing ActionStatus, Target, DisappearState
 * and KaisanState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable] // クラスにSerializableを指定すると、とりあえずインスペクタ表示可になる
public class DollScript : MonoBehaviour {
	public static int dollFollowStartCount=0;
	//追従先オブジェクト（格納変数）
	private GameObject player;
	private PlayerScript playerScript;
	/// <summary>
	/// Direction captured on the launch frame of a throw; every later THROW frame multiplies it by
	/// throwSpeed.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Horizontal flight speed in units per second while thrown.
	/// </summary>
	private float throwSpeed = 3;
	/// <summary>
	/// Also sets the launch speed: CalculateJumpVerticalSpeed(2) with gravity 15 gives sqrt(30),
	/// about 5.48 upward.
	/// </summary>
	private float gravity = 15;//ジャンプの重力
	private NavMeshAgent navMeshAgent;
	/// <summary>
	/// Destination for FOLLOW, set by other scripts through TargetPosition; while it is null the
	/// FOLLOW branch sets no destination and only plays the move animation.
	/// </summary>
	private GameObject targetPosition;
	private int targetPosition2;
	public AnimationClip idleAnimation;
	public AnimationClip moveAnimation;
	public AnimationClip flyAnimation;
	public AnimationClip shotAnimation;
	public AnimationClip sittingAnimation;
	public AnimationClip carryAnimation;
	public AnimationClip throwAnimation;
	public AnimationClip attackAnimation;
	public AnimationClip pokapokaAnimation;
	private Animation _animation;
	private float lastJumpButtonTime = -10.0f;// Last time the jump button was clicked down
	private float jumpTimeout = 0.5f;
	private float lastJumpTime = -1.0f;
	private float jumpRepeatTime = 0.05f;
	private float jumpHeight = 2.0f;
	private Vector3 inAirVelocity = Vector3.zero;
	/// <summary>
	/// Main state. It starts at INITIALIZE, Update moves it to INITIALIZE2 after one frame, and it
	/// stays there until another script writes ActionStatus.
	/// </summary>
	private GameSystemScript.DOLLACTIONSTATUS actionStatus=GameSystemScript.DOLLACTIONSTATUS.INITIALIZE;
	/// <summary>
	/// Fire status. It goes FIRE0 (spawn effect) to FIRE (tick damage) to FIRE2 (set by
	/// DeleteEffect). actionStatus3 and actionStatus4 follow the same pattern for poison and ice.
	/// </summary>
	private GameSystemScript.DOLLACTIONSTATUS2 actionStatus2=GameSystemScript.DOLLACTIONSTATUS2.NORMAL;
	private GameSystemScript.DOLLACTIONSTATUS3 actionStatus3=GameSystemScript.DOLLACTIONSTATUS3.NORMAL;
	private GameSystemScript.DOLLACTIONSTATUS4 actionStatus4=GameSystemScript.DOLLACTIONSTATUS4.NORMAL;
	private int test;
	/// <summary>
	/// False on entry to THROW means the launch setup still has to run; ApplyGravity only ends a
	/// throw once this is true.
	/// </summary>
	private bool throwFlg;
	private float verticalSpeed = 0.0f;
	/// <summary>
	/// Landing threshold, set to launch speed minus 1 (about 4.48). Ground contact ends the throw
	/// only after verticalSpeed has fallen to it, so contact left over from before the launch
	/// cannot end the throw on its first frame.
	/// </summary>
	private float verticalSpeedLoss;
	private bool jumping=false;
	private bool jumpingReachedApex=false;
	/// <summary>
	/// Makes Quake run its body once.
	/// </summary>
	private bool golyatFlg=false;
	private CollisionFlags collisionFlags;// The last collision flags returned from controller.Move
	private bool attackFlg;
	/// <summary>
	/// Time of the last attack action; shots and pokapoka hits repeat only after attackTimeOut (2
	/// s) has passed since this.
	/// </summary>
	private float attckStartTime;
	private float attackTimeOut=2;
	private GameObject target;
	private GameObject target2;
	/// <summary>
	/// Distance a lance doll closes to before it stops advancing: 2.5 in the near-range branch,
	/// otherwise reset to 1.
	/// </summary>
	private float attackDistance;
	/// <summary>
	/// Ranged dolls hold between shotDistance and shotDistance + 1 from the target, that is between
	/// 2 and 3 units.
	/// </summary>
	private float shotDistance=2;
	private CharacterController controller;
	private float down=0.55f;
	private bool houseFlg;
	private float conveyanceLeaderY;
	private GameObject targetItem;
	/// <summary>
	/// Per-frame displacement, zeroed at the start of each Update and consumed by controller.Move
	/// at the end.
	/// </summary>
	private Vector3 movement;
	private float startY;
	/// <summary>
	/// Written by other scripts through Hp. Elemental ticks and ranged shots both require hp &gt;
	/// 1, so at 1 hp a ranged doll switches to pokapoka melee and damage-over-time stops.
	/// </summary>
	private int hp;
	/// <summary>
	/// Default cap of 4; Awake raises it to 6 for LONDON.
	/// </summary>
	private int hpMax=4;
	private bool existFlg=true;
	private float down2;
	private bool actionInitializeFlg;
	/// <summary>
	/// Stun flag. Another script writes 1, Update turns it into 2 so Time2 starts only once, and
	/// Time2 clears it to 0 after 0.5 s.
	/// </summary>
	private int dollDamage;
	public GameSystemScript.DOLLKIND dollKind;
	private float dollTimeStart;
	private LineRenderer line;
	/// <summary>
	/// Sink speed during disappearance. It grows by 1 per second and is subtracted from y every
	/// frame, so the doll sinks faster and faster.
	/// </summary>
	private float sit=0;
	private Transform trn;
	private GameObject yubi;
	private GameObject fireEffect;
	private GameObject poisonEffect;
	private GameObject iceEffect;
	private float fireTimeStart;
	private float poisonTimeStart;
	private float iceTimeStart;
	/// <summary>
	/// 0 is the plain ranged doll with pokapoka children; for SHANGHAI, 1 selects the lance model
	/// and 2 the shield model. Start reads it, so it has to be set before Start runs.
	/// </summary>
	private int powerUp=0;
	//アリスランスアタック/////////////////////////////////////////
	private GameObject lanceAttack;
	private LanceAttackScript lanceAttackScript;
	private BoxCollider lanceCollider;
	private SphereCollider throwCollider;
	/// <summary>
	/// Normal trigger radius, restored outside FREE, ATTACK and CONVEYANCE; the large radius (3x,
	/// e.g. 0.5 becomes 1.5) is applied in FREE.
	/// </summary>
	private float throwColliderRadiusNormal;
	private float throwColliderRadiusLarge;
	///////////////////////////////////////////////////////////
	private bool destroyFlg=false;
	//ゴリアテ/////////////////////////////////////////////////////
	private float quakeTimeStart;
	//上海/////////////////////////////////////////////////////
	private int laserCount;
	//ぽかぽか隊////////////////////////////////////////////
	private GameObject pokapokaAttack;
	/// <summary>
	/// pokapokaAttack2 is switched on every frame of pokapoka; pokapokaAttack is switched on only
	/// when the 2 s timeout elapses. Both are switched off whenever the doll is not attacking.
	/// </summary>
	private GameObject pokapokaAttack2;
	/// <summary>
	/// Attack aura, parented to the doll on the first attack frame and destroyed in any frame where
	/// actionStatus is not ATTACK.
	/// </summary>
	private GameObject dollEffect2;
	private PokapokaAttackScript pokapokaAttackScript;
	///////////////////////////////////////////////////////////
	//ドールタッチ////////////////////////////////////////
	private GameObject dollTouchAlice;
	private GameObject dollTouchLance;
	private DollTouchLanceScript dollTouchLanceScript;
	//開散///////////////////////////////////////////////
	private bool followWallFlg;
	private float followWallTime;
	/// <summary>
	/// Dispersal step. Another script writes 1 along with KaisanDollPosition; FREE then walks
	/// there, sets 2 and starts Time6, which resets it to 0 after 2 s. It is also cleared when no
	/// complete path exists or the doll leaves FREE.
	/// </summary>
	private int kaisanState;
	private Vector3 kaisanDollPosition;
	//ダメージ用///////////////////////////////////////////////
	private float damegeTimeCount;
	//チャペル
	private int disappearState;

	/// <summary>
	/// Runs before Start and before any other script can touch the new instance, so dollKind here
	/// comes from the prefab's serialized value. Sets hpMax, caches the throw trigger radii and
	/// disables navigation until a state enables it.
	/// </summary>
	private void Awake() {
		if(dollKind==GameSystemScript.DOLLKIND.LONDON){
			hpMax=6;
		}
		// OEDO and GOLYAT get no throw-trigger setup, and the collider code in Update skips them
		// with the same test.
		if(dollKind!=GameSystemScript.DOLLKIND.OEDO && dollKind!=GameSystemScript.DOLLKIND.GOLYAT){
			throwCollider=gameObject.GetComponent<SphereCollider>();
			throwCollider.enabled=true;
			throwColliderRadiusNormal=throwCollider.radius;
			throwColliderRadiusLarge=throwColliderRadiusNormal*3;
		}
		// Provisional; Start replaces it with the Animation on the chosen model child, which every
		// CrossFade uses.
		_animation=GetComponent<Animation>();
		actionStatus=GameSystemScript.DOLLACTIONSTATUS.INITIALIZE;
		line=GetComponent<LineRenderer>();
		trn=transform;
		navMeshAgent=gameObject.GetComponent<NavMeshAgent>();
		navMeshAgent.angularSpeed =400;
		navMeshAgent.enabled=false;
		// The touch child stays hidden until the doll first enters FREE or FOLLOW.
		dollTouchAlice=transform.FindChild("DollTouchAlice").gameObject;
		dollTouchAlice.SetActive(false);
	}
	private void Start() {
		// Reads player references from GameSystemScript statics, so those must be filled before
		// any doll starts.
		player = GameSystemScript.player;
		playerScript = GameSystemScript.playerScript;
		yubi = GameSystemScript.yubi;
		controller=GetComponent<CharacterController>();
		// Only plain ranged dolls own the two pokapoka hitboxes. They start inactive, and the
		// DollKind passed on lets the hitbox know its owner's kind.
		if(dollKind==GameSystemScript.DOLLKIND.SHANGHAI || dollKind==GameSystemScript.DOLLKIND.HOURAI || dollKind==GameSystemScript.DOLLKIND.LONDON){
			if(powerUp==0){
				pokapokaAttack=gameObject.transform.Find("PokapokaAttack").gameObject;
				pokapokaAttackScript=pokapokaAttack.GetComponent<PokapokaAttackScript>();
				pokapokaAttackScript.DollKind=dollKind;
				pokapokaAttack2=gameObject.transform.Find("PokapokaAttack2").gameObject;
				pokapokaAttack.active=false;
				pokapokaAttack2.active=false;
			}
		}

		GameObject dollModel=null;
		// Picks the visible model child; a dollKind outside these five cases leaves dollModel null
		// and the Animation lookup below fails.
		switch(dollKind){
			case GameSystemScript.DOLLKIND.SHANGHAI:
				if(powerUp>0){
					// Shared clips are loaded by the first doll that needs them; later dolls see a
					// non-null static and skip the Resources.Load.
					if(GameSystemScript.seLance==null){
						string load="Se/49677__soundauthor1__energy-short-sword-6";
						GameSystemScript.seLance=Resources.Load(load, typeof(AudioClip)) as AudioClip;
					}
				}
				if(powerUp==1){
					dollModel=gameObject.transform.Find("ShanghaiLance_Model").gameObject;
				}
				if(powerUp==2){
					dollModel=gameObject.transform.Find("ShanghaiShield_Model").gameObject;
				}
				if(powerUp>0){
					// Lance hitbox sits on the weapon bone of the model. It stays disabled until
					// Time3 enables it partway through a swing, and Update disables it again when
					// the attack animation stops.
					lanceAttack=dollModel.transform.Find("zCenter/zKosi/zArm_R_/zLance/LanceAttack").gameObject;
					lanceCollider=lanceAttack.GetComponent<BoxCollider>();
					lanceAttackScript=lanceAttack.GetComponent<LanceAttackScript>();
					lanceCollider.enabled=false;
				}
				else{
					dollModel=gameObject.transform.Find("Shanghai_Model").gameObject;
				}
				break;
			case GameSystemScript.DOLLKIND.HOURAI:
				dollModel=gameObject.transform.Find("Hourai_Model").gameObject;
				break;
			case GameSystemScript.DOLLKIND.LONDON:
				dollModel=gameObject.transform.Find("London_Model").gameObject;
				break;
			case GameSystemScript.DOLLKIND.OEDO:
				dollModel=gameObject.transform.Find("Oedo_Model").gameObject;
				break;
			case GameSystemScript.DOLLKIND.GOLYAT:
				dollModel=gameObject.transform.Find("Golyat_Model").gameObject;
				break;
		}
		_animation=dollModel.GetComponent<Animation>();
		if(GameSystemScript.seGolyatSe==null){
			string load3="Se/51429__soundauthor2__volcano-eruption";
			GameSystemScript.seGolyatSe=Resources.Load(load3, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.seLaser==null){
			string load7="Se/36847__soundauthor3__laserrocket2";
			GameSystemScript.seLaser=Resources.Load(load7, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.sePoko==null){
			string load8="Se/124905__soundauthor4__beeps-5";
			GameSystemScript.sePoko=Resources.Load(load8, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.seDollEffect==null){
			string load9="Se/171498__soundauthor5__slide";
			GameSystemScript.seDollEffect=Resources.Load(load9, typeof(AudioClip)) as AudioClip;
		}
		if(GameSystemScript.seDollShot==null){
			string load10="Se/156471__soundauthor6__bepp";
			GameSystemScript.seDollShot=Resources.Load(load10, typeof(AudioClip)) as AudioClip;
		}
		// Lance and shield dolls are recognised by their clone name; only these get
		// dollTouchLanceScript, which the near-range attack branch reads every frame.
		if(gameObject.name=="ShanghaiLance(Clone)" || gameObject.name=="ShanghaiShield(Clone)"){
			dollTouchLance=transform.FindChild("DollTouchLance").gameObject;
			dollTouchLanceScript=dollTouchLance.GetComponent<DollTouchLanceScript>();
			dollTouchLance.SetActive(false);
		}
	}

	private void Update() {
		// One-time disappear step: stop the controller, remove elemental effects and the aura,
		// clear the player's held-doll kind, and schedule Time1 0.6 s later.
		if(disappearState==1){
			disappearState=2;
			controller.enabled=false;
			DeleteEffect();
			if(dollEffect2!=null){
				Destroy(dollEffect2.gameObject);
				dollEffect2=null;
			}
			playerScript.IthasDollKind=GameSystemScript.DOLLKIND.NOTHING;
			StartCoroutine(Time1(0.6f));
		}
		// While disappearing, only the sinking runs; everything below is skipped until Time1
		// destroys the object.
		if(disappearState==2){
			sit+=1*Time.deltaTime;
			_animation.CrossFade(sittingAnimation.name);
			trn.position=new Vector3(trn.position.x,trn.position.y-sit,trn.position.z);
			return;
		}
		// When the global flag is 0 or 1, all remaining doll logic is paused for this frame.
		if(GameSystemScript.shanghaiOutFlg==0 || GameSystemScript.shanghaiOutFlg==1 ){
			return;
		}
		//リーチの消去
		if(lanceCollider!=null){
			if(!_animation.IsPlaying(attackAnimation.name)){
				lanceCollider.enabled=false;
			}
		}
		//スタン解除
		if(dollDamage==1){
			dollDamage=2;
			StartCoroutine(Time2(0.5f));
		}
		// With player control off, attacking dolls stop navigating and do nothing else.
		if(!GameSystemScript.isControllable && actionStatus==GameSystemScript.DOLLACTIONSTATUS.ATTACK){
			navMeshAgent.enabled=false;
			return;
		}
		damegeTimeCount+=Time.deltaTime;
		movement=new Vector3(0,0,0);
		//ゴリアテとオーエドラー
		if(dollKind==GameSystemScript.DOLLKIND.GOLYAT || dollKind==GameSystemScript.DOLLKIND.OEDO){
			actionStatus2=GameSystemScript.DOLLACTIONSTATUS2.NORMAL;
			actionStatus3=GameSystemScript.DOLLACTIONSTATUS3.NORMAL;
			actionStatus4=GameSystemScript.DOLLACTIONSTATUS4.NORMAL;
		}
		//炎ダメージ
		switch(actionStatus2){
			case GameSystemScript.DOLLACTIONSTATUS2.NORMAL:
				//何もなし
			break;
			case GameSystemScript.DOLLACTIONSTATUS2.FIRE0:
				// Start time set 10 s in the past so the first tick on the next frame passes the 2
				// s check at once; after that it ticks every 2 s.
				fireEffect=Instantiate(GameSystemScript.dollFire,trn.position,Quaternion.Euler(-90,0,0)) as GameObject;
				actionStatus2=GameSystemScript.DOLLACTIONSTATUS2.FIRE;
				fireTimeStart=Time.time-10;
			break;
			case GameSystemScript.DOLLACTIONSTATUS2.FIRE:
				fireEffect.transform.position=new Vector3(trn.position.x,trn.position.y+0.2f,trn.position.z);
				// Ticks only while hp > 1, so burning alone stops dealing damage at 1 hp.
				if(fireTimeStart+2<Time.time && hp>1){
					GameSystemScript.DollDamage(gameObject,1,GameSystemScript.seFire,null,fireEffect.transform);
					fireTimeStart=Time.time;
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS2.FIRE2:
			
			break;			
		}
		// Entering FOLLOW puts out the fire. The same check exists for poison and ice below.
		if(actionStatus2==GameSystemScript.DOLLACTIONSTATUS2.FIRE && actionStatus==GameSystemScript.DOLLACTIONSTATUS.FOLLOW){
			actionStatus2=GameSystemScript.DOLLACTIONSTATUS2.NORMAL;
			if (fireEffect!=null) {
				Destroy(fireEffect);
			}
		}
		//毒ダメージ
		switch(actionStatus3){
			case GameSystemScript.DOLLACTIONSTATUS3.NORMAL:
				//何もなし
			break;
			case GameSystemScript.DOLLACTIONSTATUS3.POISON0:
				poisonEffect=Instantiate(GameSystemScript.dollPoison,trn.position,Quaternion.Euler(-90,0,0)) as GameObject;
				actionStatus3=GameSystemScript.DOLLACTIONSTATUS3.POISON;
				poisonTimeStart=Time.time-10;
			break;
			case GameSystemScript.DOLLACTIONSTATUS3.POISON:
				poisonEffect.transform.position=new Vector3(trn.position.x,trn.position.y+0.2f,trn.position.z);
				if(poisonTimeStart+2<Time.time && hp>1){
					GameSystemScript.DollDamage(gameObject,1,GameSystemScript.seFire,null,poisonEffect.transform);
					poisonTimeStart=Time.time;
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS3.POISON2:
			
			break;			
		}
		if(actionStatus3==GameSystemScript.DOLLACTIONSTATUS3.POISON && actionStatus==GameSystemScript.DOLLACTIONSTATUS.FOLLOW){
			actionStatus3=GameSystemScript.DOLLACTIONSTATUS3.NORMAL;
			if (poisonEffect!=null) {
				Destroy(poisonEffect);
			}
		}
		//雪ダメージ
		switch(actionStatus4){
			case GameSystemScript.DOLLACTIONSTATUS4.NORMAL:
				//何もなし
			break;
			case GameSystemScript.DOLLACTIONSTATUS4.ICE0:
				iceEffect=Instantiate(GameSystemScript.dollIce,trn.position,Quaternion.Euler(-90,0,0)) as GameObject;
				actionStatus4=GameSystemScript.DOLLACTIONSTATUS4.ICE;
				iceTimeStart=Time.time-10;
			break;
			case GameSystemScript.DOLLACTIONSTATUS4.ICE:
				iceEffect.transform.position=new Vector3(trn.position.x,trn.position.y+0.2f,trn.position.z);
				if(iceTimeStart+2<Time.time && hp>1){
					GameSystemScript.DollDamage(gameObject,1,GameSystemScript.seIce,null,iceEffect.transform);
					iceTimeStart=Time.time;
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS4.ICE2:
			
			break;			
		}
		if(actionStatus4==GameSystemScript.DOLLACTIONSTATUS4.ICE && actionStatus==GameSystemScript.DOLLACTIONSTATUS.FOLLOW){
			actionStatus4=GameSystemScript.DOLLACTIONSTATUS4.NORMAL;
			if (iceEffect!=null) {
				Destroy(iceEffect);
			}
		}
		// Any non-NORMAL element, including the spawn and ended stages, overrides the current
		// state with FREE before the state switch runs.
		if(actionStatus2!=GameSystemScript.DOLLACTIONSTATUS2.NORMAL || ActionStatus3 !=GameSystemScript.DOLLACTIONSTATUS3.NORMAL || actionStatus4   !=GameSystemScript.DOLLACTIONSTATUS4.NORMAL){
			actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
		}
		//ダメージ中攻撃ストップ
		if(actionStatus2==GameSystemScript.DOLLACTIONSTATUS2.FIRE || actionStatus3==GameSystemScript.DOLLACTIONSTATUS3.POISON || actionStatus4==GameSystemScript.DOLLACTIONSTATUS4.ICE){
			if(target2!=null && target2.tag=="Item"){
				ItemScript itemScript=target2.GetComponent<ItemScript>();
				ArrayList unitArray = itemScript.UnitArray;
				ArrayList unitScriptArray=itemScript.UnitScriptArray;
				int deleteNum = unitArray.IndexOf (gameObject);
				if (deleteNum != -1) {	
					unitArray.RemoveAt (deleteNum);
					unitScriptArray.RemoveAt(deleteNum);
					return;
				}
			}
		}
		//画面外から帰ってくるやつ
		if(actionStatus!=GameSystemScript.DOLLACTIONSTATUS.ATTACK){
			if(dollKind==GameSystemScript.DOLLKIND.SHANGHAI || dollKind==GameSystemScript.DOLLKIND.HOURAI || dollKind==GameSystemScript.DOLLKIND.LONDON){
				if(dollEffect2!=null){
					Destroy(dollEffect2.gameObject);
					dollEffect2=null;
				}
				if(powerUp==0){
					pokapokaAttack.active=false;
					pokapokaAttack2.active=false;
				}
			}
		}
		if(dollKind!=GameSystemScript.DOLLKIND.OEDO && dollKind!=GameSystemScript.DOLLKIND.GOLYAT){//本編で出せるやつ
			//Doll一部レンジ戻す
			if(dollTouchAlice!=null){
				// FREE sets the large radius itself; ATTACK and CONVEYANCE keep whatever radius
				// they had, and every other state restores the normal one.
				if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.FREE
					|| actionStatus==GameSystemScript.DOLLACTIONSTATUS.ATTACK
					|| actionStatus==GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE){
						//処理なし
				}
				else{
					throwCollider.radius=throwColliderRadiusNormal;
				}
			}
			
			// The throw trigger is off while following or carrying and on in every other state.
			if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.FOLLOW || actionStatus==GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE){
				throwCollider.enabled=false;
			}
			else{
				throwCollider.enabled=true;
			}
		}
		if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.ATTACK && dollTouchLance!=null){
			dollTouchLance.SetActive(true);
		}
		// Any state other than FREE cancels a pending or running dispersal.
		if(actionStatus!=GameSystemScript.DOLLACTIONSTATUS.FREE && kaisanState>=1){
			kaisanState=0;
		}
		//アクションごとの処理/////////////////////////////////////////////////////////////
		switch(actionStatus){
			// Held by an enemy: the doll is pinned to target's position. It is released to FREE
			// with a catch sound once target2 is within 1.5 units (e.g. 1.2 releases, 1.6 does
			// not), or at once if target is gone.
			case GameSystemScript.DOLLACTIONSTATUS.ENEMYTAKE:
				controller.enabled=false;
				if(target!=null){
					navMeshAgent.enabled=false;
					gameObject.transform.position=target.transform.position;
					Vector3 targetMove=target2.transform.position-transform.position;
					float dis01=targetMove.magnitude;
					//総統府で使用
					if(dis01<1.5f){
						AudioSource.PlayClipAtPoint(GameSystemScript.seCatch, transform.position,SystemScript.volumeSE);
						actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
						target2=null;
					}
				}
				else{
					actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
				}
				_animation.CrossFade(idleAnimation.name);		
			break;				
			// Plays the sitting pose for one frame, then waits in INITIALIZE2 for an outside
			// command.
			case GameSystemScript.DOLLACTIONSTATUS.INITIALIZE:
				controller.enabled=false;
				_animation.CrossFade(sittingAnimation.name);
				actionStatus=GameSystemScript.DOLLACTIONSTATUS.INITIALIZE2;
			break;
			case GameSystemScript.DOLLACTIONSTATUS.INITIALIZE2:
				//何もなし
			break;
			case GameSystemScript.DOLLACTIONSTATUS.FREE:	
				if(dollTouchAlice.activeSelf==false){
					dollTouchAlice.SetActive(true);
				}
				// GOLYAT does nothing in FREE and skips gravity and movement for this frame.
				if(dollKind==GameSystemScript.DOLLKIND.GOLYAT){
					//行動なし
					return;
				}
				controller.enabled=false;
				navMeshAgent.enabled=true;
				// Enlarged trigger makes an idle doll easier to pick up or touch.
				throwCollider.radius=throwColliderRadiusLarge;
				_animation.CrossFade(idleAnimation.name);
				//開散フラグ中は指定場所に移動するだけ
				if(kaisanState>=1){
					// A dispersal target is used only when a complete path exists; otherwise
					// dispersal is dropped and the doll stays put.
					NavMeshPath kaisanNaviPath = new NavMeshPath();
					navMeshAgent.CalculatePath(kaisanDollPosition,kaisanNaviPath);
					if(kaisanNaviPath.status==NavMeshPathStatus.PathComplete) { // Success
						navMeshAgent.SetDestination(kaisanDollPosition);
						if(kaisanState==1){
							kaisanState=2;
							StartCoroutine(Time6(2));
						}
					}
					else{
						kaisanState=0;
					}
				}
				else{
					// Setting the destination to its own position holds the agent still.
					navMeshAgent.SetDestination(trn.position);
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS.FOLLOW:
				navMeshAgent.enabled=true;
				if(dollTouchAlice.activeSelf==false){
					dollTouchAlice.SetActive(true);
				}
				if(followWallFlg==true){
					followWallTime+=Time.deltaTime;
				}
				if(controller.enabled!=false){
					controller.enabled=false;
				}
				if(targetPosition !=null){
					if(navMeshAgent.enabled==false){
						navMeshAgent.enabled=true;
					}
					// Non-London dolls match AliceSpeed. London slows to 90% once within 2 units
					// of its destination, so it trails slightly behind.
					if(navMeshAgent!=null &&dollKind!=GameSystemScript.DOLLKIND.LONDON){
						navMeshAgent.speed=GameSystemScript.AliceSpeed();
					}
					else{
						if(navMeshAgent.remainingDistance<2){
							navMeshAgent.speed=GameSystemScript.AliceSpeed()*0.9f;
						}
						else{
							navMeshAgent.speed=GameSystemScript.AliceSpeed();
						}
					}
					// Group attack overrides the speeds above with AliceSpeed + 1.
					if(GameSystemScript.tairetuAttack==true){
						navMeshAgent.speed=GameSystemScript.AliceSpeed()+1;
					}
					followWallFlg=false;
					NavMeshPath naviPath = new NavMeshPath();
					navMeshAgent.CalculatePath(targetPosition.transform.position,naviPath);
				
					// A complete path goes to targetPosition and stops within 0.5 units; a partial
					// or invalid one falls back to walking toward the player and marks
					// followWallFlg.
					if(naviPath.status==NavMeshPathStatus.PathComplete) { // Success
						navMeshAgent.SetDestination(targetPosition.transform.position);
						if(navMeshAgent.remainingDistance<0.5f){
							navMeshAgent.Stop();
						}
					}
					else{
						navMeshAgent.SetDestination(player.transform.position);
						if(navMeshAgent.remainingDistance<0.5f){
							navMeshAgent.Stop();
						}
						navMeshAgent.enabled=true;
						followWallTime=0;
						followWallFlg=true;
					}
				}
				_animation.Play(moveAnimation.name);
			break;
			// Pickup frame: snap to the hand point, match the player's facing, play the voice,
			// then move to ITHAS.
			case GameSystemScript.DOLLACTIONSTATUS.ITHAS0:
				trn.position=yubi.transform.position;
				trn.rotation=player.transform.rotation;
				DollVoice();
				actionStatus=GameSystemScript.DOLLACTIONSTATUS.ITHAS;
			break;
			// Held: the doll tracks the hand point each frame and registers itself as the player's
			// held doll.
			case GameSystemScript.DOLLACTIONSTATUS.ITHAS:
				controller.enabled=false;
				playerScript.IthasDollKind=dollKind;
				playerScript.IthasDoll=gameObject;
				
				navMeshAgent.enabled=false;
				trn.position=yubi.transform.position;
				trn.rotation=player.transform.rotation;
				// When the player's attack state is THROW or NOTHING, the doll switches to THROW
				// with throwFlg false, so the launch setup runs next frame.
				if(playerScript.AliceAttackState==GameSystemScript.ALICEATTACKSTATE.THROW || playerScript.AliceAttackState==GameSystemScript.ALICEATTACKSTATE.NOTHING){
					actionStatus=GameSystemScript.DOLLACTIONSTATUS.THROW;
					playerScript.AliceAttackState=GameSystemScript.ALICEATTACKSTATE.NOTHING;
					throwFlg=false;
				}
				_animation.CrossFade(idleAnimation.name);					
			break;
			case GameSystemScript.DOLLACTIONSTATUS.THROW:
				controller.enabled=true;
				if(throwFlg==false){
					StartCoroutine(Time5(0.5f));
					// Launch starts at player-local (0, 0.65, -0.2). Forward comes from the
					// rotation copied from the player while held.
					trn.position=player.transform.TransformPoint(0,0.65f,-0.20f);
					moveDirection = trn.TransformDirection(Vector3.forward);
					playerScript.AliceAttackState=GameSystemScript.ALICEATTACKSTATE.NOTHING;
					navMeshAgent.enabled=false;
					lastJumpButtonTime=Time.time;
					throwFlg=true;
					ApplyJumping();
					_animation[flyAnimation.name].speed=2;
					_animation.CrossFade(flyAnimation.name);
					playerScript.AliceAttackState=GameSystemScript.ALICEATTACKSTATE.NOTHING;
					// Thrown OEDO explodes after 0.7 s and GOLYAT quakes after 0.7 s; neither
					// returns to FREE on landing.
					if(dollKind==GameSystemScript.DOLLKIND.OEDO){
						StartCoroutine(BombTime(0.7f));
					}
					if(dollKind==GameSystemScript.DOLLKIND.GOLYAT){
						StartCoroutine(QuakeTime(0.7f));
					}
				}
				if(throwFlg==true){
					if(dollKind==GameSystemScript.DOLLKIND.GOLYAT){
						// GOLYAT grows by 50 per second until its scale passes 25, and flies flat
						// without vertical speed.
						if(transform.localScale.x<25){
							transform.localScale += new Vector3(50,50,50) * Time.deltaTime;
						}
						movement = moveDirection * throwSpeed + new Vector3(0, 0, 0);
					}
					else{
						// E.g. forward (0,0,1) at speed 3 with verticalSpeed 5.48 moves (0, 5.48,
						// 3) per second, scaled by deltaTime.
						movement = moveDirection * throwSpeed + new Vector3(0, verticalSpeed, 0);
					}
					movement *= Time.deltaTime;
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS.ATTACK:
				if(dollKind==GameSystemScript.DOLLKIND.GOLYAT){//本編で出せないやつ//本編で出せないやつ
					return;
				}//本編で出せないやつ
				controller.enabled=true;
				attackDistance=1;
				navMeshAgent.enabled=false;
				float dis=1;
				dis=1;
				if(target!=null){
					if(navMeshAgent!=null &&dollKind!=GameSystemScript.DOLLKIND.LONDON){
						navMeshAgent.speed=GameSystemScript.AliceSpeed()-3;
					}
					else{
						navMeshAgent.speed=(GameSystemScript.AliceSpeed()-3)*0.9f;
					}
					// Plain dolls use ranged fire, or pokapoka melee for LONDON and at 1 hp;
					// powered-up dolls use the lance branch.
					if(powerUp==0){//上海、蓬莱、ロンドン遠距離
						Vector3 targerPosition= new Vector3(target.transform.position.x,trn.position.y,target.transform.position.z);
						trn.LookAt(targerPosition);
						// First attack frame: spawn the aura with a sound, enable the agent, reset
						// the laser counter and start the timer. Attacks begin on later frames.
						if(attackFlg==false){
							if(dollEffect2==null){
								dollEffect2=Instantiate(GameSystemScript.dollEffect,trn.position,Quaternion.identity) as GameObject;
								dollEffect2.transform.parent=gameObject.transform;
								AudioSource.PlayClipAtPoint(GameSystemScript.seDollEffect,dollEffect2.transform.position,SystemScript.volumeSE);
							}
							navMeshAgent.enabled=true;
							attackFlg=true;
							laserCount=0;
							attckStartTime=Time.time;
						}
						else if(hp>1 && dollKind!=GameSystemScript.DOLLKIND.LONDON){
							RaycastHit hit;
							// Ray mask covers layers 10, 12, 13 and 15. A shot needs a hit tagged
							// Enemy, Boss or Barricade within 100 units and 2 s since the last
							// attack.
							LayerMask layerMask= 1<<10 |1<<12 |1<<13 |1<<15;
								if (Physics.Raycast (transform.position, transform.forward, out hit, 100, layerMask)) {
									if (hit.collider.tag=="Enemy" || hit.collider.tag=="Boss" || hit.collider.tag=="Barricade") {
										if(Time.time>attckStartTime+attackTimeOut){
											if(laserCount>=2){
												LaserAttack();
											}
											else{
												ShotAttack();
											}
										}
									}
								}
								Debug.DrawRay (transform.position, transform.forward*100, Color.red);
						}else{
								PokapokaAttack();
						}		
						shotDistance=2;	
						// Movement is an unscaled direction times deltaTime, so the doll creeps at
						// 1 unit per second: back when closer than 2, forward when farther than 3.
						float dis2=Vector3.Distance(target.transform.position, trn.position);
						if(hp>1 && dollKind!=GameSystemScript.DOLLKIND.LONDON){
							if(dis2<shotDistance){
								movement = trn.TransformDirection(-Vector3.forward);
								movement *= Time.deltaTime;
							}
							if(dis2>shotDistance+dis){
								movement = trn.TransformDirection(Vector3.forward);
								movement *= Time.deltaTime;
							}
							_animation.CrossFade(shotAnimation.name);
						}
						else{
							// Melee dolls close to within 0.5 units of the target.
							if(dis2>0.5f){
								movement = trn.TransformDirection(Vector3.forward);
								movement *= Time.deltaTime;
							}
						}
					}
					else{//近距離
						attackDistance=2.5f;
						float dis3=Vector3.Distance(target.transform.position, trn.position);
						Vector3 targerPosition2= new Vector3(target.transform.position.x,trn.position.y,target.transform.position.z);
						trn.LookAt(targerPosition2);
						if(attackFlg==false){
							if(dollEffect2==null){
								dollEffect2=Instantiate(GameSystemScript.dollEffect,trn.position,Quaternion.identity) as GameObject;
								dollEffect2.transform.parent=gameObject.transform;
								AudioSource.PlayClipAtPoint(GameSystemScript.seDollEffect,dollEffect2.transform.position,SystemScript.volumeSE);
							}
							navMeshAgent.enabled=true;
							attackFlg=true;
							attckStartTime=Time.time;
						}
						else{
							RaycastHit hit3;
							LayerMask layerMask3= 1<<10 |1<<12 |1<<13 |1<<15;
								if (Physics.Raycast (transform.position, transform.forward, out hit3, 100, layerMask3)) {
									if (hit3.collider.tag=="Enemy" || hit3.collider.tag=="Boss" || hit3.collider.tag=="Barricade") {
										// The touch lance script raises LanceAttackFlg. The swing
										// starts only when no attack animation is playing, and
										// Time3 arms the hitbox and clears the flag 1.1 s later.
										if(dollTouchLanceScript.LanceAttackFlg==true && _animation.IsPlaying(attackAnimation.name)==false ){
											_animation.CrossFade(attackAnimation.name);
											StartCoroutine(Time3(1.1f));
											attckStartTime=Time.time;
										}
										if(dollTouchLanceScript.LanceAttackFlg==false && _animation.IsPlaying(attackAnimation.name)==false){
											movement = trn.TransformDirection(Vector3.forward);
											movement *= Time.deltaTime;
										}
									}
								}
								Debug.DrawRay (transform.position, transform.forward*100, Color.red);
						}
						//攻撃モーション中は移動しない
						if(_animation.IsPlaying(attackAnimation.name)==false){
							if(dis3>attackDistance){
								movement = trn.TransformDirection(Vector3.forward);
								movement *= Time.deltaTime;
							}
						}
					}
				}
				else{
					// Losing the target ends the attack.
					actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
				}
			break;
			case GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE:
				if(dollKind==GameSystemScript.DOLLKIND.GOLYAT){//本編で出せないやつ//本編で出せないやつ
						return;
				}//本編で出せないやつ
				actionInitializeFlg=false;
				if(navMeshAgent!=null &&dollKind!=GameSystemScript.DOLLKIND.LONDON){
					navMeshAgent.speed=GameSystemScript.AliceSpeed()-3;
				}
				else{
					navMeshAgent.speed=(GameSystemScript.AliceSpeed()-3)*0.9f;
				}
				// Faces the item horizontally, using the carry point's height; targetItem and
				// target must both be set on entering CONVEYANCE.
				trn.LookAt(new Vector3(targetItem.transform.position.x,target.transform.position.y,targetItem.transform.position.z));
				controller.enabled=false;
				navMeshAgent.enabled=false;
				//動いてないときの処理
				if(GameObject.FindGameObjectWithTag("MainCamera")!=null){
					// While the item's agent is off (item at rest), the doll eases toward its
					// carry point at a rate of 1 per second; while the item moves, or with no main
					// camera, it snaps to the point.
					if(targetItem.GetComponent<NavMeshAgent>().enabled==false){
						trn.position=Vector3.Lerp(trn.position, target.transform.position, 1 * Time.deltaTime);
					}
					else{
						trn.position=target.transform.position;
					}
				}
				else{
					trn.position=target.transform.position;
				}
				_animation.CrossFade(carryAnimation.name);
			break;
			case GameSystemScript.DOLLACTIONSTATUS.DISAPPEAR2:
				controller.enabled=false;
			break;
			case GameSystemScript.DOLLACTIONSTATUS.TEST:
				controller.enabled=false;
				GameObject tes=trn.Find("Mesh").gameObject;
			break;
			
			case GameSystemScript.DOLLACTIONSTATUS.QUAKE:
				// Repeats a small horizontal shake every 0.1 s until Time4 destroys the doll.
				if(quakeTimeStart + 0.1f < Time.time){
					iTween.ShakePosition(gameObject,iTween.Hash("x",-0.5));
					quakeTimeStart=Time.time;
				}
				break;

		}
		// In the Room scene, no gravity or controller movement is applied.
		if(Application.loadedLevelName=="Room" ){
			return;
		}
		ApplyGravity ();
		
		// Move runs only with the controller enabled and a non-zero movement, so collisionFlags
		// keep their last value while the doll is still; ApplyGravity reads them before this call.
		if(controller.enabled){
			Vector3 moveDistance = movement;
			if (moveDistance != Vector3.zero) {
				collisionFlags = controller.Move (moveDistance);
			}
		}
	}
	//エフェクトとか キル時
	private void DeleteEffect(){
		if (fireEffect!=null) {
			Destroy(fireEffect);
			actionStatus2=GameSystemScript.DOLLACTIONSTATUS2.FIRE2;
		}
		if (poisonEffect!=null) {
			Destroy(poisonEffect);
			actionStatus3=GameSystemScript.DOLLACTIONSTATUS3.POISON2;
		}
		if (iceEffect!=null) {
			Destroy(iceEffect);
			actionStatus4=GameSystemScript.DOLLACTIONSTATUS4.ICE2;
		}
	}
	//ぽかぽか攻撃
	private void PokapokaAttack(){
		// The secondary hitbox is switched on every call. The main hitbox is switched on with
		// damage 3 (LONDON) or 1 whenever 2 s have passed, and stays on until the doll leaves
		// ATTACK.
		pokapokaAttack2.active=true;
		if(Time.time>attckStartTime+attackTimeOut){
			pokapokaAttack.active=true;
			if(dollKind==GameSystemScript.DOLLKIND.LONDON){
				pokapokaAttackScript.Damage=3;
			}
			else{
				pokapokaAttackScript.Damage=1;
			}
			attckStartTime=Time.time;
		}
		
		_animation.CrossFade(pokapokaAnimation.name);
	}
	//通常攻撃
	private void ShotAttack(){
		AudioSource.PlayClipAtPoint(GameSystemScript.seDollShot,transform.position,SystemScript.volumeSE);
		// Bullet spawns 0.27 above the doll's origin with its facing. SHANGHAI fires damage 3 at
		// speed 4; every other kind fires damage 2 at speed 3.
		GameObject shot=Instantiate(GameSystemScript.dollBullet,new Vector3(trn.position.x,trn.position.y+0.27f,trn.position.z),trn.rotation) as GameObject;
		DollBulletScript shotScript=shot.GetComponent<DollBulletScript>();
		float speed=0.0f;
		int damege=0;
		
		if(dollKind==GameSystemScript.DOLLKIND.SHANGHAI){
			damege=3;
			speed=4;
		}
		if(dollKind!=GameSystemScript.DOLLKIND.SHANGHAI){
			damege=2;
			speed=3;
		}
		
		shotScript.Speed=speed;
		shotScript.Damage=damege;
		shotScript.DollKind=dollKind;
		
		attckStartTime=Time.time;
		// After the second shot, the next eligible frame fires a laser instead.
		laserCount++;
		
		_animation.CrossFade(shotAnimation.name);
	}
	//三回連続打ちは上位
	private void LaserAttack(){
		// Laser prefab carries its hit logic on the DollLaserAttack child, which gets the owner's
		// kind.
		GameObject laser=Instantiate(GameSystemScript.dollLaser,new Vector3(trn.position.x,trn.position.y+0.27f,trn.position.z),trn.rotation) as GameObject;
		GameObject shot=laser.transform.Find("DollLaserAttack").gameObject;
		DollLaserAttackScript shotScript=shot.GetComponent<DollLaserAttackScript>();
		shotScript.DollKind=dollKind;
		
		attckStartTime=Time.time;
		laserCount=0;
		
		_animation.CrossFade(shotAnimation.name);
	}

	public GameObject TargetPosition{		//ドロップされるときの窓用目的地
		get{
			return targetPosition;
		}
		set{
			targetPosition=value;
		}
	}
	public GameSystemScript.DOLLACTIONSTATUS ActionStatus{
		get{
			return actionStatus;
		}
		set{
			// Main command entry for other scripts; the new state takes effect in the next
			// Update's switch.
			actionStatus=value;
		}
	}
	public GameSystemScript.DOLLACTIONSTATUS2 ActionStatus2{
		get{
			return actionStatus2;
		}
		set{
			actionStatus2 =value;
		}
	}
	public GameSystemScript.DOLLACTIONSTATUS3 ActionStatus3{
		get{
			return actionStatus3;
		}
		set{
			actionStatus3 =value;
		}
	}
		public GameSystemScript.DOLLACTIONSTATUS4 ActionStatus4{
		get{
			return actionStatus4;
		}
		set{
			actionStatus4 =value;
		}
	}
		public int Test{		
		get{
			return test;
		}
		set{
			test=value;
		}
	}
	//////////////////////////////////////////////////
	//その配下はキャラコン
	private void ApplyJumping () {
				verticalSpeed = CalculateJumpVerticalSpeed (jumpHeight);
				verticalSpeedLoss=verticalSpeed-1;
				SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Marks the jump as started so ApplyGravity can report the apex once.
	/// </summary>
	private void DidJump () {
		jumping = true;
		jumpingReachedApex = false;
		
		lastJumpTime = Time.time;
		lastJumpButtonTime = -10;
	}
	/// <summary>
	/// Runs every frame after the state switch, in every state; vertical speed falls by 15 per
	/// second until the doll is grounded at or below the landing threshold.
	/// </summary>
	private void ApplyGravity (){
		// When we reach the apex of the jump we send out a message
		if (jumping && !jumpingReachedApex && verticalSpeed <= 0.0f) {
			jumpingReachedApex = true;
			SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
		}
		if (IsGrounded() && verticalSpeed <= verticalSpeedLoss) {
			verticalSpeed=0;
			// A thrown doll lands and becomes FREE, except OEDO and GOLYAT, whose coroutines
			// remove them.
			if(throwFlg==true && actionStatus==GameSystemScript.DOLLACTIONSTATUS.THROW && dollKind!=GameSystemScript.DOLLKIND.OEDO && dollKind!=GameSystemScript.DOLLKIND.GOLYAT){
				actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
			}
		}
			else {
			verticalSpeed -= gravity * Time.deltaTime;
		}
	}
	//ジャンプの高さ計算
	private float CalculateJumpVerticalSpeed (float targetJumpHeight) {
		// From the jump height and gravity we deduce the upwards speed for the character to reach at the apex.
		return Mathf.Sqrt (targetJumpHeight * gravity);
	}

	/// <summary>
	/// Based on the last controller.Move result, which can be stale while the controller is
	/// disabled or idle.
	/// </summary>
	public bool IsGrounded () {
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	private void OnTriggerEnter (Collider other) {
		if(destroyFlg==true){
			return;
		}
		//投げられているときの処理
		if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.THROW){//投げの時に
			// A thrown OEDO or GOLYAT ignores every contact; their effects come from Bomb and
			// Quake.
			if(dollKind==GameSystemScript.DOLLKIND.OEDO || dollKind==GameSystemScript.DOLLKIND.GOLYAT){//オエド、ゴリアテは行動なし
					return;
			}
			//投げられてるときOK
			if(other.gameObject.name=="MarkBox"){
				attackFlg=false;
				actionStatus=GameSystemScript.DOLLACTIONSTATUS.FREE;
				Instantiate (GameSystemScript.enemyDamageEffect, trn.position, trn.rotation);
				AudioSource.PlayClipAtPoint(GameSystemScript.seAttack,transform.position,SystemScript.volumeSE);
				MarkBoxScript mark =other.gameObject.GetComponent<MarkBoxScript>();
				mark.Pop();
			}
		}
		//攻撃できそうなやつ(オエド、ゴリアテ以外) もしくは行動命令
		if(dollKind!=GameSystemScript.DOLLKIND.OEDO && dollKind!=GameSystemScript.DOLLKIND.GOLYAT){
			// Contacts count in FREE or THROW, or in any state while a group attack is on.
			if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.FREE || GameSystemScript.tairetuAttack==true||
			actionStatus==GameSystemScript.DOLLACTIONSTATUS.THROW){
				//敵対時
				if(other.gameObject.tag=="Enemy" || other.gameObject.tag=="Boss"){
					attackFlg=false;
					target=other.gameObject;
					// Contact damage only applies when thrown: 2, or 3 for LONDON. A free doll
					// just locks on.
					int damageHp=2;
					if(dollKind==GameSystemScript.DOLLKIND.LONDON){
						damageHp=3;
					}
					if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.THROW){
						Instantiate (GameSystemScript.enemyDamageEffect, trn.position, trn.rotation);
						AudioSource.PlayClipAtPoint(GameSystemScript.seAttack,transform.position,SystemScript.volumeSE);
						GameSystemScript.EnemyDamage(other.gameObject,damageHp,gameObject,gameObject.transform.position,GameSystemScript.ATTACKTYPE.THROW);
					}
					// Reachable only during a group attack, because the outer check otherwise
					// admits only FREE and THROW; it resets the player's command and attack
					// states.
					if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.ITHAS){
						playerScript.AliceCommandState=GameSystemScript.ALICECOMMANDSTATE.NOTHING;
						playerScript.AliceAttackState=GameSystemScript.ALICEATTACKSTATE.NOTHING;	
					}					
					// Attacking dolls leave the player's list so they stop counting as followers.
					int deleteNum0 = GameSystemScript.dollPlayerArray.IndexOf (gameObject);
					if (deleteNum0 >=0) {	
						GameSystemScript.DollPlayerRemoveAt(deleteNum0);
					}
					actionStatus=GameSystemScript.DOLLACTIONSTATUS.ATTACK;
				}
				//バリケード判定
				if(other.gameObject.tag=="Barricade"){
					BarricadeScript barricade=other.gameObject.GetComponent<BarricadeScript>();
					bool flg=false;
					// Blue barricades need BarricadeBlueEnable2 to allow this kind; green ones
					// always qualify.
					if(barricade.type==GameSystemScript.BARRICADETYPE.BLUE && GameSystemScript.BarricadeBlueEnable2(dollKind)==true){
						flg=true;
					}
					if(barricade.type==GameSystemScript.BARRICADETYPE.GREEN){
						flg=true;
					}
					if(flg==true){
						attackFlg=false;
						// Random.Range with ints excludes 6, so the doll picks one of
						// Position[0..5] as its attack point; Position needs at least six entries.
						int rand0=Random.Range(0,6);
						target=barricade.Position[rand0];
						int damage=1;
						if(dollKind==GameSystemScript.DOLLKIND.LONDON){
							damage=2;
						}
						if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.THROW){
							Instantiate (GameSystemScript.enemyDamageEffect, trn.position, trn.rotation);
							GameSystemScript.BarricadeDamage(other.gameObject,damage);
						}
						if(actionStatus==GameSystemScript.DOLLACTIONSTATUS.ITHAS){
							playerScript.AliceCommandState=GameSystemScript.ALICECOMMANDSTATE.NOTHING;
							playerScript.AliceAttackState=GameSystemScript.ALICEATTACKSTATE.NOTHING;	
						}					
						int deleteNum2 = GameSystemScript.dollPlayerArray.IndexOf (gameObject);
						if (deleteNum2 >=0) {	
							GameSystemScript.DollPlayerRemoveAt(deleteNum2);
						}
						actionStatus=GameSystemScript.DOLLACTIONSTATUS.ATTACK;
					}
				}
				//Itemレバー判定
				if(other.gameObject.tag=="Item"){
					target2=other.gameObject;
					ItemScript itemScript=target2.GetComponent<ItemScript>();
					// Joins only while the item has a free slot, the doll is not FREE (so thrown,
					// or any state during a group attack), and it is not already listed.
					if(itemScript.maxUnit>itemScript.UnitArray.Count){
						if(actionStatus!=GameSystemScript.DOLLACTIONSTATUS.FREE){
							AudioSource.PlayClipAtPoint(GameSystemScript.seCatch, transform.position,SystemScript.volumeSE);
							if(!itemScript.UnitArray.Contains(gameObject)){
								target=other.gameObject;
								targetItem=target2;
								DollScript dollScript=gameObject.GetComponent<DollScript>();
								// Both lists get the entry at the same index; the damage code in
								// Update removes from both with one index.
								itemScript.UnitArray.Add(gameObject);
								itemScript.UnitScriptArray.Add(dollScript);
								if(other.gameObject.tag!="Item"){
									print(targetItem);
								}
								actionStatus=GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE;
								int deleteNum = GameSystemScript.dollPlayerArray.IndexOf (gameObject);
								if (deleteNum >=0) {	
									GameSystemScript.DollPlayerRemoveAt(deleteNum);
								}
							}
						}
					}
				}
			}
		}
	}
	//オエドラー用/////////////////////////////////////////////////////
	private void Bomb(){
		// Acts only if this doll is still in the exist list, so a second call after removal does
		// nothing. It shrinks the exist list and the OEDO count, then destroys the doll.
		int exit = GameSystemScript.dollExistIDArray.IndexOf (gameObject.GetInstanceID());
		if(exit !=-1){
			controller.enabled=false;
			DeleteEffect();
			Instantiate(GameSystemScript.oedoBombEffect,transform.position,transform.rotation);
			GameSystemScript.DollExistRemoveAt(exit);
			if(dollKind==GameSystemScript.DOLLKIND.OEDO){
				GameDataScript.oedoNum--;
			}
			Destroy(gameObject);
		}
	}
	//ゴリアテ//////////////////////////////////////
	private void Quake(){
		// Runs once: it decrements the GOLYAT count, stops the controller, enters QUAKE and spawns
		// the impact effect, and Time4 removes the doll after 0.5 s.
		if(golyatFlg==false){
			GameDataScript.golyatNum--;
			controller.enabled=false;
			StartCoroutine(Time4(0.5f));
			golyatFlg=true;
			quakeTimeStart=Time.time;
			actionStatus=GameSystemScript.DOLLACTIONSTATUS.QUAKE;
			Instantiate(GameSystemScript.golyatAttackEffect,transform.position,transform.rotation);
		}
	}
	public GameObject Target{
		get{
			return target;
		}
		set{
			target = value;
		}
	}
	public GameObject Target2{
		get{
			return target2;
		}
		set{
			target2 = value;
		}
	}
	public bool HouseFlg{
		get{
			return houseFlg;
		}
		set{
			houseFlg=value;
		}
	}
	public GameObject TargetItem{
		get{
			return targetItem;
		}
		set{
			targetItem=value;
		}
	}
	public NavMeshAgent naviMeshAgent{
		get{
			return navMeshAgent;
		}
		set{
			navMeshAgent=value;
		}
	}
	public int Hp{
		get{
			return hp;
		}
		set{
			hp=value;
		}
	}
	public int HpMax{
		get{
			return hpMax;
		}
		set{
			hpMax=value;
		}
	}
	public bool ExistFlg{
		get{
			return existFlg;
		}
		set{
			existFlg=value;
		}
	}
	public int DollDamage{
		get{
			return dollDamage;
		}
		set{
			dollDamage=value;
		}
	}
	public float DollTimeStart{
		get{
			return dollTimeStart;
		}
		set{
			dollTimeStart=value;
		}
	}
	public Animation _Animation{
		get{
			return _animation;
		}
		set{
			_animation=value;
		}
	}
	public AnimationClip ThrowAnimation{
		get{
			return throwAnimation;
		}
		set{
			throwAnimation=value;
		}
	}
	public int PowerUp{
		get{
			return powerUp;
		}
		set{
			powerUp=value;
		}
	}
	public int DisappearState{
		get{
			return disappearState;
		}
		set{
			// Writing 1 starts the disappear sequence in the next Update.
			disappearState=value;
		}
	}
	public int KaisanState{
		get{
			return kaisanState;
		}
		set{
			// Writing 1 after setting KaisanDollPosition makes a FREE doll walk there for up to 2
			// s.
			kaisanState=value;
		}
	}
	public Vector3 KaisanDollPosition{
		get{
			return kaisanDollPosition;
		}
		set{
			kaisanDollPosition=value;
		}
	}
	public float DamegeTimeCount{
		get{
			return damegeTimeCount;
		}
		set{
			damegeTimeCount=value;
		}
	}
	/// <summary>
	/// Removal after the sink. Each kind spawns its own effect, all using the SHANGHAI effect's
	/// rotation, then the doll is destroyed.
	/// </summary>
	private IEnumerator Time1 (float time) {
		yield return new WaitForSeconds(time);
		if(destroyFlg==false){
			destroyFlg=true;
			switch(dollKind){
				case GameSystemScript.DOLLKIND.SHANGHAI:
					Instantiate(GameSystemScript.shanghaiDisappearEffect,trn.position,GameSystemScript.shanghaiDisappearEffect.transform.rotation);
				break;
				case GameSystemScript.DOLLKIND.HOURAI:
					Instantiate(GameSystemScript.houraiDisappearEffect,trn.position,GameSystemScript.shanghaiDisappearEffect.transform.rotation);
				break;
				case GameSystemScript.DOLLKIND.LONDON:
					Instantiate(GameSystemScript.londonDisappearEffect,trn.position,GameSystemScript.shanghaiDisappearEffect.transform.rotation);
				break;
				case GameSystemScript.DOLLKIND.OEDO:
					Instantiate(GameSystemScript.oedoDisappearEffect,trn.position,GameSystemScript.shanghaiDisappearEffect.transform.rotation);
				break;
				case GameSystemScript.DOLLKIND.GOLYAT:
					Instantiate(GameSystemScript.golyatDisappearEffect,trn.position,GameSystemScript.shanghaiDisappearEffect.transform.rotation);
				break;
			}
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Ends the stun window by returning the flag to 0.
	/// </summary>
	private IEnumerator Time2 (float time) {
		yield return new WaitForSeconds(time);
		dollDamage=0;
	}
	
	private IEnumerator Time3 (float time) {
		yield return new WaitForSeconds(time);
		// Arms the lance hitbox late in the swing and clears the touch flag so a new swing needs a
		// new touch.
		lanceCollider.enabled=true;
		dollTouchLanceScript.LanceAttackFlg=false;
	}
	//梯子と組立ドールとゴリアテ用/////////////////////////////////////////////////////
	private IEnumerator Time4(float time){
		// Sound plays immediately at the quake; removal waits for the delay and happens only if
		// the doll is still in the exist list.
		AudioSource.PlayClipAtPoint(GameSystemScript.seGolyatSe,transform.position,SystemScript.volumeSE);
		yield return new WaitForSeconds(time);
		int existIndex = GameSystemScript.dollExistArray.IndexOf (gameObject);
		if(existIndex>=0){
			GameSystemScript.DollExistRemoveAt(existIndex);
			DeleteEffect();
			Destroy(gameObject);
		}
	}
	private IEnumerator Time5 (float time) {
		yield return new WaitForSeconds(time);
	}
	private IEnumerator Time6 (float time) {
		yield return new WaitForSeconds(time);
		// Ends dispersal, so a FREE doll holds its current position again.
		kaisanState=0;
	}
	//オエドラー用/////////////////////////////////////////////////////
	private IEnumerator BombTime(float time){
		yield return new WaitForSeconds(time);
		Bomb();
	}
	//ゴリアテ用//////////////////////////////////////
	private IEnumerator QuakeTime(float time){
		yield return new WaitForSeconds(time);
		Quake();
	}
	public void DollVoice(){
		// Voice plays only when voices are on and the kind has a clip.
		if(SystemScript.voiceFlg==true){
			AudioClip voiceClip=GameSystemScript.DollVoice(dollKind);
			if(voiceClip!=null){
				AudioSource.PlayClipAtPoint(voiceClip,transform.position,SystemScript.volumeSE);
			}
		}
	}
	
}
