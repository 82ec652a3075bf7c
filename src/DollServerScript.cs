/*
 * Runs a doll storage station the player can walk up to. While the player stands in its trigger
 * and presses Fire1, it loads per-slot counts of stored dolls and of dolls placed in the room,
 * snapshots them for cancelling, and takes control away from the player. Update then drives a
 * small state machine: first an optional variant menu, then a count editor where up moves one doll
 * into storage and down moves one out, with a held-key repeat that speeds up. Fire1 commits the
 * counts through GameSystemScript.RoomDoll and Fire2 reverts them; both hand control back. OnGUI
 * draws whichever panel serverState selects, on a 1280x720 layout.
 */
using UnityEngine;

public class DollServerScript : MonoBehaviour {
	public GUISkin	guiSkin;				//GUISkin

	/// <summary>
	/// Selects which station this is. With 1, Fire1 opens the variant menu when P_MarkEnable allows
	/// it and goes straight to slot 0 otherwise. With 2 or 3, Fire1 goes straight to the HOURAI or
	/// LONDON editor. Awake deactivates stations 2 and 3 when their kind cannot be created.
	/// </summary>
	public int no = 1;
	private GameObject	player	;
	private PlayerScript	playerScript	;
	private ThirdPersonController thirdPersonController;

	private bool				stayFlg;

	/// <summary>
	/// Cursor row in the variant menu, kept in 0..2. Rows 1 and 2 are only selectable when
	/// P_MarkEnable returns true.
	/// </summary>
	private int menuIndex;
	private int menuIndexOld;

	private int test = 1;
	/// <summary>
	/// Per-slot stored counts, indexed by dollNo: 0 is Shanghai, 1 Hourai, 2 London, and 3 and 4
	/// are the two Shanghai variants.
	/// </summary>
	private int[]	storeNum		= new	int	[5];
	/// <summary>
	/// Snapshots taken when the station opens. Fire2 in the count editor copies the Bk values back,
	/// but only for the slot being edited.
	/// </summary>
	private int[]	storeNumBk		= new	int	[5];
	private int[]	storeNumBk2		= new	int	[5];
	/// <summary>
	/// Per-slot counts of dolls placed in the room. Their sum is capped at 100, one for each
	/// dollPosition entry.
	/// </summary>
	private int[]	dollExistNum	= new 	int	[5];
	private int[]	dollExistNumBk	= new	int	[5];
	private int[]	dollExistNumBk2	= new	int	[5];

	/// <summary>
	/// Variant chosen in the menu (0, 3 or 4). Only read while serverState is SHANHAI, where it
	/// picks both the label and the slot.
	/// </summary>
	private int dollIndex = -1;
	/// <summary>
	/// Repeat interval in seconds for a held up or down key. Each moved doll shortens it by 0.002,
	/// and releasing the key restores it from dollAddSpeedBk. Example: after 10 repeats the
	/// interval is 0.1 - 0.02 = 0.08 s.
	/// </summary>
	private float dollAddSpeed = 0.1f;
	private GameObject dollPositionStart;
	/// <summary>
	/// Filled in Awake with the scene objects DollPosition001 through DollPosition100 and passed to
	/// RoomDoll when the player commits.
	/// </summary>
	private GameObject[] dollPosition	= new GameObject[100];

	/// <summary>
	/// Hint text appended to the footer of the count editor. OnGUI sets it after drawing the
	/// footer, so a change first shows on the next GUI pass.
	/// </summary>
	private string strZogen = string.Empty;

	private string name = string.Empty;

	/// <summary>
	/// Slot being edited. It stays -1 until Update has handled a doll state once, and OnGUI skips
	/// the count panel until then.
	/// </summary>
	private int dollNo = -1;

	/// <summary>
	/// Time in seconds the current up or down key has been held. Repeating only starts once it
	/// reaches 0.5.
	/// </summary>
	private float buttonTime;

	private bool stayFlg2;
	
	private GameObject gamePrefab;
	private GamePrefabScript gamePrefabScript;
	private GameSystemScript.DOLLKIND	dollKind;
	
