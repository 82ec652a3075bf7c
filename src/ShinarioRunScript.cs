/*
 * Runs a queue of scripted scene entries held in GameSystemScript.shinarioArray, one head entry at
 * a time, and draws their dialogue, portraits and system messages. Update inspects entry 0 every
 * frame and performs its action. It removes the entry only once stopFlg, waitFlg and serifuDspFlg
 * are all false, so instant actions finish in one frame while messages, waits and moves hold the
 * queue across frames. OnGUI reads the state Update leaves in shared fields (characterData,
 * serifuIndex, systemMessage, systemMessageY, stopFlg) and paints it on a 1280x720 virtual screen.
 * While the queue is non-empty, player control and sanStop are overridden each frame and are
 * handed back when the last entry is removed.
 */
using UnityEngine;

public class ShinarioRunScript : MonoBehaviour {

	public GUISkin guiSkin;
	public GUISkin guiSystemSkin;

	/// <summary>
	/// Start time and duration in seconds shared by WAITTIME, MOVE and LOOK; such an entry ends on
	/// the first frame where Time.time passes timeStart + time.
	/// </summary>
	private float timeStart = 0;
	private float time = 0;
	/// <summary>
	/// The entry at the head of the queue, refreshed each Update while the queue is non-empty;
	/// OnGUI reads its kind to decide what to draw.
	/// </summary>
	GameSystemScript.SHINARIO shinario;
	string systemMessage = string.Empty;

	/// <summary>
	/// stopFlg holds the head entry until a button press (a fully typed message or a system
	/// message); waitFlg holds it until a timed action elapses; either one blocks removal.
	/// </summary>
	bool stopFlg = false;
	bool waitFlg = false;
	bool autoSaveFlg = false;

	/// <summary>
	/// 0 idle, 1 fading to white, 2 fading back from white; any non-zero value makes Update return
	/// early, pausing the queue.
	/// </summary>
	private int whiteoutFadeoutState = 0;

	bool bkScreenBlackFlg = false;	//背景を黒にするかどうか

	GameObject player = null;
	ThirdPersonController thirdPersonController = null;
	CharacterController characterController = null;
	/// <summary>
	/// Enabled state of the CharacterController saved before MOVE, MOVE2 or LOOK switches it off,
	/// and restored when that action ends.
	/// </summary>
	bool characterControllerBk = false;

	GameObject marisaIns = null;

	/// <summary>
	/// Speaking slot: 0 for MESSAGE1, 1 for MESSAGE2; at -1, before any message, OnGUI's switch
	/// selects no balloon.
	/// </summary>
	int serifuIndex = -1;
	/// <summary>
	/// Top of the system message panel in virtual pixels; it slides down from 0 and input is
	/// accepted once it reaches 90.
	/// </summary>
	float systemMessageY = 0;
	float messagtXPlus = 0;

	bool testflg = false;

	/// <summary>
	/// Fractional count of revealed characters, grown by deltaTime * 25 * okuri per frame;
	/// serifuNum is its truncated value used for Substring. okuri is 1 normally and 50 after a
	/// press, so at 60 fps about 0.42 characters per frame becomes about 21.
	/// </summary>
	float serifuNum2 = 0;
	int serifuNum = 0;
	float okuri = 1;
	bool serifuDspFlg = false;

	/// <summary>
	/// Set on the frame a CHARACTER entry is directly followed by a message for the same slot, so
	/// OnGUI keeps the balloon drawn without text for that frame instead of dropping it.
	/// </summary>
	bool serifuKeizokuFlg = false;

	/// <summary>
	/// Two slots: index 0 is fed by CHARACTER1, MESSAGE1 and CHARACTER_DEL1, index 1 by the
	/// matching 2 kinds. Being an array of structs, characterData[i].field assignments change the
	/// stored element in place.
	/// </summary>
	CHARACTERDATA[] characterData = new CHARACTERDATA[2];


