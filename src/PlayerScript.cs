/*
 * Drives the player character. It reads button input to grab, throw, gather, scatter, reorder and
 * steer the dolls, runs a kick, detects game over, runs the pause menus and draws the HUD. Awake
 * and Start cache child objects and load shared textures and sounds into GameSystemScript static
 * fields, but only while those fields are still null. Each frame, Update first handles any pending
 * scene change, then the game-over check, Menu, ExistDollNum and the button logic; OnGUI then
 * draws whatever the menu and HP fields select. Follower state lives in GameSystemScript's
 * parallel ArrayLists (object, DollScript, instance ID), which are always added to and removed
 * from together.
 */
using UnityEngine;
using System;
using System.Collections;
using KGFUtils.Settings;

/// <summary>
/// Sits on the player root. Awake publishes this object and this component through
/// GameSystemScript.player and GameSystemScript.playerScript, so other code reaches the player
/// through those static fields.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	// パブリック変数
	public GUISkin		guiSkin;				//GUISKIN
	/// <summary>
	/// Skin that OnGUI switches in only while the HP popup above the player is being drawn.
	/// </summary>
	public GUISkin		guiSkin16;
	public GUISkin		guiNumberSkin;			//数字用GUISKIN

	/// <summary>
	/// Played at double speed when a held doll is thrown, and cross-faded when Fire7 starts the
	/// formation attack.
	/// </summary>
	public AnimationClip commandAnimation;		//アリス命令時アニメーション
	/// <summary>
	/// Cross-faded when a Fire2 press starts a gather.
	/// </summary>
	public AnimationClip backCommandAnimation;	//アリス命令準備解除時アニメーション
	/// <summary>
	/// Cross-faded once, on the frame Update detects game over.
	/// </summary>
	public AnimationClip yarareAnimation;
	/// <summary>
	/// Played in Start. Update moves shanghaiOutFlg from 1 to 2 once this clip stops, and until
	/// then ExistDollNum keeps the doll lines hidden.
	/// </summary>
	public AnimationClip motion_ShanghaiOut;
	/// <summary>
	/// Replayed on every frame while kickState is 2.
	/// </summary>
	public AnimationClip motion_Kick;
	/// <summary>
	/// Prefab instantiated at the right foot for each kick and destroyed 0.5 s later.
	/// </summary>
	public GameObject aliceKick;

	// プライベート変数
	private GameObject gamePrefab;
	private GamePrefabScript gamePrefabScript;

	private AudioClip throwSe;

	/// <summary>
	/// True from the Fire1 press that starts a grab until its release has been handled. While it is
	/// set, a second press cannot restart the grab, and a THROW state cannot fall back to NOTHING.
	/// </summary>
	private bool fireButtonFlg;					//アリスのFire1キー入力継続中か調べるフラグ

	private bool oldFire1;
	private bool oldFire2;
	private bool oldFire3;

	/// <summary>
	/// Follower slots DollPosition000 to DollPosition109 under the player. Follower i in
	/// GameSystemScript's player list is sent to slot i.
	/// </summary>
	private GameObject[] dollPosition = new GameObject[110];
	private GameObject[] dolls;
	private bool targetFlg;
	private bool throwFlg;

	/// <summary>
	/// The HP popup is visible while hpDspTimeStart + 4 &gt; Time.time. Awake backdates the start
	/// by 4 s, so the popup begins hidden.
	/// </summary>
	private float hpDspTimeStart, hpDspTimeInterval = 4;	//HPを表示しておく時間

	/// <summary>
	/// dollPlayerCountBk holds the follower count at the last slot assignment. Update reassigns
	/// slots whenever the count differs from it, and DollSort sets it to -1 to force a
	/// reassignment.
	/// </summary>
	private int dollPlayerCountDsp, dollExitCountDsp, dollPlayerCountBk;
	/// <summary>
	/// Grab state. It is ATTACKON after a Fire1 press, ITHAS0 and then ITHAS while a doll is held
	/// (set through AliceAttackState), THROW after a release with a doll, and NOTHING otherwise.
	/// </summary>
	private GameSystemScript.ALICEATTACKSTATE aliceAttackState;
	/// <summary>
	/// Advances ON, THROW, ATTACK, NOTHING by one step per Update frame, so each value lasts a
	/// single frame after a Fire1 press.
	/// </summary>
	private GameSystemScript.ALICECOMMANDSTATE aliceCommandState;
	private ThirdPersonController thirdPersonController;
	private Animation _animation;
	private GameObject oedo;
	/// <summary>
	/// Y position of the game-over text. OnGUI raises it by 70 px per second of repaints, up to
	/// 300, and only at 300 does Update accept Fire1 to reload.
	/// </summary>
	private float gameOverY;
	private GameObject te;
	private GameObject alice;
	/// <summary>
	/// Set once game over is detected, so the sound, the animation and the control lock happen only
	/// once.
	/// </summary>
	private bool yarareFlg;

	/// <summary>
	/// Nine bones found in Awake under the right and left hand chains. They are used in turn as the
	/// start points of the doll lines.
	/// </summary>
	private GameObject[] yubi = new GameObject[9];

	/// <summary>
	/// Last tint set on each doll's line material, indexed like dollExistArray. The default is
	/// transparent black, which none of the chosen colours match, so every line gets its tint on
	/// its first pass.
	/// </summary>
	private Color[] lineColor = new Color[110];

	private CharacterController characterController;

	/// <summary>
	/// Menu state read by Menu and OnGUI: 0 none, 1 stage menu, 2 and 4 its yes/no dialogs, 3
	/// saving, 5 area or room menu, 6 and 7 its yes/no dialogs, 8 controls list.
	/// </summary>
	private int menu;
	/// <summary>
	/// Menu to return to when the controls list (menu 8) is closed.
	/// </summary>
	private int menuBk;
	/// <summary>
	/// Cursor row in the current menu. In the yes/no dialogs 0 is yes and 1 is no, and each dialog
	/// opens on 1.
	/// </summary>
	private int escMenuNo;
	private GameObject audioS;
	private GameObject camera;
	/// <summary>
	/// Shows the yes/no dialog in OnGUI.
	/// </summary>
	private bool textOkFlg;
	/// <summary>
	/// changeDollKind is the kind DollSort starts cycling from and the kind it ends on. A Fire1
	/// press resets it to NOTHING, which is also what lets a pending kick start. ithasDollKind is
	/// the held doll's kind and drives the HUD marker.
	/// </summary>
	private GameSystemScript.DOLLKIND changeDollKind, ithasDollKind;
	/// <summary>
	/// First kind held since the last grab press. IthasDollKind sets it only while it is NOTHING.
	/// </summary>
	private GameSystemScript.DOLLKIND changeDollKindFirst;
	private GameObject ithasDoll;
	private GameObject kikanObject;
	/// <summary>
	/// Enabled by a Fire2 gather and disabled again by Time5 one second later.
	/// </summary>
	private CapsuleCollider targetCursorCollider;
	/// <summary>
	/// Collider on slot DollPosition000, enabled only while a Fire1 grab is held.
	/// </summary>
	private BoxCollider dollPosition00Collider;
	/// <summary>
	/// Shows the bottom hint bar while a menu is open.
	/// </summary>
	private bool menuFlg;

	/// <summary>
	/// Per-kind counts of dolls on the field, refreshed by ExistDollNum.
	/// </summary>
	private int existShanghai2, existHourai2, existLondon2;
	/// <summary>
	/// Each Bk and Ritu field is per-number state handed by ref to
	/// GameSystemScript.NumToTexture2D2. Start seeds every Bk field with the current value.
	/// </summary>
	private int playerHpBk, dollExistCountBk, existShanghai2Bk, existHourai2Bk, existLondon2Bk;
	private int oedoNumBk, oedoNumMaxBk, golyatNumBk, golyatNumMaxBk;

	/// <summary>
	/// HUD offset. It starts 75 px below its resting place, and Update lowers it by 1.5 per frame
	/// while no scenario runs, so it reaches 0 after 50 frames.
	/// </summary>
	private float dollStatusDspyY = 75;
	private float playerHpRitu = 99, dollExistCountRitu = 99, existShanghai2Ritu = 99, existHourai2Ritu = 99, existLondon2Ritu = 99;
	private float oedoNumRitu = 99, oedoNumMaxRitu = 99, golyatNumRitu = 99, golyatNumMaxRitu = 99;
	/// <summary>
	/// 1x1 textures stretched into the HP bar: a white frame, a black track and a green fill.
	/// </summary>
	private Texture2D background1;
	private Texture2D background2;
	private Texture2D foreground;
	/// <summary>
	/// toTitleFlg, gameOverToFadeFlg and toHouseFlg each mark a fade in progress. Update waits
	/// until fadeControlScript is idle, then loads the matching scene.
	/// </summary>
	private bool toTitleFlg;
	private FadeControlScript fadeControlScript;
	private AudioSource fadeoutAudio;
	private bool gameOverToFadeFlg;
	private bool toHouseFlg;
	private bool tairetuAttack;
	/// <summary>
	/// playerCursor and dollPositionAttack are pushed forward during a Fire7 attack.
	/// </summary>
	private GameObject playerCursor;
	private GameObject dollPositionAttack;
	/// <summary>
	/// Start-up local positions, saved in Start and restored on Fire7 release.
	/// </summary>
	private Vector3 playerCursorPosition;
	
	private Vector3 dollPositionAttackPosition;

	/// <summary>
	/// Seconds Fire2 has been held since its last press. Reaching 1.5 scatters the followers and
	/// sets this back to -1.
	/// </summary>
	private float syugoTime = -1f;
	private CharacterController characterController2;
	/// <summary>
	/// Kick stage: 0 idle, 1 requested by AliceKick, 2 running. kickTime times stage 2.
	/// </summary>
	private int kickState;
	private float kickTime;
	private GameObject aliceKick2;
	/// <summary>
	/// Right foot bone; the kick object is moved to it every frame.
	/// </summary>
	private GameObject foot;
	/// <summary>
	/// Grows by deltaTime each frame outside the Room scene, and is exposed through
	/// DamegeTimeCount.
	/// </summary>
	private float damegeTimeCount;
	
	/// <summary>
	/// Runs before any Start, so other scripts can already use GameSystemScript.player and
	/// playerScript from their own Start. It reads GameDataScript.placeKind before Start may force
	/// that value to ROOM for the Room scene.
	/// </summary>
	void Awake ()
	{
		GameSystemScript.player = this.gameObject;
		GameSystemScript.playerScript = this.gameObject.GetComponent<PlayerScript>();
		// Same bone as yubi[0], shared through a static field.
		GameSystemScript.yubi = this.gameObject.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zHitosasi1_R_/zHitosasi2_R_/zHitosasi3_R_").gameObject;

		GameSystemScript.isControllable = true;						//移動可能にする

		thirdPersonController = this.gameObject.GetComponent<ThirdPersonController>();

		characterController = this.gameObject.GetComponent<CharacterController>();

		hpDspTimeStart = Time.time - hpDspTimeInterval;

		// Every path must exist in the model. Transform.Find returns null for a missing child, and
		// .gameObject would then throw.
		yubi[0] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zHitosasi1_R_/zHitosasi2_R_/zHitosasi3_R_").gameObject;
		yubi[1] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zNaka1_R_/zNaka2_R_/zNaka3_R_").gameObject;
		yubi[2] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zOyayubi1_R_/zOyayubi2_R_").gameObject;
		yubi[3] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zKusuri1_R_/zKusuri2_R_/zKusuri3_R_").gameObject;
		yubi[4] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_/zKoyubi1_R_/zKoyubi2_R_/zKoyubi3_R_").gameObject;
		yubi[5] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_L_/zNinoude_L_/zUde_L_/zTekou_L_/zHitosasi1_L_/zHitosasi2_L_/zHitosasi3_L_").gameObject;
		yubi[6] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_L_/zNinoude_L_/zUde_L_/zTekou_L_/zNaka1_L_/zNaka2_L_/zNaka3_L_").gameObject;
		yubi[7] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_L_/zNinoude_L_/zUde_L_/zTekou_L_/zOyayubi1_L_/zOyayubi2_L_").gameObject;
		yubi[8] = this.transform.Find("Alice_Model/zKijun/zSenaka/zKata_L_/zNinoude_L_/zUde_L_/zTekou_L_/zKoyubi1_L_/zKoyubi2_L_/zKoyubi3_L_").gameObject;

		// Shared assets are loaded only while their static field is null, so the first player
		// instance loads them and later instances skip the load.
		if (GameSystemScript.grAliceState1 == null) {
			const string resAliceState1 = "Graphics/AliceState/AliceState1";
			GameSystemScript.grAliceState1 = Resources.Load(resAliceState1, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grAliceState2 == null) {
			const string resAliceState2 = "Graphics/AliceState/AliceState2";
			GameSystemScript.grAliceState2 = Resources.Load(resAliceState2, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grAliceState3 == null) {
			const string resAliceState3 = "Graphics/AliceState/AliceState3";
			GameSystemScript.grAliceState3 = Resources.Load(resAliceState3, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grAliceState4 == null) {
			const string resAliceState4 = "Graphics/AliceState/AliceState4";
			GameSystemScript.grAliceState4 = Resources.Load(resAliceState4, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grAliceState5 == null) {
			const string resAliceState5 = "Graphics/AliceState/AliceState5";
			GameSystemScript.grAliceState5 = Resources.Load(resAliceState5, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grDayLine == null) {
			const string resDayLine = "Graphics/DayLine";
			GameSystemScript.grDayLine = Resources.Load(resDayLine, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.grDollSelect == null) {
			const string resDollSelect = "Graphics/SetDoll";
			GameSystemScript.grDollSelect = Resources.Load(resDollSelect, typeof(Texture2D)) as Texture2D;
		}
		if (GameSystemScript.seBomb == null) {
			const string resSeBomb = "Se/104439__sfxauthor01__bomb";
			GameSystemScript.seBomb = Resources.Load(resSeBomb, typeof(AudioClip)) as AudioClip;
		}
		// Digit textures indexed by digit value, 0 to 9, plus a slash texture, used by the HUD
		// counters.
		for(int i = 0; i < 10; i++) {
			if (GameSystemScript.number[i] == null) {
				string resNumber = "Graphics/Number/" + i;
				GameSystemScript.number[i] = Resources.Load(resNumber, typeof(Texture2D)) as Texture2D;
			}
		}
		if (GameSystemScript.slash == null) {
			const string resSlash = "Graphics/Number/slash";
			GameSystemScript.slash = Resources.Load(resSlash, typeof(Texture2D)) as Texture2D;
		}

		// The blob shadow is kept only in stages.
		if (GameDataScript.placeKind != GameSystemScript.PLACEKIND.STAGE) {
			GameObject aliceShadow = this.gameObject.transform.Find("AliceShadow").gameObject;
			aliceShadow.SetActive(false);
		}

		playerCursor = this.transform.Find("PlayerCursor").gameObject;
		characterController2 = playerCursor.GetComponent<CharacterController>();
		dollPositionAttack = this.transform.Find("DollPosition").gameObject;

		// Apply uploads the pixel written by SetPixel; without it, the colour change is not used
		// when the texture is drawn.
		background1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
		background2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
		foreground = new Texture2D(1, 1, TextureFormat.RGB24, false);
		background1.SetPixel(0, 0, Color.white);
		background2.SetPixel(0, 0, Color.black);
		foreground.SetPixel(0, 0, new Color32(108,255,107,255));
		background1.Apply();
		background2.Apply();
		foreground.Apply();

		foot = transform.Find("Alice_Model/zKijun/zKosi/zMomo_R_/zSune_R_/zAsi_R_").gameObject;
	}

	// Use this for initialization
	void Start ()
	{
		// The Room scene forces ROOM, which the rest of Start, Update and OnGUI depend on.
		if (Application.loadedLevelName == "Room") {
			GameDataScript.placeKind = GameSystemScript.PLACEKIND.ROOM;
		}
		fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
		
		// Picks the audio that fades out with the screen on menu exits and game over. It stays
		// null for any other place kind.
		switch (GameDataScript.placeKind) {
		case GameSystemScript.PLACEKIND.STAGE:
			fadeoutAudio = GameObject.Find("StageStart").audio;
			break;
		case GameSystemScript.PLACEKIND.AREA:
			fadeoutAudio = GameObject.Find("AreaStart").audio;
			break;
		case GameSystemScript.PLACEKIND.ROOM:
			fadeoutAudio = GameObject.Find("RoomStart").audio;
			break;
		default:
			break;
		}

		gamePrefab = GameObject.Find("GamePrefab");
		gamePrefabScript = gamePrefab.GetComponent<GamePrefabScript>();
		
		// Slot names are zero-padded to three digits, so 7 becomes DollPosition007.
		for(int cntDollPosition = 0; cntDollPosition < 110; cntDollPosition++){
			string no = cntDollPosition.ToString("000"); 
			this.dollPosition[cntDollPosition] = this.transform.Find("DollPosition/DollPosition" + no).gameObject;
		}

		alice = this.gameObject.transform.Find("Alice_Model").gameObject;
		_animation = alice.GetComponent<Animation>();
		// Update sets shanghaiOutFlg to 2 when this clip stops playing.
		_animation.Play(motion_ShanghaiOut.name);		//0-shanghai 1-start 2-end
		GameSystemScript.shanghaiOutFlg = 1;

		audioS = this.gameObject.transform.Find("AudioS").gameObject;
		camera = GameObject.FindWithTag("MainCamera");
		GameObject targetCursor = this.gameObject.transform.Find("TargetCursor").gameObject;
		targetCursorCollider = targetCursor.GetComponent<CapsuleCollider>();
		// The gather collider stays off until a Fire2 press.
		targetCursorCollider.enabled = false;

		UnityEngine.Skybox skybox = camera.GetComponent<Skybox>();
		
		if (GameSystemScript.seCatch == null) {
			const string resSeCatch = "Se/button-6";
			GameSystemScript.seCatch = Resources.Load(resSeCatch, typeof(AudioClip)) as AudioClip;
		}

		// In an area, a stored object name puts the player 0.5 above that object. The name is then
		// cleared so that it applies to one load only.
		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA) {
			if (GameDataScript.areaObjectNm != string.Empty) {
				kikanObject = GameObject.Find(GameDataScript.areaObjectNm);
				if(kikanObject != null){
					this.gameObject.transform.position = new Vector3(kikanObject.transform.position.x
	                                                 ,kikanObject.transform.position.y + 0.5f
	                                                 ,kikanObject.transform.position.z);
				}
				GameDataScript.areaObjectNm = string.Empty;
			}
			
			GameSystemScript.AreaStageMove(this.gameObject);
		}

		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
			GameSystemScript.AreaStageMove(this.gameObject);
		}

		// In the Room scene, dolls kept in dollStageScriptArray are handed to AreaToRoomDoll along
		// with room slots DollPosition001 to DollPosition100. Only the first 100 of the 105 array
		// entries are filled.
		if (Application.loadedLevelName == "Room") {
			GameObject[] dollPositionRoom = new GameObject[105];
			for (int i = 0; i < 100; i++) {
				string no = (i + 1).ToString("000"); 
				dollPositionRoom[i] = this.transform.Find("/Room/DollPosition/DollPosition" + no).gameObject;
			}

			int getCount = GameDataScript.dollStageScriptArray.Count;
			GameSystemScript.AreaToRoomDoll(getCount, dollPositionRoom);
		}

		// Grab area, kept off until Fire1 is pressed.
		GameObject dollPosition00 = GameObject.Find("DollPosition/DollPosition000").gameObject;
		dollPosition00Collider = dollPosition00.GetComponent<BoxCollider>();
		dollPosition00Collider.enabled = false;
		
		if (GameSystemScript.seThrow == null) {
			const string resSeThrow = "Se/149802__sfxauthor02__1-super-fast-throwing-sound";
			GameSystemScript.seThrow = Resources.Load(resSeThrow, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seAttack == null) {
			const string resSeAttack = "Se/163460__sfxauthor03__sniper-shot";
			GameSystemScript.seAttack = Resources.Load(resSeAttack, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seItemCarry == null) {
			const string resSeItemCarry = "Se/133280__sfxauthor04__game-pick-up-object";
			GameSystemScript.seItemCarry = Resources.Load(resSeItemCarry, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seGather == null) {
			const string resSeGather = "Se/105986__sfxauthor05__protego";
			GameSystemScript.seGather = Resources.Load(resSeGather, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seShot == null) {
			const string resSeShot = "Se/165271__sfxauthor06__cap-shot-2";
			GameSystemScript.seShot = Resources.Load(resSeShot, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seShotHit == null) {
			const string resSeShotHit = "Se/13995__sfxauthor07__43";
			GameSystemScript.seShotHit = Resources.Load(resSeShotHit, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seFire == null) {
			const string resSeFire = "Se/17725__sfxauthor08__elements-fire-01-burning-room";
			GameSystemScript.seFire = Resources.Load(resSeFire, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seIce == null) {
			const string resSeIce = "Se/70112__sfxauthor09__crack-and-stress";
			GameSystemScript.seIce = Resources.Load(resSeIce, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seIceBreak == null) {
			const string resSeIceBreak = "Se/174436__sfxauthor10__laser-gun-ice-beam";
			GameSystemScript.seIceBreak = Resources.Load(resSeIceBreak, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.sePichu == null) {
			const string resSePichu = "Se/pichu1";
			GameSystemScript.sePichu = Resources.Load(resSePichu, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.sePyon == null) {
			const string resSePyon = "Se/146726__sfxauthor04__jumping";
			GameSystemScript.sePyon = Resources.Load(resSePyon, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seGekiha == null) {
			const string resSeGekiha = "Se/161098__sfxauthor11__arrow-damage";
			GameSystemScript.seGekiha = Resources.Load(resSeGekiha, typeof(AudioClip)) as AudioClip;
		}
		if (GameSystemScript.seBossGekiha == null) {
			const string resSeBossGekiha = "Se/102720__sfxauthor12__explosion_2D";
			GameSystemScript.seBossGekiha = Resources.Load(resSeBossGekiha, typeof(AudioClip)) as AudioClip;
		}

		// With no kind selected, the first DollSort begins its search at SHANGHAI.
		changeDollKind = GameSystemScript.DOLLKIND.NOTHING;
		changeDollKindFirst = GameSystemScript.DOLLKIND.NOTHING;
		
		// The movable cursor is hidden in the room.
		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.ROOM) {
			playerCursor.active = false;
		}

		// Seeds each Bk value with the current number before the first OnGUI. ExistDollNum runs
		// first so that the per-kind counts are already current.
		playerHpBk = GameDataScript.playerHp;
		ExistDollNum();
		dollExistCountBk = GameSystemScript.dollExistCount;
		existShanghai2Bk = existShanghai2;
		existHourai2Bk = existHourai2;
		existLondon2Bk = existLondon2;

		oedoNumBk = GameDataScript.oedoNum;
		oedoNumMaxBk = GameDataScript.oedoNumMax;
		golyatNumBk = GameDataScript.golyatNum;
		golyatNumMaxBk = GameDataScript.golyatNumMax;
		
		playerCursorPosition = playerCursor.transform.localPosition;
		dollPositionAttackPosition = dollPositionAttack.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A pending scene change takes over the whole frame: nothing else runs until the fade
		// finishes, and the flag is cleared when the load is issued. Going home also clears
		// toHouseDollZeroFlg, which OnGUI uses to hold back the no-dolls message while leaving.
		if (toHouseFlg) {
			if (!fadeControlScript.isActive()) {
				GameSystemScript.toHouseDollZeroFlg = false;
				Application.LoadLevel(GameDataScript.areaStageSceneNm);
				toHouseFlg = false;
			}
			return;
		}

		// After game over, the data in the selected save file is reloaded and its scene opened, so
		// play resumes from the last save.
		if (gameOverToFadeFlg) {
			if (!fadeControlScript.isActive()) {
				GameSystemScript.DataInitialize();
				GameSystemScript.LoadData(GameSystemScript.selectFileNo);
				Application.LoadLevel(GameDataScript.areaStageSceneNm);
				gameOverToFadeFlg = false;
			}
			return;
		}

		// The control flags are restored before FileManager loads because they are static and
		// outlive this scene.
		if (toTitleFlg) {
			if (!fadeControlScript.isActive()) {
				toTitleFlg = false;
				GameSystemScript.isAliceControllable = true;
				GameSystemScript.isControllable = true;
				Application.LoadLevel("FileManager");
			}
			return;
		}

		// Room2 skips all player logic; OnGUI also returns early in that scene.
		if (Application.loadedLevelName == "Room2") {
			return;
		}

		if (dollStatusDspyY > 0 && GameSystemScript.shinarioArray.Count == 0) {
			dollStatusDspyY -= 1.5f;
		}
		
		audioS.transform.eulerAngles = camera.transform.rotation.eulerAngles;
		
		// Stocked dolls count toward survival everywhere except in stages, where only dolls on the
		// field count.
		int dollStockAllNum = -1;
		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE ) {
			dollStockAllNum = 0;
		} else {
			dollStockAllNum = GameSystemScript.GetDollStockAllNum();
		}

		// Game over happens when HP is at or below 0 outside the room, or when there are no dolls
		// on the field or in stock and none in dollStageScriptArray. Because && binds tighter than
		// ||, !yarareFlg guards both halves. Example: in an area with 0 dolls on the field and 3
		// in stock the sum is 3 and play goes on, while in a stage the stock counts as 0.
		if (GameSystemScript.titleStartFlg
		    && ((GameDataScript.playerHp <= 0 && !yarareFlg && GameDataScript.placeKind != GameSystemScript.PLACEKIND.ROOM)
		    || (GameSystemScript.dollExistArray.Count
		    + dollStockAllNum <= 0 && GameDataScript.dollStageScriptArray.Count == 0) && !yarareFlg )) {

			AudioSource.PlayClipAtPoint(GameSystemScript.sePichu, this.transform.position, SystemScript.volumeSE);
			_animation.CrossFade(yarareAnimation.name);
			yarareFlg = true;
			GameSystemScript.isControllable = false;
			GameSystemScript.isAliceControllable = false;
		}
		
		// The reload prompt accepts Fire1 only once OnGUI has clamped gameOverY at 300.
		if (gameOverY >= 300 && Input.GetButtonDown("Fire1")) {
			gameOverToFadeFlg = true;

			GameSystemScript.isControllable = true;
			GameSystemScript.isAliceControllable = true;
			fadeControlScript.fade(1f, new Color(0,0,0,0), new Color(0,0,0,1));
			fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
		}

		if (GameSystemScript.shanghaiOutFlg == 1 && !_animation.IsPlaying(motion_ShanghaiOut.name)) {
			GameSystemScript.shanghaiOutFlg = 2;
		}
		// Menu runs every frame, even with control locked, so that it can close itself.
		// ExistDollNum then refreshes the counts and lines.
		Menu();
		ExistDollNum();		//数を数える

		// The room has no combat input, so Update stops here.
		if (Application.loadedLevelName == "Room") {
			return;
		}

		damegeTimeCount += Time.deltaTime;

		// Nothing below runs while this flag is off, including the command step, kick timing and
		// the Fire7 release reset.
		if (!GameSystemScript.cameraEnebled) {
			return;
		}

		dollPlayerCountDsp = GameSystemScript.dollPlayerArray.Count;
		dollExitCountDsp = GameSystemScript.dollExistArray.Count;
		
		switch (aliceCommandState) {
		case GameSystemScript.ALICECOMMANDSTATE.ON:
			aliceCommandState = GameSystemScript.ALICECOMMANDSTATE.THROW;
			break;
		case GameSystemScript.ALICECOMMANDSTATE.THROW:
			aliceCommandState = GameSystemScript.ALICECOMMANDSTATE.ATTACK;
			break;
		case GameSystemScript.ALICECOMMANDSTATE.ATTACK:
			aliceCommandState = GameSystemScript.ALICECOMMANDSTATE.NOTHING;
			break;
		default:
			break;
		}

		// ITHAS0 lasts a single frame before becoming ITHAS, which is the state Fire1 release and
		// Fire2 test for.
		if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.ITHAS0) {
			aliceAttackState = GameSystemScript.ALICEATTACKSTATE.ITHAS;
		}
		
		// 代替え攻撃の場合
		if(GameSystemScript.tairetuAttack){
			// The player's facing is flattened onto the ground plane, so the cursor moves only
			// horizontally, at 5 units per second.
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			forward.y = 0;
			forward = forward.normalized;
			Vector3 right = new Vector3(forward.z, 0.0F, -forward.x);

			//プレイヤーの次の方向を取得する
			float v = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			float h = Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert;
			Vector3 targetDir = forward;

			Vector3 moveDirection = targetDir;
			
			moveDirection = moveDirection.normalized * Time.deltaTime * 5;
			
			// A step is taken only if the cursor would stay within 6 units of the player. Example:
			// at 5.95 units, a 0.1 step reaching 6.05 is skipped. dollPositionAttack copies the
			// cursor's x and z but keeps its own height.
			Vector3 len = playerCursor.transform.position + moveDirection - transform.position;
			if (len.magnitude <= 6) {
				playerCursor.transform.position += moveDirection;
				dollPositionAttack.transform.position = new Vector3(playerCursor.transform.position.x
				                                         ,dollPositionAttack.transform.position.y
				                                         ,playerCursor.transform.position.z);
			}
		}

		// After a throw, THROW falls back to NOTHING on the first frame with no grab in progress.
		if (!fireButtonFlg && aliceAttackState == GameSystemScript.ALICEATTACKSTATE.THROW){
			aliceAttackState = GameSystemScript.ALICEATTACKSTATE.NOTHING;
		}
		if (GameSystemScript.isControllable && GameSystemScript.isAliceControllable) {
			// A new Fire1 press (one not held last frame) starts a command unless a grab is
			// already in progress or a kick is running. A grab only begins from NOTHING or THROW;
			// in any other state the press just starts the command steps and requests a kick.
			if (!GameSystemScript.oldButton1 && Input.GetButtonDown("Fire1") 
			    && !fireButtonFlg
			    && !GameSystemScript.isAliceControllableKick
			    ) {
				aliceCommandState = GameSystemScript.ALICECOMMANDSTATE.ON;

				changeDollKind = GameSystemScript.DOLLKIND.NOTHING;

				if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.NOTHING
				    || aliceAttackState == GameSystemScript.ALICEATTACKSTATE.THROW) {
					changeDollKindFirst = GameSystemScript.DOLLKIND.NOTHING;
					ShinarioScript.TutorialAdd(2);

					// The grab area and ATTACKON stay active until the release is handled below.
					dollPosition00Collider.enabled = true;
					aliceAttackState = GameSystemScript.ALICEATTACKSTATE.ATTACKON;

					fireButtonFlg = true;
				}
				
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");

				// Every accepted press also requests a kick after 0.2 s. AliceKick starts the kick
				// only if changeDollKind is still NOTHING by then, so the ChangeDollKind setter or
				// a DollSort call within that time cancels it.
				StartCoroutine(AliceKick(0.2f));
			}

			// kickState 1 spawns the kick object once; if one still exists, the request is
			// dropped.
			if (kickState == 1) {
				if (aliceKick2 == null) {
					// While the kick runs, new Fire1 commands are refused.
					GameSystemScript.isAliceControllableKick = true;
					aliceAttackState = GameSystemScript.ALICEATTACKSTATE.NOTHING;
					
					aliceKick2 = (GameObject)GameObject.Instantiate(aliceKick, foot.transform.position, foot.transform.rotation);
					aliceKick2.transform.parent = this.transform;
					kickTime = 0;
					kickState = 2;
				}else{
					kickState = 0;
				}
			}
			// Stage 2 replays the kick clip and keeps the object on the foot, then after 0.5 s
			// destroys it and allows commands again. kickTime only advances while control is on,
			// so a menu pauses the kick.
			if (kickState == 2) {
				kickTime += Time.deltaTime;

				_animation.Play(motion_Kick.name);

				aliceKick2.transform.position = foot.transform.position;

				if (kickTime > 0.5f) {
					GameObject.Destroy(aliceKick2);
					aliceKick2 = null;
					GameSystemScript.isAliceControllableKick = false;

					kickState = 0;
				}
			}
			
			// Release handling. oldButton1 is refreshed at the end of each frame, so it is still
			// true on the frame the button comes up, and this block runs on the frame after. With
			// no doll held the grab is cancelled; with one held (ITHAS), the throw plays at twice
			// speed with its sound, and Time1 locks control for 0.2 s.
			if (!GameSystemScript.oldButton1 && !Input.GetButtonDown("Fire1")
			    && fireButtonFlg) {
				
				if (fireButtonFlg) {
					fireButtonFlg = false;
					dollPosition00Collider.enabled = false;
					if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.ATTACKON) {
						aliceAttackState = GameSystemScript.ALICEATTACKSTATE.NOTHING;
					}
					if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.ITHAS) {
						
						_animation[commandAnimation.name].speed = 2f;
						_animation.Play(commandAnimation.name);
						
						AudioSource.PlayClipAtPoint(GameSystemScript.seThrow, this.transform.position, SystemScript.volumeSE);

						aliceAttackState = GameSystemScript.ALICEATTACKSTATE.THROW;
						StartCoroutine(Time1(0.2f));
					}
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");

			}
			// Stored every frame for the edge checks here and in Menu.
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");

			// With nothing held, Fire2 starts a gather: the target collider is on for 1 s, Time3
			// locks control at once and Time5 unlocks it after 1 s. With a doll held, it swaps the
			// held doll for the front follower of the next kind instead.
			if (Input.GetButtonDown("Fire2") && GameSystemScript.isAliceControllable) {
				
				if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.NOTHING && !targetCursorCollider.enabled) {
					ShinarioScript.TutorialAdd(3);
					
					targetCursorCollider.enabled = true;
					AudioSource.PlayClipAtPoint(GameSystemScript.seGather, this.transform.position, SystemScript.volumeSE);
					_animation.CrossFade(backCommandAnimation.name);
					targetFlg = true;
					StartCoroutine(Time3(0.5f));
					StartCoroutine(Time5(1.0f));
				}
				if (aliceAttackState == GameSystemScript.ALICEATTACKSTATE.ITHAS) {
					DollSort();
					ithasDoll1();
				}
				// Each press restarts the hold timer used for scattering.
				syugoTime = 0;
			}

			int dollPlayerCount = 0;	
			// Holding Fire2 for 1.5 s, while no doll is held, scatters the followers. OEDO and
			// GOLYAT dolls stay in the list.
			if (Input.GetButton("Fire2") && aliceAttackState != GameSystemScript.ALICEATTACKSTATE.ITHAS) {
				syugoTime += Time.deltaTime;
				if (syugoTime >= 1.5f && syugoTime != -1) {
					dollPlayerCount = GameSystemScript.dollPlayerDollScriptArray.Count;
					if (dollPlayerCount > 0) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seCatch, this.transform.position, SystemScript.volumeSE);
 						float interval = 0.25f;
						float shanghaiX = -(interval * 5);
						float shanghaiX2;
						float shanghaiZ = -1.8f;
						int shanghaiCount = 0;
						float hourariZ = -(interval * 5);
						float hourariZ2;
						float hourariX = -1.8f;
						int hourariCount = 0;
						float londonZ = interval * 5;
						float londonZ2;
						float londonX = 1.8f;
						int londonCount = 0;
						// Walks backwards so that DollPlayerRemoveAt(i) does not shift indexes not
						// yet visited; the last follower therefore gets the first slot. Example:
						// 12 SHANGHAI take x -1.25 to 1.0 at z -1.8, then x -1.25 and -1.0 at z
						// -2.05.
						for (int i = dollPlayerCount - 1; i > -1; i--) {
							DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
							if (ds.dollKind != GameSystemScript.DOLLKIND.OEDO && ds.dollKind != GameSystemScript.DOLLKIND.GOLYAT) {
								ds.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
								GameSystemScript.DollPlayerRemoveAt(i);
	                            switch (ds.dollKind) {
	                            case GameSystemScript.DOLLKIND.SHANGHAI:
									ds.KaisanState = 1;
		                            shanghaiX2 = shanghaiX + shanghaiCount * interval;
		                            ds.KaisanDollPosition = transform.TransformPoint(shanghaiX2, 0, shanghaiZ);
		                            shanghaiCount++;
		                            if (shanghaiCount >= 10) {
		                                shanghaiCount = 0;
		                                shanghaiZ -= interval;
		                            }

		                            break;
	                            case GameSystemScript.DOLLKIND.HOURAI:
									ds.KaisanState = 1;
		                            hourariZ2 = hourariZ + hourariCount * interval;
		                            ds.KaisanDollPosition = transform.TransformPoint(hourariX, 0, hourariZ2);
		                            hourariCount++;
		                            if (hourariCount >= 10) {
		                                hourariCount = 0;
		                                hourariX -= interval;
		                            }

		                            break;
	                            case GameSystemScript.DOLLKIND.LONDON:
									ds.KaisanState = 1;
		                            londonZ2 = londonZ - londonCount * interval;
		                            ds.KaisanDollPosition = transform.TransformPoint(londonX, 0, londonZ2);
		                            londonCount++;
		                            if (londonCount >= 10) {
		                                londonCount = 0;
		                                londonX += interval;
		                            }

		                            break;
		                        default:
		                            break;

		                        }	
							}
						}
					}
					// At -1, continuing to hold needs another 2.5 s before a second scatter; a new
					// press resets the timer to 0.
					syugoTime = -1;
				}
			}
						

			// Fire4 moves the front to the next kind in the fixed order SHANGHAI, HOURAI, LONDON,
			// OEDO, GOLYAT, starting from the current front kind. The new front doll speaks only
			// if the kind actually changed.
			if (Input.GetButtonDown("Fire4") && GameSystemScript.dollPlayerDollScriptArray.Count > 0) {
				ShinarioScript.TutorialAdd(4);
				DollScript ds0 = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
				changeDollKind = ds0.dollKind;
				
				GameSystemScript.DOLLKIND before0 = changeDollKind;
				DollSort();
				DollScript ds1 = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
				if (before0 != ds1.dollKind) {
					ds1.DollVoice();
				}
			}	
			
			// Fire7 starts the formation attack. Its release is handled after the control check,
			// so the positions reset even if control was lost in the meantime.
			if (Input.GetButtonDown("Fire7") ) {
				GameSystemScript.tairetuAttack = true;
				_animation.CrossFade(commandAnimation.name);
				if(GameSystemScript.dollPlayerDollScriptArray.Count > 0){
					DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
					ds.DollVoice();
				}
				ShinarioScript.TutorialAdd (5);
			}

			// Followers are re-slotted only when the count changes or DollSort has set
			// dollPlayerCountBk to -1. Slot i follows list order, so DollSort's reordering changes
			// which doll stands where.
			dollPlayerCount = GameSystemScript.dollPlayerArray.Count;
			if (dollPlayerCount != dollPlayerCountBk) {
				for (int i = 0; i < dollPlayerCount; i++) {
					DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
					ds.TargetPosition = dollPosition[i];
				}
				dollPlayerCountBk = dollPlayerCount;
			}
		}
		if (Input.GetButtonUp("Fire7") && GameSystemScript.tairetuAttack) {
			playerCursor.transform.localPosition = playerCursorPosition;
			dollPositionAttack.transform.localPosition = dollPositionAttackPosition;
			GameSystemScript.tairetuAttack = false;
		}
		// Cleared every frame. Menu sets it when a menu closes, so it stays raised only from that
		// point to the end of this Update.
		GameSystemScript.button1HoldFlg = false;
	}

	/// <summary>
	/// Counts field dolls by kind into existShanghai2, existHourai2, existLondon2 and
	/// dollExistCount; other kinds are not counted. Outside the Room it also draws a coloured line
	/// from a hand bone to each doll, while in the Room it switches each doll's parts off. It
	/// relies on dollExistArray, dollExistBodyArray and dollExistDollScriptArray staying parallel.
	/// </summary>
	private void ExistDollNum() {
		int exShanghai = 0;
		int exHourai = 0;
		int exLondon = 0;

		if (Application.loadedLevelName != "Room") {
			int yubiIndex = 0;
			for (int i = 0; i < GameSystemScript.dollExistArray.Count; i++) {
				GameObject dollObject = (GameObject)GameSystemScript.dollExistArray[i];
				GameObject dollBody = (GameObject)GameSystemScript.dollExistBodyArray[i];
				DollScript ds = (DollScript)GameSystemScript.dollExistDollScriptArray[i];
				
				LineRenderer line = dollObject.GetComponent<LineRenderer>();
				line.enabled = true;

				Color lineColor2;
				// FREE and ENEMYTAKE show red, ATTACK blue, CONVEYANCE green, and any other status
				// white.
				switch (ds.ActionStatus) {
				case GameSystemScript.DOLLACTIONSTATUS.FREE:
					lineColor2 = Color.red;
					break;
				case GameSystemScript.DOLLACTIONSTATUS.ATTACK:
					lineColor2 = Color.blue;
					break;
				case GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE:
					lineColor2 = Color.green;
					break;
				case GameSystemScript.DOLLACTIONSTATUS.ENEMYTAKE:
					lineColor2 = Color.red;
					break;
				default:
					lineColor2 = Color.white;
					break;
				}
				
				Color dlineColor = Color.white;
				try {
					dlineColor = lineColor[i];
				} catch {
					print("error i = " + i);
					print("error lineColor = " + lineColor[i]);
				}
				
				// The material is touched only when the colour changes, with lineColor acting as
				// the cache.
				if (lineColor2 != dlineColor) {
					line.renderer.material.SetColor("_TintColor"
					                                ,lineColor2);
					lineColor[i] = lineColor2;
				}				
				
				// Bones are used in turn: doll 0 uses yubi[0], doll 9 wraps back to yubi[0] and
				// doll 10 uses yubi[1].
				line.SetPosition(0, yubi[yubiIndex].transform.position);
				line.SetPosition(1, dollBody.transform.position);
				
				yubiIndex++;
				if (yubiIndex == 9) {
					yubiIndex = 0;
				}
				
				switch (ds.dollKind) {
				case GameSystemScript.DOLLKIND.SHANGHAI:
					exShanghai++;
					break;
				case GameSystemScript.DOLLKIND.HOURAI:
					exHourai++;
					break;
				case GameSystemScript.DOLLKIND.LONDON:
					exLondon++;
					break;
				default:
					break;
				}

				//0-shanghai 1-start 2-end
				if (GameSystemScript.shanghaiOutFlg == 0 || GameSystemScript.shanghaiOutFlg == 1) {
					// Each line is enabled above on every pass, then hidden again here while the
					// intro clip has not finished.
					line.enabled = false;
				}
			}
		} else {
			for(int i = 0 ; i < GameSystemScript.dollExistArray.Count; i++) {
				GameObject g = (GameObject)GameSystemScript.dollExistArray[i];
				DollScript ds = (DollScript)GameSystemScript.dollExistDollScriptArray[i];
				
				// Room dolls are display only: the script, controller, line and collider are
				// switched off on every call.
				ds.enabled = false;
				CharacterController cc = g.GetComponent<CharacterController>();
				cc.enabled = false;
				LineRenderer lr = g.GetComponent<LineRenderer>();
				lr.enabled = false;
				BoxCollider bc = g.GetComponent<BoxCollider>();
				bc.enabled = false;

				switch (ds.dollKind) {
				case GameSystemScript.DOLLKIND.SHANGHAI:
					exShanghai++;
					break;
				case GameSystemScript.DOLLKIND.HOURAI:
					exHourai++;
					break;
				case GameSystemScript.DOLLKIND.LONDON:
					exLondon++;
					break;
				default:
					break;
				}
			}
		}

		existShanghai2 = exShanghai;
		existHourai2 = exHourai;
		existLondon2 = exLondon;
		GameSystemScript.dollExistCount = existShanghai2 + existHourai2 + existLondon2;

		// Tutorial 14 is requested on every call while two or more of the three kinds are on the
		// field.
		int kindCount = 0;
		if (existShanghai2 > 0) {
			kindCount++;
		}
		if (existLondon2 > 0) {
			kindCount++;
		}
		if (existHourai2 > 0) {
			kindCount++;
		}
		if (kindCount >= 2) {
			ShinarioScript.TutorialAdd(14);
		}
	}
	
	/// <summary>
	/// Swaps the held doll into the follower list. The front follower is marked ITHAS0 and removed;
	/// if ithasDoll is not already a follower, it is marked FOLLOW and appended to all three
	/// parallel lists. At least one follower must exist, which ithasDoll1 checks.
	/// </summary>
	private void ithasDoll0() {
		if (ithasDoll != null) {
			DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
			ds.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.ITHAS0;
			GameSystemScript.DollPlayerRemoveAt(0);
			if (!GameSystemScript.dollPlayerArray.Contains(ithasDoll)) {
				DollScript ds2 = ithasDoll.GetComponent<DollScript>();
				ds2.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FOLLOW;
				GameSystemScript.dollPlayerArray.Add(ithasDoll);
				GameSystemScript.dollPlayerDollScriptArray.Add(ds2);
				GameSystemScript.dollPlayerIDArray.Add(ithasDoll.GetInstanceID());
			}
		}	
	}
	
	/// <summary>
	/// Guard for ithasDoll0: there must be a follower and a recorded held doll.
	/// </summary>
	private void ithasDoll1() {
		if (GameSystemScript.dollPlayerArray.Count > 0 && ithasDoll != null) {
			DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
			ithasDoll0();
		}
	}
	
	/// <summary>
	/// Picks the next kind after changeDollKind, in the order SHANGHAI, HOURAI, LONDON, OEDO,
	/// GOLYAT, that has a count above zero, stores it in changeDollKind and moves followers of
	/// other kinds to the back. SHANGHAI, HOURAI and LONDON are counted among the followers, while
	/// OEDO and GOLYAT use GameDataScript's totals.
	/// </summary>
	private void DollSort() {
		int[] kind = new int[5];
		int shanghaiNum = 0, houraiNum = 0, londonNum = 0, oedoNum = 0, golyatNum = 0;
		for (int i = 0; i < 5; i++) {
			kind[i] = 0;
		}
		for (int i = 0; i < GameSystemScript.dollPlayerDollScriptArray.Count; i++) {
			DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
			switch (ds.dollKind) {
			case GameSystemScript.DOLLKIND.SHANGHAI:
				shanghaiNum++;
				kind[0]++;
				break;
			case GameSystemScript.DOLLKIND.HOURAI:
				houraiNum++;
				kind[1]++;
				break;
			case GameSystemScript.DOLLKIND.LONDON:
				londonNum++;
				kind[2]++;
				break;
			}
		}

		oedoNum = GameDataScript.oedoNum;
		kind[3] = GameDataScript.oedoNum;
		golyatNum = GameDataScript.golyatNum;
		kind[4] = GameDataScript.golyatNum;
		
		// NOTHING leaves kindNo at -1, so the search starts at SHANGHAI. If no kind has a count,
		// the search wraps through all five and ends on the starting kind, or on GOLYAT when
		// starting from NOTHING.
		int kindNo = -1;
		switch (changeDollKind) {
		case GameSystemScript.DOLLKIND.SHANGHAI:
			kindNo = 0;
			break;
		case GameSystemScript.DOLLKIND.HOURAI:
			kindNo = 1;
			break;
		case GameSystemScript.DOLLKIND.LONDON:
			kindNo = 2;
			break;
		case GameSystemScript.DOLLKIND.OEDO:
			kindNo = 3;
			break;
		case GameSystemScript.DOLLKIND.GOLYAT:
			kindNo = 4;
			break;
		}

		// Setting i to 5 ends the loop at the first kind found.
		for (int i = 0; i < 5; i++) {
			kindNo++;
			if (kindNo > 4) {
				kindNo = 0;
			}
			if (kind[kindNo] > 0) {
				i = 5;
			}
		}

		switch (kindNo) {
		case 0:
			changeDollKind = GameSystemScript.DOLLKIND.SHANGHAI;
			break;
		case 1:
			changeDollKind = GameSystemScript.DOLLKIND.HOURAI;
			break;
		case 2:
			changeDollKind = GameSystemScript.DOLLKIND.LONDON;
			break;
		case 3:
			changeDollKind = GameSystemScript.DOLLKIND.OEDO;
			break;
		case 4:
			changeDollKind = GameSystemScript.DOLLKIND.GOLYAT;
			break;
		default:
			break;
		}

		if (GameSystemScript.dollPlayerDollScriptArray.Count != 0) {
			ArrayList otherDolls  = new ArrayList();
			ArrayList otherDollScripts = new ArrayList();
			ArrayList otherDollIds = new ArrayList();
			// Followers of other kinds are removed back to front and appended in that collected
			// order, so they end up reversed behind the kept kind. Example: [S1, H1, S2, L1] with
			// front kind SHANGHAI and a HOURAI present becomes [H1, L1, S2, S1].
			for (int i = GameSystemScript.dollPlayerDollScriptArray.Count - 1; i >= 0; i--) {
				DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
				if (ds.dollKind != changeDollKind) {
					otherDolls.Add(GameSystemScript.dollPlayerArray[i]);
					otherDollScripts.Add(GameSystemScript.dollPlayerDollScriptArray[i]);
					otherDollIds.Add(GameSystemScript.dollPlayerIDArray[i]);
					GameSystemScript.DollPlayerRemoveAt(i);
				}
			}

			for (int i = 0; i < otherDolls.Count; i++) {
				GameSystemScript.dollPlayerArray.Add(otherDolls[i]);
				GameSystemScript.dollPlayerDollScriptArray.Add(otherDollScripts[i]);
				GameSystemScript.dollPlayerIDArray.Add(otherDollIds[i]);
			}
			
			// Forces Update to reassign follower slots on its next pass.
			dollPlayerCountBk = -1;
		}
	}

	/// <summary>
	/// Runs the pause menus as a state machine on menu. Each block reacts only to presses, found by
	/// comparing the input with the stored oldButton and oldVertical values. The blocks are plain
	/// ifs in order, so a move into a higher menu number is processed again in the same call; the
	/// early returns and the oldButton1 update before those blocks stop one press from also
	/// confirming the next menu.
	/// </summary>
	private void Menu() {

		if (GameSystemScript.isAliceControllable) {
			// Fire8 opens menu 1 in stages, or menu 5 in areas and the room, and locks movement.
			if (!GameSystemScript.oldButton8 && Input.GetButtonDown("Fire8") && menu == 0 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
				GameSystemScript.isAliceControllable = false;
				GameSystemScript.isControllable = false;
				menu = 1;
				menuFlg = true;
				GameSystemScript.oldButton8 = Input.GetButtonDown("Fire8");
				return;
			}
			if (!GameSystemScript.oldButton8 && Input.GetButtonDown("Fire8") && menu == 0) {
				if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.ROOM
				    || GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA) {
				
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					GameSystemScript.isAliceControllable = false;
					GameSystemScript.isControllable = false;
					menu = 5;
					menuFlg = true;
					GameSystemScript.oldButton8 = Input.GetButtonDown("Fire8");
					return;
				}
			}
			GameSystemScript.oldButton8 = Input.GetButtonDown("Fire8");
		}
		
		if (menu == 1) {
			if (GameSystemScript.isAliceControllable) {
				GameSystemScript.isAliceControllable = false;
			}

			if (GameSystemScript.isControllable) {
				GameSystemScript.isControllable = false;
			}

			// Up moves the cursor up a row and down moves it down, once per change of the axis
			// value, clamped to rows 0 to 3.
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 3) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			
			// Row 0 resumes play. Rows 1 and 2 open their yes/no dialogs with "no" preselected.
			// Row 3 opens the controls list and remembers menu 1 as the menu to return to.
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					
					GameSystemScript.button1HoldFlg = true;
					GameSystemScript.isAliceControllable = true;
					GameSystemScript.isControllable = true;
					menu = 0;
					escMenuNo = 0;
					menuFlg = false;
				}
				
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					textOkFlg = true;
					escMenuNo = 1;
					menu = 2;
				}
				
				if (escMenuNo == 2) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					escMenuNo = 1;
					menu = 4;
					textOkFlg = true;
				}
				if (escMenuNo == 3) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					escMenuNo = 0;
					menuBk = menu;
					menu = 8;
				}
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			// Fire2 or Fire8 closes the menu, and every close raises button1HoldFlg.
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				
				GameSystemScript.button1HoldFlg = true;
				GameSystemScript.isAliceControllable = true;
				GameSystemScript.isControllable = true;
				menu = 0;
				escMenuNo = 0;
				menuFlg = false;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");

			if (!GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				
				GameSystemScript.button1HoldFlg = true;
				GameSystemScript.isAliceControllable = true;
				GameSystemScript.isControllable = true;
				menu = 0;
				escMenuNo = 0;
				menuFlg = false;
			}
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
		}

		// Escape-home dialog.
		if (menu == 2) {
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 1) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				// "No" returns to menu 1 with the cursor on the escape row.
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
					
					textOkFlg = false;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					escMenuNo = 1;
					menu = 1;
					return;
				}
				// "Yes" keeps the followers for the room and adds each other field doll to
				// dollLostNum for its kind, then empties the field and follower lists. It also
				// drops the items picked up in this dungeon from the kept lists, makes the room
				// the target scene, saves and starts the fade; Update loads the scene once the
				// fade ends.
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					
					menu = 3;

					GameSystemScript.toHouseDollZeroFlg = true;

					GameDataScript.dollStageScriptArray.Clear();
					// Walks the field dolls from last to first; the lists are cleared only after
					// the loop.
					for (int i = GameSystemScript.dollExistArray.Count - 1; i >= 0; i--) {
						if (!GameSystemScript.dollPlayerDollScriptArray.Contains(GameSystemScript.dollExistDollScriptArray[i])) {
							DollScript ds = (DollScript)GameSystemScript.dollExistDollScriptArray[i];
							int kind = -1;
							switch (ds.dollKind) {
							case GameSystemScript.DOLLKIND.SHANGHAI:
								kind = 0;
								break;
							case GameSystemScript.DOLLKIND.HOURAI:
								kind = 1;
								break;
							case GameSystemScript.DOLLKIND.LONDON:
								kind = 2;
								break;
							default:
								kind = -1;
								print("error - ");
								break;
							}
							if (kind != -1) {
								GameDataScript.dollLostNum[kind]++;
							}
						} else {
							GameSystemScript.DollStageScriptArrayAddExist(i);
						}
					}
					GameSystemScript.dollExistArray.Clear();
					GameSystemScript.dollExistDollScriptArray.Clear();
					GameSystemScript.dollExistIDArray.Clear();
					GameSystemScript.dollExistBodyArray.Clear();
					GameSystemScript.dollPlayerArray.Clear();
					GameSystemScript.dollPlayerDollScriptArray.Clear();
					GameSystemScript.dollPlayerIDArray.Clear();

					// In an area, Start reads this name to place the player on an object with the
					// same name.
					GameDataScript.areaObjectNm = Application.loadedLevelName;
					foreach (GameSystemScript.ITEMKIND itemKind in GameDataScript.itemGetListDungeon) {
						if (GameDataScript.itemGetList.Contains(itemKind)) {
							GameDataScript.itemGetList.Remove(itemKind);
						}
						if (GameDataScript.itemGetListDay.Contains(itemKind)) {
							GameDataScript.itemGetListDay.Remove(itemKind);
						}
					}
					GameDataScript.itemGetListDungeon.Clear();

					// The save happens after the scene and place kind are switched, so the saved
					// data points at the room.
					GameDataScript.areaStageSceneNm = "Room";
					GameDataScript.placeKind = GameSystemScript.PLACEKIND.ROOM;

					GameSystemScript.SaveData(GameSystemScript.selectFileNo);

					GameSystemScript.isAliceControllable = true;
					GameSystemScript.isControllable = true;
					menuFlg = false;

					toHouseFlg = true;
					fadeControlScript.fade(1f, new Color(0,0,0,0), new Color(0,0,0,1));
					fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
				}
			}
			
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			// Fire2 or Fire8 backs out to menu 1, the same as "no".
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2") 
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				textOkFlg = false;
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");
				GameSystemScript.oldButton8 = Input.GetButton("Fire8");
				escMenuNo = 1;
				menu = 1;
				return;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
		}

		// Back-to-title dialog opened from menu 1. "No" and cancel return with the cursor on row
		// 2; "yes" fades out, and Update then loads FileManager without saving.
		if (menu == 4) {
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 1) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
					textOkFlg = false;
					escMenuNo = 2;
					menu = 1;
				}
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					
					menu = 0;
					menuFlg = false;
					
					toTitleFlg = true;
					fadeControlScript.fade(1f, new Color(0,0,0,0), new Color(0,0,0,1));
					fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
				}
			}
			
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2") 
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				textOkFlg = false;
				escMenuNo = 2;
				menu = 1;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
		}

		// Area and room menu. Its rows work like menu 1 except that row 1 ends the day (menu 7),
		// and each choice returns at once.
		if (menu == 5) {
			if (GameSystemScript.isAliceControllable) {
				GameSystemScript.isAliceControllable = false;
			}
			
			if (GameSystemScript.isControllable) {
				GameSystemScript.isControllable = false;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 3) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					
					GameSystemScript.button1HoldFlg = true;
					GameSystemScript.isAliceControllable = true;
					GameSystemScript.isControllable = true;
					menu = 0;
					menuFlg = false;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					textOkFlg = true;
					escMenuNo = 1;
					menu = 7;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				
				if (escMenuNo == 2) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					textOkFlg = true;
					escMenuNo = 1;
					menu = 6;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				if (escMenuNo == 3) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					escMenuNo = 0;
					menuBk = menu;
					menu = 8;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
			}
			
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2") 
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				GameSystemScript.button1HoldFlg = true;
				GameSystemScript.isAliceControllable = true;
				GameSystemScript.isControllable = true;
				menu = 0;
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				GameSystemScript.oldButton8 = Input.GetButton("Fire8");
				menuFlg = false;
				escMenuNo = 0;
				return;
			}

			GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");

		}

		// Back-to-title dialog opened from menu 5; "no" and cancel return with the cursor on row
		// 2.
		if (menu == 6) {
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 1) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
					
					textOkFlg = false;
					escMenuNo = 2;
					menu = 5;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					menu = 0;
					menuFlg = false;

					toTitleFlg = true;
					fadeControlScript.fade(1f, new Color(0,0,0,0), new Color(0,0,0,1));
					fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
				}
			}
			
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2")
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				textOkFlg = false;
				escMenuNo = 2;
				menu = 5;
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");
				GameSystemScript.oldButton8 = Input.GetButton("Fire8");
				return;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
		}

		// End-of-day dialog. "Yes" locks control, sets GameSystemScript.timespeed to 12000 and
		// sanMove, and closes the menu; no scene change happens here.
		if (menu == 7) {
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1 && escMenuNo > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1 && escMenuNo < 1) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, this.transform.position, SystemScript.volumeSE);
				escMenuNo++;
			}
			
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				if (escMenuNo == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
					textOkFlg = false;
					escMenuNo = 1;
					menu = 5;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				if (escMenuNo == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, this.transform.position, SystemScript.volumeSE);
					textOkFlg = false;
					menu = 0;
					GameSystemScript.isAliceControllable = false;
					GameSystemScript.isControllable = false;
					escMenuNo = 0;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					
					GameSystemScript.button1HoldFlg = true;
					GameSystemScript.timespeed = 12000;
					GameSystemScript.sanMove = true;
					
					menuFlg = false;
				}
			}
			
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2")
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				textOkFlg = false;
				escMenuNo = 1;
				menu = 5;
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");
				GameSystemScript.oldButton8 = Input.GetButton("Fire8");
				return;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
		}

		// Controls list. Fire2 or Fire8 returns to menuBk with the cursor on row 3. menuFlg is
		// cleared here so that OnGUI draws the shorter cancel-only hint instead of the full bar.
		if (menu == 8) {
			menuFlg = false;
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2") 
			    || !GameSystemScript.oldButton8 && Input.GetButton("Fire8")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, this.transform.position, SystemScript.volumeSE);
				escMenuNo = 3;
				menu = menuBk;
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");
				GameSystemScript.oldButton8 = Input.GetButton("Fire8");
				menuFlg = true;
				return;
			}
			GameSystemScript.oldButton8 = Input.GetButton("Fire8");
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");	
		}
	}

	/// <summary>
	/// Public access to targetFlg; within this script, it is only set on a gather press.
	/// </summary>
	public bool TargetFlg
	{
		set {
			targetFlg = value;
		}
		get {
			return targetFlg;
		}
	}
	
	public bool ThrowFlg
	{
		set {
			throwFlg = value;
		}
		get {
			return throwFlg;
		}
	}

	/// <summary>
	/// A value of ITHAS0 set here becomes ITHAS on the next Update.
	/// </summary>
	public GameSystemScript.ALICEATTACKSTATE AliceAttackState
	{
		set {
			aliceAttackState = value;
		}
		get {
			return aliceAttackState;
		}
	}

	public GameSystemScript.ALICECOMMANDSTATE AliceCommandState
	{
		set {
			aliceCommandState = value;
		}
		get {
			return aliceCommandState;
		}
	}

	/// <summary>
	/// Setting this to Time.time shows the HP popup for the next 4 seconds.
	/// </summary>
	public float HpDspTimeStart
	{
		set {
			hpDspTimeStart = value;
		}
		get {
			return hpDspTimeStart;
		}
	}

	/// <summary>
	/// Write-only. It also records the first kind held since the last grab press.
	/// </summary>
	public GameSystemScript.DOLLKIND IthasDollKind {
		set {
			ithasDollKind = value;
			if (changeDollKindFirst == GameSystemScript.DOLLKIND.NOTHING) {
				changeDollKindFirst = ithasDollKind;
			}
		}
	}

	/// <summary>
	/// Write-only. Holds the doll that ithasDoll0 moves into the follower list.
	/// </summary>
	public GameObject IthasDoll
	{
		set {
			ithasDoll = value;
		}
	}

	/// <summary>
	/// Write-only. A kind other than NOTHING set within 0.2 s of a Fire1 press stops the kick, and
	/// the value is also the start point for DollSort.
	/// </summary>
	public GameSystemScript.DOLLKIND ChangeDollKind
	{
		set {
			changeDollKind = value;
		}
	}

	/// <summary>
	/// Draws in a fixed 1280x720 layout scaled to the screen: the doll HUD, the HP popup, the
	/// game-over messages and whichever menu menu selects. Text is drawn twice, first in black
	/// shifted 1 px down and right, then in white, to give a shadow.
	/// </summary>
	void OnGUI() {

		// Example: on a 1920x1080 screen both scale factors are 1.5, so a rect at x 640 lands at
		// pixel 960.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f));
		
		GUI.skin = this.guiSkin;
		
		if (Application.loadedLevelName == "Room2") {
			return;
		}
		
		//----人形状態----
		int dollKindCount = 1;
		// The HUD appears only outside the room, with the screen GUI on, no scenario running and
		// no dolls waiting in dollStageScriptArray.
		if (GameDataScript.placeKind != GameSystemScript.PLACEKIND.ROOM 
		    && GameSystemScript.screenGUIEnable
		    && GameSystemScript.shinarioArray.Count == 0 && GameDataScript.dollStageScriptArray.Count == 0) {
			// The layer count depends only on how many of the HOURAI and LONDON checks pass, not
			// on which ones.
			if (GameSystemScript.HouraiCreateEnable ()) {
				dollKindCount++;
			}
			if (GameSystemScript.LondonCreateEnable ()) {
				dollKindCount++;
			}
			
			GUI.DrawTexture (new Rect (0, 652 + dollStatusDspyY, GameSystemScript.grAliceState1.width, GameSystemScript.grAliceState1.height)
			                 , GameSystemScript.grAliceState1);
			if (dollKindCount >= 2) {
				GUI.DrawTexture (new Rect (0, 652 + dollStatusDspyY, GameSystemScript.grAliceState2.width, GameSystemScript.grAliceState2.height)
				                 , GameSystemScript.grAliceState2);
			}
			if (dollKindCount == 3) {
				GUI.DrawTexture (new Rect (0, 652 + dollStatusDspyY, GameSystemScript.grAliceState3.width, GameSystemScript.grAliceState3.height)
				                 , GameSystemScript.grAliceState3);
			}
			GUI.DrawTexture (new Rect (0, 652 + dollStatusDspyY, GameSystemScript.grAliceState4.width, GameSystemScript.grAliceState4.height)
			                 , GameSystemScript.grAliceState4);
			GUI.DrawTexture (new Rect (0, 652 + dollStatusDspyY, GameSystemScript.grAliceState5.width, GameSystemScript.grAliceState5.height)
			                 , GameSystemScript.grAliceState5);
			
			// Each NumToTexture2D2 call draws one number, and its Bk and Ritu fields, passed by
			// ref, carry over between frames.
			GameSystemScript.NumToTexture2D2 (0
			                                  , 150
			                                  , 685 + dollStatusDspyY
			                                  , GameDataScript.playerHp
			                                  , ref playerHpBk
											  , ref playerHpRitu);
			
			GameSystemScript.NumToTexture2D2 (0
			                                  , 267
			                                  , 685 + dollStatusDspyY
			                                  , GameSystemScript.dollExistCount
			                                  , ref dollExistCountBk
			                                  , ref dollExistCountRitu);
			
			GameSystemScript.NumToTexture2D2 (0
			                                  , 635
			                                  , 682 + dollStatusDspyY
			                                  , existShanghai2
			                                  , ref existShanghai2Bk
											  , ref existShanghai2Ritu);
			if (dollKindCount >= 2) {
			
				GameSystemScript.NumToTexture2D2 (0
				                                  , 780
				                                  , 682 + dollStatusDspyY
				                                  , existHourai2
				                                  , ref existHourai2Bk
												  , ref existHourai2Ritu);
			}
			if (dollKindCount == 3) {
				GameSystemScript.NumToTexture2D2 (0
				                                  , 925
				                                  , 682 + dollStatusDspyY
				                                  , existLondon2
				                                  , ref existLondon2Bk
												  , ref existLondon2Ritu);
			}
			
			GameSystemScript.NumToTexture2D2 (0
			                                  , 1055
			                                  , 682 + dollStatusDspyY
			                                  , GameDataScript.oedoNum
			                                  , ref oedoNumBk
											  , ref oedoNumRitu);
			GUI.DrawTexture (new Rect (1055, 679 + dollStatusDspyY, GameSystemScript.slash.width, GameSystemScript.slash.height)
			                 , GameSystemScript.slash);
			GameSystemScript.NumToTexture2D2 (0
			                                  , 1085
			                                  , 682 + dollStatusDspyY
			                                  , GameDataScript.oedoNumMax
			                                  , ref oedoNumMaxBk
											  , ref oedoNumMaxRitu);
			GameSystemScript.NumToTexture2D2 (0
			                                  , 1220
			                                  , 682 + dollStatusDspyY
			                                  , GameDataScript.golyatNum
			                                  , ref golyatNumBk
											  , ref golyatNumRitu);
			
			GUI.DrawTexture (new Rect (1221, 679 + dollStatusDspyY, GameSystemScript.slash.width, GameSystemScript.slash.height),GameSystemScript.slash);
			GameSystemScript.NumToTexture2D2 (0
			                                  , 1250
			                                  , 682 + dollStatusDspyY
			                                  , GameDataScript.golyatNumMax
			                                  , ref golyatNumMaxBk
											  , ref golyatNumMaxRitu);
			
			// Marker over the selected kind: the held kind while ITHAS, otherwise the front
			// follower's kind. No marker is drawn when there are no followers and nothing is held.
			GameSystemScript.DOLLKIND selectedDollKind = GameSystemScript.DOLLKIND.NOTHING;
			if (ithasDollKind != GameSystemScript.DOLLKIND.NOTHING && aliceAttackState == GameSystemScript.ALICEATTACKSTATE.ITHAS) {
				selectedDollKind = ithasDollKind;
			} else if(GameSystemScript.dollPlayerDollScriptArray.Count > 0) {
				DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[0];
				selectedDollKind = ds.dollKind;
			}

			if (selectedDollKind != GameSystemScript.DOLLKIND.NOTHING) {
				switch (selectedDollKind) {
					case GameSystemScript.DOLLKIND.SHANGHAI:
						GUI.DrawTexture(new Rect(560, 620 + dollStatusDspyY, GameSystemScript.grDollSelect.width, GameSystemScript.grDollSelect.height), GameSystemScript.grDollSelect);
						break;
					case GameSystemScript.DOLLKIND.HOURAI:
						GUI.DrawTexture(new Rect(705, 620 + dollStatusDspyY, GameSystemScript.grDollSelect.width, GameSystemScript.grDollSelect.height), GameSystemScript.grDollSelect);
						break;
					case GameSystemScript.DOLLKIND.LONDON:
						GUI.DrawTexture(new Rect(845, 620 + dollStatusDspyY, GameSystemScript.grDollSelect.width, GameSystemScript.grDollSelect.height), GameSystemScript.grDollSelect);
						break;
					case GameSystemScript.DOLLKIND.OEDO:
						GUI.DrawTexture(new Rect(995, 620 + dollStatusDspyY, GameSystemScript.grDollSelect.width, GameSystemScript.grDollSelect.height), GameSystemScript.grDollSelect);
						break;
					case GameSystemScript.DOLLKIND.GOLYAT:
						GUI.DrawTexture(new Rect(1165, 620 + dollStatusDspyY, GameSystemScript.grDollSelect.width, GameSystemScript.grDollSelect.height), GameSystemScript.grDollSelect);
						break;
					default:
						break;
				}
			}
		}

		if (Camera.main != null) {
			// HP popup shown within 4 s of hpDspTimeStart.
			if (hpDspTimeStart + hpDspTimeInterval > Time.time ) {
				GUI.skin = guiSkin16;
				Vector3 v_screenPos;
				
				Vector3 target = transform.position;
				
				
				Vector3 point = new Vector3(0,0,0) + target;
				
				v_screenPos = Camera.main.WorldToScreenPoint(point);
				// WorldToScreenPoint gives pixels with y pointing up. Dividing by the scale and
				// subtracting y from 720 maps the point into the scaled GUI space, where y points
				// down. Example on 1920x1080: (960, 540) becomes (640, 360).
				v_screenPos = new Vector3(v_screenPos.x / (Screen.width / 1280f)
				                          , 720 - v_screenPos.y / (Screen.height / 720f)
				                          , v_screenPos.z);
				

				GUI.color = Color.black;
				GUI.Label(new Rect(v_screenPos.x - 20 + 1, v_screenPos.y - 100 + 1, 120, 40), GameDataScript.playerHp.ToString().PadLeft(2) 
				          + "/" + GameSystemScript.playerHpMax.ToString().PadLeft(2));
				GUI.color = Color.white;
				GUI.Label(new Rect(v_screenPos.x - 20, v_screenPos.y - 100, 120, 40), GameDataScript.playerHp.ToString().PadLeft(2) 
				          + "/" + GameSystemScript.playerHpMax.ToString().PadLeft(2));

				Rect r = new Rect(v_screenPos.x - 30 + 21, v_screenPos.y - 100 - 10, 27, 7);
				// background 
				GUI.BeginGroup (r);
				GUI.DrawTexture(new Rect(0, 0, r.width, r.height),background1, ScaleMode.StretchToFill);   
				GUI.DrawTexture(new Rect(1, 1, r.width - 2, r.height - 2), background2, ScaleMode.StretchToFill);
				// The fill width is 25 * hp / max in floating point; for example, 7 of 10 HP gives
				// 17.5 px.
				GUI.DrawTexture(new Rect(1, 1, (r.width - 2) * GameDataScript.playerHp / GameSystemScript.playerHpMax, r.height - 2), foreground, ScaleMode.StretchToFill);
				GUI.EndGroup ();
			}
		}
		
		// HP game over: HP is clamped to 0, the CharacterController and movement are stopped, and
		// the message scrolls down.
		if (GameSystemScript.titleStartFlg && GameDataScript.playerHp <= 0) {
			if (characterController.enabled) {
				characterController.enabled = false;
			}
			GameDataScript.playerHp = 0;
			GUI.skin = this.guiSkin;
			GameSystemScript.isControllable = false;
			GUI.color = Color.black;
			// OnGUI runs several times per frame. Advancing only on Repaint moves the text 70 px
			// per second, so it reaches 300 after about 4.3 s.
			if (Event.current.type == EventType.Repaint) gameOverY += 70 * Time.deltaTime;
			
			if (gameOverY >= 300) {
				gameOverY = 300;
			}
			GUI.Label(new Rect(351, gameOverY + 1, 600, 100), "アリスは、倒れてしまいました・・・");
			GUI.color = Color.white;
			GUI.Label(new Rect(350, gameOverY, 600, 100), "アリスは、倒れてしまいました・・・");
		}
		
		int daDollStockNum = -1;
		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
			daDollStockNum = 0;
		} else {
			daDollStockNum = GameSystemScript.GetDollStockAllNum();
		}
		// The no-dolls game over uses the same rule as Update, without stock in stages. It is held
		// back while returning home, because that path empties the doll lists before the scene
		// changes.
		if (!GameSystemScript.toHouseDollZeroFlg
			&& GameSystemScript.titleStartFlg
			&& GameSystemScript.dollExistArray.Count 
			+ daDollStockNum <= 0  
			&& GameDataScript.dollStageScriptArray.Count == 0 
			&& GameDataScript.placeKind != GameSystemScript.PLACEKIND.ROOM) {
			GUI.skin = this.guiSkin;
			GameSystemScript.isControllable = false;
			GUI.color = Color.black;
			if (Event.current.type == EventType.Repaint) gameOverY += 70 * Time.deltaTime;
			if (gameOverY >= 300) {
				gameOverY = 300;
			}
			GUI.Label(new Rect(361, gameOverY + 1, 700, 100), "人形たちがいなくなりました・・・");
			GUI.color = Color.white;
			GUI.Label(new Rect(360, gameOverY, 700, 100), "人形たちがいなくなりました・・・");
		}
		
		// Once either message has reached 300 the restart hint appears, and from then on Update
		// accepts Fire1.
		if (gameOverY >= 300) {
			GUI.skin = this.guiSkin;
			GUI.color = Color.black;
			GUI.Label(new Rect(401, 351, 700, 100), "保存した場所から再開します");
			GUI.color = Color.white;
			GUI.Label(new Rect(400, 350, 700, 100), "保存した場所から再開します");
		}
		
		// Stage menu: four rows 40 px apart, with an arrow drawn at the cursor row.
		if (menu == 1) {

			GUI.DrawTexture(new Rect(0, 240, 1280, 180), GameSystemScript.grBlackScreen);
			GUI.skin = guiSkin;
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 251, 700, 100), "つづける");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 250, 700, 100), "つづける");
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 291, 1000, 100), "脱出してアリス邸に戻る（ｽﾃｰｼﾞ開始からのｱｲﾃﾑはなくなります）");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 290, 1000, 100), "脱出してアリス邸に戻る（ｽﾃｰｼﾞ開始からのｱｲﾃﾑはなくなります）");
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 331, 700, 100), "タイトルへ戻る（保存されません）");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 330, 700, 100), "タイトルへ戻る（保存されません）");
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 371, 700, 100), "操作キー一覧");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 370, 700, 100), "操作キー一覧");

			if (GameSystemScript.grYajirusi != null) {
				if (escMenuNo == 0) {
					GUI.DrawTexture(new Rect(250, 245, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
				}
				
				if (escMenuNo == 1) {
					GUI.DrawTexture(new Rect(250, 285, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
				}
				
				if (escMenuNo == 2) {
					GUI.DrawTexture(new Rect(250, 325, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
				}
				
				if (escMenuNo == 3) {
					GUI.DrawTexture(new Rect(250, 365, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
				}
			}
			
		}
		
		// Shown while the escape-home fade runs.
		if (menu == 3) {
			
			GUI.skin = this.guiSkin;
			GUI.color = Color.black;
			GUI.Label(new Rect(501, 501, 400, 100), "少女保存中・・・");
			GUI.color = Color.white;
			GUI.Label(new Rect(500, 500, 400, 100), "少女保存中・・・");
		}
		
		if (menu == 5) {
			GUI.DrawTexture(new Rect(0, 240, 1280, 180), GameSystemScript.grBlackScreen);
			GUI.skin = guiSkin;
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 251, 700, 100), "つづける");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 250, 700, 100), "つづける");

			// In areas, a note is appended to the end-of-day label.
			string hougouei = string.Empty;
			if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA) {
				hougouei = "（隊列にいない人形はいなくなります）";
			}
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 291, 1000, 100), "本日の探索を終了する" + hougouei);
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 290, 1000, 100), "本日の探索を終了する" + hougouei);
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 331, 700, 100), "タイトルへ戻る（保存されません）");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 330, 700, 100), "タイトルへ戻る（保存されません）");
			GUI.color = Color.black;
			GUI.Label(new Rect(301, 371, 700, 100), "操作キー一覧");
			GUI.color = Color.white;
			GUI.Label(new Rect(300, 370, 700, 100), "操作キー一覧");
			
			if (escMenuNo == 0) {
				GUI.DrawTexture(new Rect(250, 245, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
			
			if (escMenuNo == 1) {
				GUI.DrawTexture(new Rect(250, 285, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
			
			if (escMenuNo == 2) {
				GUI.DrawTexture(new Rect(250, 325, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
			
			if (escMenuNo == 3) {
				GUI.DrawTexture(new Rect(250, 365, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
			
		}
		
		// Controls list drawn over a dark band.
		if (menu == 8) {
			GUI.skin = this.guiSkin;
			GUI.DrawTexture(new Rect(0, 90, 1280, 450), GameSystemScript.grBlackScreen);
			GUI.color = Color.black;
			GUI.Label(new Rect(101, 101, 1200, 100), "操作キー一覧");
			GUI.Label(new Rect(101, 141, 1200, 100), "↑↓→← アリス移動");
			GUI.Label(new Rect(101, 181, 1200, 100), "ZorButton0 人形を持つ（離すと投げる）／決定");
			GUI.Label(new Rect(101, 221, 1200, 100), "XorButton1 集合（人形を持った状態の時は、人形の種類の変更）／キャンセル");
			GUI.Label(new Rect(101, 261, 1200, 100), "           解散（長押しで人形達を隊列からはずします）");
			GUI.Label(new Rect(101, 301, 1200, 100), "CorButton2 視点移動１（押し続ける事でアリスの前方向に視点が移動する）");
			GUI.Label(new Rect(101, 341, 1200, 100), "AorButton3 整列（人形が種類ごとに並び替わる）");
			GUI.Label(new Rect(101, 381, 1200, 100), "SorButton4 視点移動２（角度、２段階）");
			GUI.Label(new Rect(101, 421, 1200, 100), "DorButton5 視点移動３（ズーム、３段階）");
			GUI.Label(new Rect(101, 461, 1200, 100), "QorButton6 人形操作（押している間移動キーで人形を操作できます）");
			GUI.Label(new Rect(101, 501, 1200, 100), "ESCorButton7 メニュー");
			GUI.color = Color.white;
			GUI.Label(new Rect(100, 100, 1200, 100), "操作キー一覧");
			GUI.Label(new Rect(100, 140, 1200, 100), "↑↓→← アリス移動");
			GUI.Label(new Rect(100, 180, 1200, 100), "ZorButton0 人形を持つ（離すと投げる）／決定");
			GUI.Label(new Rect(100, 220, 1200, 100), "XorButton1 集合（人形を持った状態の時は、人形の種類の変更）／キャンセル");
			GUI.Label(new Rect(100, 260, 1200, 100), "           解散（長押しで人形達を隊列からはずします）");
			GUI.Label(new Rect(100, 300, 1200, 100), "CorButton2 視点移動１（押し続ける事でアリスの前方向に視点が移動する）");
			GUI.Label(new Rect(100, 340, 1200, 100), "AorButton3 整列（人形が種類ごとに並び替わる）");
			GUI.Label(new Rect(100, 380, 1200, 100), "SorButton4 視点移動２（角度、２段階）");
			GUI.Label(new Rect(100, 420, 1200, 100), "DorButton5 視点移動３（ズーム、３段階）");
			GUI.Label(new Rect(100, 460, 1200, 100), "QorButton6 人形操作（押している間移動キーで人形を操作できます）");
			GUI.Label(new Rect(100, 500, 1200, 100), "ESCorButton7 メニュー");
		}
		
		// Yes/no dialog used by menus 2, 4, 6 and 7; row 0 is yes and row 1 is no.
		if (textOkFlg) {		
			GUI.DrawTexture(new Rect(0, 260, 1280, 125), GameSystemScript.grBlackScreen);
			GUI.skin = this.guiSkin;
			GUI.color = Color.black;
			GUI.Label(new Rect(431, 271, 700, 100), "本当によろしいですか？");
			GUI.Label(new Rect(551, 301, 700, 100), "はい");
			GUI.Label(new Rect(551, 341, 700, 100), "いいえ");
			GUI.color = Color.white;
			GUI.Label(new Rect(430, 270, 700, 100), "本当によろしいですか？");
			GUI.Label(new Rect(550, 300, 700, 100), "はい");
			GUI.Label(new Rect(550, 340, 700, 100), "いいえ");
			
			if (escMenuNo == 0) {
				GUI.DrawTexture(new Rect(505, 295, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
			
			if (escMenuNo == 1) {
				GUI.DrawTexture(new Rect(505, 335, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);
			}
		}
		
		// Full hint bar shown while a menu is open.
		if (menuFlg) {
			GUI.DrawTexture(new Rect(0f, 590f, 1280f, 60f), GameSystemScript.grBlackScreen);
			GUI.color = Color.black;
			GUI.Label(new Rect(101, 601, 1280, 100), "Zor0Button 決定 Xor1Button ESCor7Button キャンセル ↑↓ 移動");
			GUI.color = Color.white;
			GUI.Label(new Rect(100, 600, 1280, 310), "Zor0Button 決定 Xor1Button ESCor7Button キャンセル ↑↓ 移動");
		}

		// The controls list draws its own cancel-only bar in the same place.
		if (menu == 8) {
			GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
			GUI.color = Color.black;
			GUI.Label(new Rect(101, 601, 1280, 100), "Xor1Button ESCor7Button キャンセル");
			GUI.color = Color.white;
			GUI.Label(new Rect(100, 600, 1280, 310), "Xor1Button ESCor7Button キャンセル");
		}
	}

	/// <summary>
	/// After the wait, turns the request into kickState 1, but only if no kind was chosen and no
	/// kick is running.
	/// </summary>
	private IEnumerator AliceKick(float time) {

		yield return new WaitForSeconds(time);

		if (changeDollKind == GameSystemScript.DOLLKIND.NOTHING && kickState == 0) {
			kickState = 1;
		}

	}

	/// <summary>
	/// Locks command input for the length of the throw, then restores it.
	/// </summary>
	private IEnumerator Time1(float time) {

		GameSystemScript.isAliceControllable = false;
		yield return new WaitForSeconds(time);
		GameSystemScript.isAliceControllable = true;

	}
	
	/// <summary>
	/// Locks control immediately; unlocking is left to Time5.
	/// </summary>
	private IEnumerator Time3(float time) {
		
		GameSystemScript.isAliceControllable = false;
		yield return new WaitForSeconds(time);
		
	}

	/// <summary>
	/// After the wait, sends each follower to its slot, the same way as the slot loop in Update.
	/// </summary>
	private IEnumerator Time4(float time) {
		yield return new WaitForSeconds(time);
		
		int dollPlayerCount = GameSystemScript.dollPlayerArray.Count;
		for (int i = 0; i < dollPlayerCount; i++) {
			DollScript ds = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
			ds.TargetPosition = dollPosition[i];
		}
	}

	/// <summary>
	/// Ends a gather after the wait: control returns and the target collider turns off.
	/// </summary>
	private IEnumerator Time5(float time) {
		yield return new WaitForSeconds(time);
		GameSystemScript.isAliceControllable = true;
		targetCursorCollider.enabled = false;
	}

	/// <summary>
	/// Public read and write access to the counter that Update advances.
	/// </summary>
	public float DamegeTimeCount
	{
		get {
			return this.damegeTimeCount;
		}
		set {
			this.damegeTimeCount = value;
		}
	}
}