	#region SERVERSTATE
	/// <summary>
	/// STAY shows the prompt, DSP1 is the variant menu, and the last three are the count editor for
	/// each kind. NONE draws nothing.
	/// </summary>
	private enum SERVERSTATE{
		NONE,
		STAY,
		DSP1,
		SHANHAI,
		HOURAI,
		LONDON
	}
	
	private SERVERSTATE	serverState;
	#endregion

	private bool menuFlg;

	#region Awake
	private void Awake() {
		// Keeps the starting repeat interval so Update can restore it whenever the vertical axis
		// returns to zero.
		dollAddSpeedBk = dollAddSpeed;
		if (no == 2 && GameSystemScript.HouraiCreateEnable() == false) {
			this.gameObject.SetActive(false);
		}
		
		if (no == 3 && GameSystemScript.LondonCreateEnable() == false) {
			this.gameObject.SetActive(false);
		}

		serverState		= SERVERSTATE.NONE;
		buttonTime		= 0.0f;

		dollPositionStart = transform.Find(@"/Room/DollPosition/DollPositionStart").gameObject;

		gamePrefab		= GameObject.Find("GamePrefab");
		gamePrefabScript = gamePrefab.GetComponent<GamePrefabScript>();
		
		menuIndex = 0;
				
		// Slot names are 1-based and zero-padded to three digits: i = 0 gives DollPosition001 and
		// i = 99 gives DollPosition100.
		for (int i = 0; i < 100; i++) {
			string strNo = (i + 1).ToString("000");
			dollPosition[i] = transform.Find(@"/Room/DollPosition/DollPosition" + strNo).gameObject;
		}
	}
	#endregion
	
	#region Start
	private void Start() {
		player			= GameSystemScript.player;
		playerScript	= GameSystemScript.playerScript;
		thirdPersonController = player.GetComponent<ThirdPersonController>();
	}
	#endregion
	
	#region Update
	private void Update() {
		switch(serverState){
			#region DSP1
			case SERVERSTATE.DSP1:
				// Raw axis, so the value is exactly -1, 0 or 1. Multiplying by verticalInvert lets
				// the up and down meaning be flipped by that setting.
				float	vertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;

				// Acts only when the axis changes from the previous frame, so holding a direction
				// moves the cursor just one row.
				if (GameSystemScript.oldVertical != vertical) {
					if (menuIndex > 0 && vertical == 1) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
						menuIndex--;
					}
	
					if (menuIndex < 2 && vertical == -1) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
						menuIndex++;
					}
				}
				GameSystemScript.oldVertical = vertical;

				// Rising edge of Fire1: it fires only if the button was up on the previous frame,
				// so one press cannot both open and confirm.
				if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1")) {
					menuIndexOld = menuIndex;

					switch (menuIndex) {
						case 0:
							AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
							dollIndex = 0;
							dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
							serverState = SERVERSTATE.SHANHAI;
							break;
						case 1:
							if (GameSystemScript.P_MarkEnable()) {
								AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
								dollIndex = 3;
								dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
								serverState = SERVERSTATE.SHANHAI;
							} else {
								AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
								// The early return skips the Fire1 record below, so it is written
								// here. Otherwise the same press would count as new next frame.
								GameSystemScript.oldButton1 = Input.GetButton("Fire1");
								return;
							}
							break;
						case 2:
							if (GameSystemScript.P_MarkEnable()) {
								AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
								dollIndex = 4;
								dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
								serverState = SERVERSTATE.SHANHAI;
							} else {
								AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
								GameSystemScript.oldButton1 = Input.GetButton("Fire1");
								return;
							}
							break;
					}
					// Resets the cursor after a valid choice. menuIndexOld keeps the row that was
					// chosen.
					menuIndex = 0;
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");