	private struct CHARACTERDATA {
		public Texture2D characterTex;
		public float x;
		public float y;
		public string message;
	}


	private bool toEndFlg = false;

	private FadeControlScript fadeControlScript = null;
	private AudioSource fadeoutAudio;

	// Use this for initialization
	void Start () {

		// Strings in a new struct array default to null; both messages start empty so OnGUI has
		// text to label before any MESSAGE entry runs.
		for(int i=0; i<2; i++) {
			characterData[i].message = string.Empty;
		}

		// GameSystemScript.player must be set before Start; the two components fetched here are
		// used by MOVE, MOVE2 and LOOK.
		player = GameSystemScript.player;

		thirdPersonController = player.GetComponent<ThirdPersonController>();
		characterController = player.GetComponent<CharacterController>();

		// The cursor texture is static and shared, so it is loaded here only when no one has set
		// it yet.
		if(GameSystemScript.grCursor == null) {
			GameSystemScript.grCursor = Resources.Load("Graphics/hukidashi_icon", typeof(Texture2D)) as Texture2D;
		}
	}

	// Update is called once per frame
	void Update () {

		// While set, Update does nothing else; once the fade finishes, entry 37 is queued through
		// ShinarioScript.ShinarioAdd.
		if(toEndFlg) {
			if(!fadeControlScript.isActive()) {
				toEndFlg = false;
				ShinarioScript.ShinarioAdd(37);
			}
			return;
		}

		// Second half of a WHITEOUT: when the fade to white ends, the reverse fade from white to
		// transparent starts, and the state returns to 0 when that ends. The WHITEOUT entry itself
		// is removed on the frame it starts, so this early return is what holds the following
		// entries.
		switch (whiteoutFadeoutState) {
			case 1:
				if(!fadeControlScript.isActive()) {
					fadeControlScript.fade(2, new Color(1,1,1,1), new Color(1,1,1,0));
					whiteoutFadeoutState = 2;
				}
				return;

			case 2:
				if(!fadeControlScript.isActive()) {
					whiteoutFadeoutState = 0;
				}
				return;
		}

		// Control is taken away on every frame the queue is non-empty, overriding anything that
		// re-enables it until the queue drains.
		if(GameSystemScript.shinarioArray.Count >0) {

			GameSystemScript.sanStop = true;
			GameSystemScript.isControllable = false;
			GameSystemScript.isAliceControllable = false;

			shinario = (GameSystemScript.SHINARIO)GameSystemScript.shinarioArray[0];

			// Cleared each frame; only a CHARACTER entry sets it, and that entry is removed the
			// same frame.
			serifuKeizokuFlg = false;

			switch(shinario.shinarioKind) {
				case GameSystemScript.SHINARIO_KIND.MESSAGE1:
				case GameSystemScript.SHINARIO_KIND.MESSAGE2:
					// Setup runs only on a message's first frame; serifuDspFlg then stays true
					// until the player dismisses it. The other slot's text is cleared so only the
					// speaker's line remains.
					if(!serifuDspFlg) {
						serifuNum2 = 0;
						okuri = 1;

						if(shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE1) {
							serifuIndex = 0;
						}
						if(shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE2) {
							serifuIndex = 1;
						}

						if(serifuIndex == 0) {
							characterData[1].message = string.Empty;
						}

						if(serifuIndex == 1) {
							characterData[0].message = string.Empty;
						}

						serifuDspFlg = true;
					}
					break;

				case GameSystemScript.SHINARIO_KIND.CHARACTER1:
				case GameSystemScript.SHINARIO_KIND.CHARACTER2:
				{
					int ind = -1;
					if(shinario.shinarioKind==GameSystemScript.SHINARIO_KIND.CHARACTER1) {
						ind = 0;
					}
					if(shinario.shinarioKind==GameSystemScript.SHINARIO_KIND.CHARACTER2) {
						ind = 1;
					}

					// Portrait comes from Resources under Graphics/Character/, placed at virtual
					// coordinates text2, text3; float.Parse throws on malformed text.
					string texPath = "Graphics/Character/" + shinario.text1;
					characterData[ind].characterTex = Resources.Load(texPath, typeof(Texture2D)) as Texture2D;

					characterData[ind].x = float.Parse(shinario.text2);
					characterData[ind].y = float.Parse(shinario.text3);

					if(GameSystemScript.shinarioArray.Count >= 2) {
						GameSystemScript.SHINARIO nextShinario = (GameSystemScript.SHINARIO)GameSystemScript.shinarioArray[1];
						if(nextShinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE1 && ind == 0
							|| nextShinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE2 && ind == 1)
						{
							serifuKeizokuFlg = true;
						}
					}
					break;
				}

				case GameSystemScript.SHINARIO_KIND.CHARACTER_DEL1:
				case GameSystemScript.SHINARIO_KIND.CHARACTER_DEL2:
				{
					int ind = -1;
					if(shinario.shinarioKind==GameSystemScript.SHINARIO_KIND.CHARACTER_DEL1) {
						ind = 0;
					}
					if(shinario.shinarioKind==GameSystemScript.SHINARIO_KIND.CHARACTER_DEL2) {
						ind = 1;
					}

					characterData[ind].message = string.Empty;
					characterData[ind].characterTex = null;
					break;
				}

				// Places the shinario camera at offset (text2, text3, text4) in the local space of
				// the object named text1. Thus (0,2,-5) lies 2 along its up and 5 against its
				// forward, after its scale. The camera aims at that object's position raised by
				// text5.
				case GameSystemScript.SHINARIO_KIND.SUBCAMERAON_BOSS:
				{
					int fldLayerMask = LayerMask.NameToLayer("Player");

					GameSystemScript.ShinarioCamera.gameObject.SetActive(true);

					GameObject boss = GameObject.Find(shinario.text1);
					float x = float.Parse(shinario.text2);
					float y = float.Parse(shinario.text3);
					float z = float.Parse(shinario.text4);
					float lookAtY = float.Parse(shinario.text5);
					Vector3 target = new Vector3(x, y, z);

					GameSystemScript.ShinarioCamera.gameObject.transform.position = boss.transform.TransformPoint(target);
					GameSystemScript.ShinarioCamera.gameObject.transform.LookAt(boss.transform.position + Vector3.up * lookAtY);

					// Every existing doll loses its target while the camera is on.
					int dollExistNum = GameSystemScript.dollExistDollScriptArray.Count;
					for(int i=0; i<dollExistNum; i++) {

						DollScript dollScript = (DollScript)GameSystemScript.dollExistDollScriptArray[i];

						dollScript.Target = null;
					}

					break;
				}

				case GameSystemScript.SHINARIO_KIND.SUBCAMERAOFF:
					GameSystemScript.ShinarioCamera.gameObject.SetActive(false);
					break;

				case GameSystemScript.SHINARIO_KIND.WHITEOUT:

					fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
					fadeControlScript.fade(2, new Color(1,1,1,0), new Color(1,1,1,1));
					whiteoutFadeoutState = 1;
					break;

				case GameSystemScript.SHINARIO_KIND.SYSTEMON:

					// text1 selects a numbered action; values without a case, and 11 and 15, do
					// nothing.
					int action = int.Parse(shinario.text1);

					switch (action) {

						case 1:
						{
							GameObject bossGameObject = GameObject.Find("BossCirno");
							CirnoScript bossScrip = bossGameObject.GetComponent<CirnoScript>();
							bossScrip.Fight();
							break;
						}

						case 2:
						{
							GameObject bossGameObject = GameObject.Find("BossCirno");
							CirnoScript bossScrip = bossGameObject.GetComponent<CirnoScript>();
							bossScrip.SuikaBar();
							break;
						}

						case 3:
						{
							GameObject bossGameObject = GameObject.Find("BossCirno");
							CirnoScript bossScrip = bossGameObject.GetComponent<CirnoScript>();
							bossScrip.Down();
							break;
						}

						case 4:
						{
							GameObject bossGameObject = GameObject.Find("BossCirno");
							CirnoScript bossScrip = bossGameObject.GetComponent<CirnoScript>();
							// Drops the boss's itemSuikaBar at the boss's position and rotation,
							// then removes the boss.
							GameObject g = Instantiate(bossScrip.itemSuikaBar, bossGameObject.transform.position, bossGameObject.transform.rotation) as GameObject;
							Destroy(bossGameObject);
							break;
						}

						case 5:
						{
							GameObject bossGameObject = GameObject.Find("BossSuika");
							SuikaScript bossScrip = bossGameObject.GetComponent<SuikaScript>();
							bossScrip.Fight();
							break;
						}

						case 11:
						{
							break;
						}

						case 12:
						{
							bkScreenBlackFlg = false;
							break;
						}

						case 13:
						{
							GameObject bossGameObject = GameObject.Find("BossSatori");
							SatoriScript bossScrip = bossGameObject.GetComponent<SatoriScript>();
							bossScrip.Fight();
							break;
						}

						case 14:
						{
							GameObject bossGameObject = GameObject.Find("BossSanae");
							SanaeScript bossScrip = bossGameObject.GetComponent<SanaeScript>();
							bossScrip.Fight();
							break;
						}

						case 15:
						{
							break;
						}

						case 16:
						{
							GameObject bossGameObject = GameObject.Find("BossYuyuko");
							YuyukoScript bossScrip = bossGameObject.GetComponent<YuyukoScript>();
							bossScrip.Fight();
							break;
						}

						case 17:
						{
							GameObject bossGameObject = GameObject.Find("BossMarisa");
							MarisaScript bossScrip = bossGameObject.GetComponent<MarisaScript>();
							bossScrip.Fight();
							break;
						}

						case 18:
						{
							// Starts a fade to black and fades out the StageStart audio. It then
							// gathers dolls into the player's lists, sets placeKind to NOTHING and
							// calls AreaToRooom.
							fadeoutAudio = GameObject.Find("StageStart").audio;
							fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
							fadeControlScript.fade(1, new Color(0,0,0,0), new Color(0,0,0,1));

							fadeControlScript.AudioFadeout(fadeoutAudio, 1.0f);

							// The dollExist and dollPlayer lists are parallel, so the index found
							// for the object also picks its script and ID. The Contains check
							// keeps a doll from being added twice; GOLYAT and OEDO kinds are left
							// out.
							foreach(GameObject enkyori in GameSystemScript.dollExistArray) {
								int existIndex = GameSystemScript.dollExistArray.IndexOf(enkyori);
								if(existIndex!=-1) {
									DollScript dollScript = (DollScript)GameSystemScript.dollExistDollScriptArray[existIndex];
									if(dollScript.dollKind!=GameSystemScript.DOLLKIND.GOLYAT
										&& dollScript.dollKind!=GameSystemScript.DOLLKIND.OEDO
										)
									{
										if(!GameSystemScript.dollPlayerArray.Contains(enkyori)) {
											GameSystemScript.dollPlayerArray.Add(GameSystemScript.dollExistArray[existIndex]);
											GameSystemScript.dollPlayerDollScriptArray.Add(GameSystemScript.dollExistDollScriptArray[existIndex]);
											GameSystemScript.dollPlayerIDArray.Add(GameSystemScript.dollExistIDArray[existIndex]);
										}

										// A doll carrying an item is taken off that item's
										// parallel UnitArray and UnitScriptArray before being set
										// to FOLLOW.
										if(dollScript.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE) {
											GameObject itemGameObject = dollScript.TargetItem;
											ItemScript itemScript  = itemGameObject.GetComponent<ItemScript>();

											int unitIndex = itemScript.UnitArray.IndexOf(enkyori);
											if(unitIndex>=0) {
												itemScript.UnitArray.RemoveAt(unitIndex);
												itemScript.UnitScriptArray.RemoveAt(unitIndex);

											}
										}

										dollScript.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FOLLOW;
									}
								}
							}

							GameDataScript.placeKind = GameSystemScript.PLACEKIND.NOTHING;
							GameSystemScript.AreaToRooom();

							break;
						}

						case 19:
							GameSystemScript.button1HoldFlg = true;
							GameSystemScript.timespeed = 12000;
							GameSystemScript.sanMove = true;
							break;


						case 20:
						{
							GameObject bossGameObject = GameObject.Find("BossMarisa");
							MarisaScript bossScrip = bossGameObject.GetComponent<MarisaScript>();
							bossScrip.WakeUp();

							break;
						}

					}
					break;

				case GameSystemScript.SHINARIO_KIND.WAITTIME:
					// The first frame records the duration from text1 and the start time; later
					// frames wait. Example: "1.5" started at 10.0 clears waitFlg on the first
					// frame after 11.5.
					if(!waitFlg) {
						time = float.Parse(shinario.text1);
						timeStart = Time.time;
						waitFlg = true;
					}
					else {
						if(timeStart+time < Time.time) {
							waitFlg = false;
						}
					}
					break;

				case GameSystemScript.SHINARIO_KIND.MOVE:
					// Tweens the player by the offset text1..text3 from its current position over
					// text4 seconds, with the CharacterController off. Walk plays every waiting
					// frame; when the time passes, AnimStop runs and the controller's saved state
					// returns.
					if(!waitFlg) {
						characterControllerBk = characterController.enabled;
						characterController.enabled = false;

						float x = float.Parse(shinario.text1);
						float y = float.Parse(shinario.text2);
						float z = float.Parse(shinario.text3);
						time = float.Parse(shinario.text4);

						iTween.MoveTo(player, new Vector3(player.transform.position.x+x, player.transform.position.y+y, player.transform.position.z+z), time);
						timeStart = Time.time;
						waitFlg = true;
					}
					else {

						thirdPersonController.Walk();

						if(timeStart+time < Time.time) {
							thirdPersonController.AnimStop();

							characterController.enabled = characterControllerBk;
							waitFlg = false;
						}
					}

					break;

				case GameSystemScript.SHINARIO_KIND.MOVE2:
					// Sets an absolute position in a single frame, switching the
					// CharacterController off around the assignment and restoring its saved state.
					characterControllerBk = characterController.enabled;
					characterController.enabled = false;

					float x2 = float.Parse(shinario.text1);
					float y2 = float.Parse(shinario.text2);
					float z2 = float.Parse(shinario.text3);
					player.transform.position = new Vector3(x2, y2, z2);
					characterController.enabled = characterControllerBk;


					break;
				case GameSystemScript.SHINARIO_KIND.LOOK:

					// Same timing as MOVE, but turns the player toward a point offset from its
					// position. x2, y2 and z2 come from the MOVE2 section, since all switch
					// sections share one scope.
					if(!waitFlg) {
						characterControllerBk = characterController.enabled;
						characterController.enabled = false;

						x2 = float.Parse(shinario.text1);
						y2 = float.Parse(shinario.text2);
						z2 = float.Parse(shinario.text3);
						time = float.Parse(shinario.text4);

						iTween.LookTo(player, new Vector3(player.transform.position.x+x2, player.transform.position.y+y2, player.transform.position.z+z2), time);
						timeStart = Time.time;
						waitFlg = true;
					}
					else {
						thirdPersonController.Walk();
						testflg = true;
						if(timeStart+time < Time.time) {
							thirdPersonController.AnimStop();
							characterController.enabled = characterControllerBk;
							waitFlg = false;
						}
					}

					break;

				case GameSystemScript.SHINARIO_KIND.SYSTEMMESSAGE:
					// Runs every frame while this entry is the head, so the panel slides at 100
					// per second and reaches the 90 input threshold after about 0.9 seconds.
					systemMessage = shinario.text1;

					stopFlg = true;

					systemMessageY += 100 * Time.deltaTime;
					break;

				case GameSystemScript.SHINARIO_KIND.SE:
					AudioClip seSound = shinario.clip;
					// Played at the world origin at the SE volume.
					AudioSource.PlayClipAtPoint(seSound, Vector3.zero, SystemScript.volumeSE);
					break;

				case GameSystemScript.SHINARIO_KIND.MARISACREATE:
					x2 = float.Parse(shinario.text1);
					y2 = float.Parse(shinario.text2);
					z2 = float.Parse(shinario.text3);
					float rotateY = float.Parse(shinario.text4);

					// The instance is kept in marisaIns for a later MARISADELETE; a second create
					// replaces the reference.
					marisaIns = Instantiate(GameSystemScript.marisa, new Vector3( x2, y2, z2), Quaternion.Euler(0, rotateY, 0)) as GameObject;

					break;

				case GameSystemScript.SHINARIO_KIND.MARISADELETE:
					Destroy(marisaIns);
					break;
			}

			// Dismiss step for system messages and finished dialogue; a system message accepts
			// input only once slid to 90. Because && binds tighter than ||, Fire1 counts only on
			// the frame it goes down (oldButton1 false), while Fire2 counts whenever held.
			if(stopFlg) {
				if(systemMessageY >= 90 || systemMessage == string.Empty) {
					if(GameSystemScript.oldButton1==false && Input.GetButton("Fire1") || Input.GetButton("Fire2")) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
						stopFlg = false;
						systemMessage = string.Empty;

						serifuDspFlg = false;

						systemMessageY = 0;
					}
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				}
			}

			// Removal happens only when nothing holds the entry; instant kinds get here on the
			// frame they ran.
			if(stopFlg==false && waitFlg==false && serifuDspFlg==false) {
				GameSystemScript.shinarioArray.RemoveAt(0);

				// After the last entry, portraits and text are cleared, and control returns only
				// if isAliceControllableBk is set.
				if(GameSystemScript.shinarioArray.Count ==0) {
					for(int i=0; i<2; i++) {
						characterData[i].characterTex = null;
						characterData[i].message = string.Empty;
					}


					if(GameSystemScript.isAliceControllableBk) {
						GameSystemScript.isControllable = true;
						GameSystemScript.isAliceControllable = true;
						GameSystemScript.button1HoldFlg = true;
					}

					GameSystemScript.sanStop = false;

				}
			}
		}

		// Typewriter step, which also runs on a message's first frame. A press before the end
		// raises okuri to 50. Reaching the full length clamps serifuNum and sets stopFlg, so the
		// next press goes to the dismiss step above.
		if(serifuDspFlg) {

			float serifuPlus = Time.deltaTime *  25 * okuri;

			int l = shinario.text1.Length;

			serifuNum2 += serifuPlus;
			serifuNum = (int)serifuNum2;

			if(!stopFlg) {
				if(GameSystemScript.oldButton1==false && Input.GetButton("Fire1") || Input.GetButton("Fire2")) {

					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					okuri = 50;
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			}

			if(serifuNum >= l) {
				serifuNum = l;
				stopFlg = true;
			}

			characterData[serifuIndex].message = shinario.text1.Substring(0, serifuNum);
		}
	}

	private void GetStringWidth(string target)
	{
	}

	void OnGUI() {

		GUI.skin = guiSkin;

		// At 1920x1080 both factors are 1.5, so the 1280x720 rects below fill the screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/720.0f, 1.0f));			//画面幅にリサイズするための設定

		if(bkScreenBlackFlg) {
			GUI.DrawTexture(new Rect(0,0,1280,720), GameSystemScript.grBlack);
		}

		if(GameSystemScript.shinarioArray.Count > 0) {
			// While a system message shows, portraits and dialogue are wiped on every GUI pass, so
			// later entries must set them again. Text is drawn twice, black one pixel lower as a
			// shadow.
			if(systemMessage != string.Empty) {
				if(systemMessageY >= 90) {
					systemMessageY = 90;
				}

				GUI.DrawTexture(new Rect(0, systemMessageY, 1280, 185), GameSystemScript.grBlackScreen);

				GUI.skin = guiSystemSkin;
				GUI.color = Color.black;
				GUI.Label(new Rect(100, systemMessageY+10+1, 1100, 165), systemMessage);
				GUI.color = Color.white;
				GUI.Label(new Rect(100, systemMessageY+10, 1100, 165), systemMessage);

				for(int i=0; i<2; i++) {
					characterData[i].characterTex = null;
					characterData[i].message = string.Empty;
				}
			}

			// Portraits are drawn at their texture size at the stored virtual position.
			for(int i=0; i<2; i++) {
				if(characterData[i].characterTex != null) {
					GUI.DrawTexture(new Rect(characterData[i].x, characterData[i].y, characterData[i].characterTex.width, characterData[i].characterTex.height), characterData[i].characterTex);
				}
			}

			// Balloon and text for the speaking slot; serifuKeizokuFlg keeps the balloon but skips
			// the text. Slot 0 puts the first balloon at x 40 and text at x 150; slot 1 puts the
			// second at x 140 and text at x 250; text sits at y 470.
			if(shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE1 ||
				shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE2 ||
				serifuKeizokuFlg)
			{

				GUI.skin = guiSkin;

				int xx = 0;
				int yy = 470;
				switch(serifuIndex) {
					case 0:
						xx = 150;
						GUI.DrawTexture(new Rect(40, 350, GameSystemScript.grFukidashi1.width, GameSystemScript.grFukidashi1.height), GameSystemScript.grFukidashi1);
						break;
					case 1:
						xx = 250;
						GUI.DrawTexture(new Rect(140, 350, GameSystemScript.grFukidashi2.width, GameSystemScript.grFukidashi2.height), GameSystemScript.grFukidashi2);
						break;
				}

				if(!serifuKeizokuFlg) {
					GUI.color = Color.black;
					GUI.Label(new Rect(xx+messagtXPlus+1, yy+1, 850, 165), characterData[serifuIndex].message);
					GUI.color = new Color32(0, 130, 255, 255);
					GUI.Label(new Rect(xx+messagtXPlus, yy, 850, 165), characterData[serifuIndex].message);
					GUI.color = Color.white;
				}
			}

			// Cursor shown while a fully slid system message waits for input.
			if(stopFlg && shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.SYSTEMMESSAGE && systemMessageY >= 90) {
				GUI.DrawTexture(new Rect(1090, 200, GameSystemScript.grCursor.width, GameSystemScript.grCursor.height), GameSystemScript.grCursor);
			}

			// Once dialogue is fully typed, a cursor at x 1020 or 1120, by slot, shows that a
			// press will advance.
			if(stopFlg) {
				if(shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE1 ||
					shinario.shinarioKind == GameSystemScript.SHINARIO_KIND.MESSAGE2)
				{

					int xx = 0;
					switch(serifuIndex) {
						case 0:
							xx = 1020;
							break;
						case 1:
							xx = 1120;
							break;
					}

					GUI.DrawTexture(new Rect(xx, 550, GameSystemScript.grCursor.width, GameSystemScript.grCursor.height), GameSystemScript.grCursor);
				}
			}
		}

		// Drawn apart from the queue check, with the same one-pixel black shadow as the other
		// labels.
		if(autoSaveFlg) {
			GUI.skin = guiSystemSkin;

			GUI.color = Color.black;
			GUI.Label(new Rect(501, 501, 400, 100), "少女自動保存中・・・");
			GUI.color = Color.white;
			GUI.Label(new Rect(500, 500, 400, 100), "少女自動保存中・・・");
		}
	}
}