				if (GameSystemScript.oldButton2 == false && Input.GetButton("Fire2")) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
					menuIndex = menuIndexOld;
					serverState		= SERVERSTATE.NONE;
					print("動作-キャンセル1-");
					GameSystemScript.isControllable = true;
					GameSystemScript.isAliceControllable = true;
					menuFlg = false;
				}
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");

				break;
			#endregion

			#region DOLL
			case	SERVERSTATE.SHANHAI :
			case	SERVERSTATE.HOURAI :
			case	SERVERSTATE.LONDON :
				// Label and slot come from the menu choice. Example: menu row 2 gives dollIndex 4,
				// so dollNo is 4.
				if (dollIndex == 0) {
					name = "上海人形";
					dollNo = 0;
				}

				if (dollIndex == 3) {
					name = "上海人形（ランス）";
					dollNo = 3;
				}

				if (dollIndex == 4) {
					name = "上海人形（ランス、シールド）";
					dollNo = 4;
				}

				// For the Hourai and London stations, the state overrides any leftover dollIndex.
				switch (serverState) {
					case	SERVERSTATE.HOURAI :
						dollNo = 1;
						name = "蓬莱人形";
						break;
					case	SERVERSTATE.LONDON :
						dollNo = 2;
						name = "倫敦人形";
						break;
				}

				vertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;

				// Releasing the key ends the repeat and restores the original interval, so each
				// new hold starts slow again.
				if (vertical == 0.0f) {
					buttonTime = 0.0f;
					dollAddSpeed = dollAddSpeedBk;
				}

				// Both timers run while a direction is held. dollAddTime is cleared after each
				// move, so it measures time since the last step.
				if (vertical == 1.0f || vertical == -1.0f) {
					buttonTime += Time.deltaTime;
					dollAddTime += Time.deltaTime;
				}
				// Up moves one doll from the room into storage, either on a fresh press or by
				// repeat. Example: with the interval 0.1, after 0.5 s of holding, a step happens
				// each time more than 0.1 s has gone by since the last step.
				if ((GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && vertical == 1.0f) || 
					(vertical == 1.0f && buttonTime >= 0.5f && dollAddSpeed < dollAddTime)) {

					dollAddTime = 0;

					// Nothing moves when this slot has no placed dolls, so counts never go
					// negative.
					if (dollExistNum[dollNo] > 0) {
						storeNum[dollNo]++;
						dollExistNum[dollNo]--;
						dollAddSpeed -= 0.002f;
					}
				}

				if ((GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && vertical == -1.0f) || 
					(vertical == -1.0f && buttonTime >= 0.5f && dollAddSpeed < dollAddTime)) {
					// Down moves one doll out of storage into the room, blocked once all five
					// slots together hold 100 placed dolls.
					int doblCount = dollExistNum[0] + dollExistNum[1] + dollExistNum[2] + dollExistNum[3] + dollExistNum[4];

					if (doblCount < 100) {
						dollAddTime = 0;

						if (storeNum[dollNo] > 0) {
							storeNum[dollNo]--;
							dollExistNum[dollNo]++;
							dollAddSpeed -= 0.002f;
						}
					}
				}
				GameSystemScript.oldVertical = vertical;

				switch (serverState) {
					case	SERVERSTATE.SHANHAI :
						dollNo = 0;

						if (dollIndex == 3) {
							dollNo = 3;
						}

						if (dollIndex == 4) {
							dollNo = 4;
						}
						break;
					case	SERVERSTATE.HOURAI :
						dollNo = 1;
						break;
					case	SERVERSTATE.LONDON :
						dollNo = 2;
						break;
				}

				if(GameSystemScript.oldButton1 == false && Input.GetButton("Fire1")){
					if (dollExistNum[0] + dollExistNum[1] + dollExistNum[2] + dollExistNum[3] + dollExistNum[4] > 0) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seCatch, transform.position, SystemScript.volumeSE);
					} else {
						AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					}

					// Passes the edited counts and the 100 position anchors to GameSystemScript,
					// which applies them to the room.
					GameSystemScript.RoomDoll(dollExistNum, storeNum, dollPosition);
					if(GameSystemScript.dollExistArray.Count > 0){
						GameSystemScript.DOLLKIND dollKindTmp = GameSystemScript.DOLLKIND.NOTHING;
						switch (serverState) {
							case	SERVERSTATE.SHANHAI :
								dollKindTmp = GameSystemScript.DOLLKIND.SHANGHAI;
								break;
							case	SERVERSTATE.HOURAI :
								dollKindTmp = GameSystemScript.DOLLKIND.HOURAI;
								break;
							case	SERVERSTATE.LONDON :
								dollKindTmp = GameSystemScript.DOLLKIND.LONDON;
								break;
						}

						DollScript ds = null;
						// Finds the first placed doll whose kind matches this station. All three
						// Shanghai slots match SHANGHAI.
						for (int i = 0; i < GameSystemScript.dollExistArray.Count; i++) {
							ds = (DollScript)GameSystemScript.dollExistDollScriptArray[i];
							if (ds.dollKind == dollKindTmp) {
								break;
							}
						}

						// After a full loop with no match, ds holds the last doll examined, so the
						// kind is checked again before playing its voice.
						if (ds.dollKind == dollKindTmp) ds.DollVoice();
					}

					serverState		= SERVERSTATE.NONE;
					GameSystemScript.isControllable = true;
					GameSystemScript.isAliceControllable = true;
					menuFlg = false;
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");

				if(GameSystemScript.oldButton2 == false && Input.GetButton("Fire2")){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);

					menuIndex = menuIndexOld;
					serverState		= SERVERSTATE.NONE;

					// Cancel reverts only the current slot to the snapshot taken when the station
					// opened. RoomDoll has not been called in this path.
					storeNum[dollNo] = storeNumBk[dollNo];
					dollExistNum[dollNo] = dollExistNumBk[dollNo];

					GameSystemScript.isControllable = true;
					GameSystemScript.isAliceControllable = true;
					menuFlg = false;
				}
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");

				break;
			#endregion
		}
	}
	#endregion

	#region void DollStoreNum();
	/// <summary>
	/// Reloads all five slots: stored counts from GameDataScript and placed counts from
	/// GameSystemScript.DollExitCount. The switch leaves dollKind at SHANGHAI, the value set for
	/// the last slot.
	/// </summary>
	private void DollStoreNum() {
		for (int i = 0; i < 5; i++) {
			storeNum[i] = GameDataScript.dollStoreNum[i];
			switch (i) {
				case 0:
					dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
					break;
				case 1:
					dollKind = GameSystemScript.DOLLKIND.HOURAI;
					break;
				case 2:
					dollKind = GameSystemScript.DOLLKIND.LONDON;
					break;
				case 3:
					dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
					break;
				case 4:
					dollKind = GameSystemScript.DOLLKIND.SHANGHAI;
					break;
			}
			dollExistNum[i] = GameSystemScript.DollExitCount(i);

		}

	}
	#endregion
	
	#region OnTriggerStay
	/// <summary>
	/// Seconds since the last repeat step. Compared against dollAddSpeed in Update.
	/// </summary>
	private float	dollAddTime;

	private float dollAddSpeedBk;

	private void OnTriggerStay(Collider other) {
		// Runs only while the player can move. Once the station opens, isAliceControllable is
		// false, so this stops overwriting serverState with STAY.
		if(other.gameObject.tag == "Player" && GameSystemScript.isAliceControllable){

			// Set on every frame the player stands inside. OnGUI uses it to show the prompt, and
			// OnTriggerExit clears it.
			serverState = SERVERSTATE.STAY;

			if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1")) {
				DollStoreNum();

				// serverState was set to STAY just above, so this test always passes inside this
				// block.
				if (serverState == SERVERSTATE.NONE || serverState == SERVERSTATE.STAY) {
					menuFlg = true;
					serverState		= SERVERSTATE.STAY;
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					// Clears the axes so the key state that opened the station is not read as menu
					// or count input on the next Update.
					Input.ResetInputAxes();

					if (no == 1) {
						if (GameSystemScript.P_MarkEnable()) {
							serverState = SERVERSTATE.DSP1;
						} else {
							serverState		= SERVERSTATE.SHANHAI;

							dollIndex = 0;
						}
					} else {
						if (no == 2) {
							serverState		= SERVERSTATE.HOURAI;
						}
						if (no == 3) {
							serverState		= SERVERSTATE.LONDON;
						}
					}
					GameSystemScript.isControllable = false;
					GameSystemScript.isAliceControllable = false;

					// Snapshots every slot before any edits, so Fire2 can restore the values from
					// this moment.
					for (int i = 0; i < 5; i++) {
						storeNumBk[i] = storeNum[i];
						dollExistNumBk[i] = dollExistNum[i];
						storeNumBk2[i] = storeNum[i];
						dollExistNumBk2[i] = dollExistNum[i];
					}
				}
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
		}
	}
	#endregion
	
	#region OnTriggerExit
	private void OnTriggerExit() {
		// While the station is open the player cannot move. Leaving the trigger then does not
		// close the station, which only closes through Fire1 or Fire2.
		if(GameSystemScript.isAliceControllable){
			serverState		= SERVERSTATE.NONE;
		}
	}
	#endregion

	private void OnGUI(){
		#region OnGUI
		//GUISkin
		GUI.skin = guiSkin;
		// Scales a 1280x720 design layout to the current screen. Example: on 1920x1080 both axes
		// scale by 1.5.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0f, 0f, 0f), Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 720f, 1f));
		
		if (serverState == SERVERSTATE.STAY) switch (no) {
			case 1:
				name = "上海人形";
				break;
			case 2:
				name = "蓬莱人形";
				break;
			case 3:
				name = "倫敦人形";
				break;
		}

		#region Draw
		switch (serverState) {
			#region STAY
			case	SERVERSTATE.STAY	:
				GUI.DrawTexture(new Rect(0, 65, 1280, 60), GameSystemScript.grBlackScreen);
				// Each label is drawn twice: first in black offset by one pixel, then in white,
				// which gives a drop shadow.
				GUI.color = Color.black;
				GUI.Label (new Rect (101, 71, 330, 100), "倉庫    " + name);
				GUI.color = Color.white;
				GUI.Label (new Rect (100, 70, 330, 310), "倉庫    " + name);

				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = Color.black;
				GUI.Label (new Rect (101, 601, 1280, 100), "Zor0Button 決定（倉庫を確認する）");
				GUI.color = Color.white;
				GUI.Label (new Rect (100, 600, 1280, 310), "Zor0Button 決定（倉庫を確認する）");
				break;
			#endregion

			#region DSP1
			case	SERVERSTATE.DSP1	:
				GUI.DrawTexture(new Rect(0, 60, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.DrawTexture(new Rect(0, 140, 1280, 310), GameSystemScript.grBlackScreen);

				GUI.color = Color.black;
				GUI.Label (new Rect (101, 71, 330, 100), "倉庫");
				GUI.color = Color.white;
				GUI.Label (new Rect (100, 70, 330, 310), "倉庫");
				
				GUI.color = Color.black;
				GUI.Label (new Rect (101, 151, 330, 100), "上海人形");
				GUI.color = Color.white;
				GUI.Label (new Rect (100, 150, 330, 310), "上海人形");

				if(GameSystemScript.P_MarkEnable()){
					GUI.color = Color.black;
					GUI.Label (new Rect (101, 201, 330, 100), "上海人形（ランス）");
					GUI.color = Color.white;
					GUI.Label (new Rect (100, 200, 330, 310), "上海人形（ランス）");

					GUI.color = Color.black;
					GUI.Label (new Rect (101, 251, 800, 100), "上海人形（ランス、シールド）");
					GUI.color = Color.white;
					GUI.Label (new Rect (100, 250, 800, 310), "上海人形（ランス、シールド）");
				}else{
					GUI.color = Color.black;
					GUI.Label (new Rect (101, 201, 330, 100), "改装中");
					GUI.color = Color.white;
					GUI.Label (new Rect (100, 200, 330, 310), "改装中");

					GUI.color = Color.black;
					GUI.Label (new Rect (101, 251, 600, 100), "改装中");
					GUI.color = Color.white;
					GUI.Label (new Rect (100, 250, 600, 310), "改装中");
				}

				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = Color.black;
				GUI.Label (new Rect (101, 601, 1280, 100), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
				GUI.color = Color.white;
				GUI.Label (new Rect (100, 600, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");

				// The arrow rows at y 150, 200 and 250 line up with the three menu labels above,
				// one for each menuIndex value.
				switch (menuIndex) {
					case 0:
						GUI.color = Color.black;
						GUI.Label (new Rect (71, 151, 300, 100), "⇨");
						GUI.color = Color.white;
						GUI.Label (new Rect (70, 150, 300, 100), "⇨");
						break;
					case 1:
						GUI.color = Color.black;
						GUI.Label (new Rect (71, 201, 300, 100), "⇨");
						GUI.color = Color.white;
						GUI.Label (new Rect (70, 200, 300, 100), "⇨");
						break;
					case 2:
						GUI.color = Color.black;
						GUI.Label (new Rect (71, 251, 300, 100), "⇨");
						GUI.color = Color.white;
						GUI.Label (new Rect (70, 250, 300, 100), "⇨");
						break;
				}

				break;
			#endregion

			#region DOLL
			case	SERVERSTATE.SHANHAI :
			case	SERVERSTATE.HOURAI :
			case	SERVERSTATE.LONDON :
				// Draws the stored count, the total placed count across all slots and this slot's
				// placed count. All are zero-padded, e.g. 7 shows as 007.
				if (dollNo != -1) {
					GUI.DrawTexture(new Rect(0, 140, 1280, 230), GameSystemScript.grBlackScreen);

					GUI.color = Color.black;
					GUI.Label (new Rect (291, 151, 300, 100), name);
					GUI.color = Color.white;
					GUI.Label (new Rect (290, 150, 300, 100), name);

					GUI.color = Color.black;
					GUI.Label (new Rect (301, 201, 300, 100), "倉庫");
					// Shows the value after this frame's Update moved dolls, not the snapshot.
					GUI.Label (new Rect (311, 231, 300, 100), storeNum[dollNo].ToString("000"));
					GUI.color = Color.white;
					GUI.Label (new Rect (300, 200, 200, 100), "倉庫");
					GUI.Label (new Rect (310, 230, 230, 100), storeNum[dollNo].ToString("000"));
					
					GUI.color = Color.black;
					GUI.Label (new Rect (319, 258, 300, 100), "⇩⇧");
					GUI.color = Color.white;
					GUI.Label (new Rect (318, 257, 300, 100), "⇩⇧");

					int doblCount = dollExistNum[0] + dollExistNum[1] + dollExistNum[2] + dollExistNum[3] + dollExistNum[4];

					GUI.color = Color.black;
					GUI.Label (new Rect (301, 291, 300, 100), "隊列（" + doblCount.ToString("000") + "）");
					GUI.Label (new Rect (311, 321, 300, 100), dollExistNum[dollNo].ToString("000"));
					GUI.color = Color.white;
					GUI.Label (new Rect (300, 290, 290, 100), "隊列（" + doblCount.ToString("000") + "）");
					GUI.Label (new Rect (310, 320, 320, 100), dollExistNum[dollNo].ToString("000"));

					GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
					GUI.color = Color.black;
					GUI.Label (new Rect (101, 601, 1280, 100), "Zor0Button 決定" + strZogen + " Xor1Button キャンセル ↑↓移動");
					GUI.color = Color.white;
					GUI.Label (new Rect (100, 600, 1280, 310), "Zor0Button 決定" + strZogen + " Xor1Button キャンセル ↑↓移動");

					// menuIndex is reset to 0 when the variant menu is left, so case 0 is the one
					// usually reached here. Case 1 shows its hint only while this slot has placed
					// dolls.
					switch (menuIndex) {
						case 0:
							doblCount = dollExistNum[0] + dollExistNum[1] + dollExistNum[2] + dollExistNum[3] + dollExistNum[4];

							if (doblCount < 100) {
								strZogen = "（倉庫から取り出す）";
							} else {
								strZogen = string.Empty;
							}
							break;
						case 1:
							GUI.color = Color.black;
							doblCount = dollExistNum[0] + dollExistNum[1] + dollExistNum[2] + dollExistNum[3] + dollExistNum[4];
							if (doblCount > 0 && dollExistNum[dollNo] > 0) {
								strZogen = "（倉庫に戻す）";
							} else {
								strZogen = string.Empty;
							}
							break;
					}
				}
				break;
			#endregion
		}
		#endregion

		#endregion
	}
}
