/*
 * Runs a scene's day cycle, dialogue box and end-of-exploration flow on top of the shared static
 * state in GameSystemScript and GameDataScript. Awake fills GameSystemScript's camera, texture and
 * sound caches, loading each asset only while its slot is null, and picks a fade audio source by
 * scene name; Start sets up the light and queues opening scenario entries. Each Update advances
 * the elapsed area time and tints the light and skybox, steps through
 * GameSystemScript.messageList, and, once the end banner has slid down, waits for Fire1 to tally
 * dolls and fade to the "SearchEnd" scene. OnGUI draws the HUD, banners and message text in a
 * 1280x720 space scaled to the screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameMainScript : MonoBehaviour {
	public Material	skyBox;
	public GUISkin	guiSkin;
	public GUISkin	guiSkinAzukiLP;

	private int		colorState		= 1;

	private GameObject	directionalLight;
	/// <summary>
	/// Elapsed area time divided by 60; it sets the sun angle, the evening check and the HUD marker
	/// x. Time runs out when areaLapsedTimeMM * 1.65 + 50 reaches 1220, which is at about 709.1.
	/// </summary>
	private float	areaLapsedTimeMM;
	/// <summary>
	/// Past this point the light and skybox redden. At 650, diff is 100, so the light is lerped 0.3
	/// toward red and the skybox tint becomes (0.6, 0.4, 0.4).
	/// </summary>
	private float	evening			= 550.0f;
	/// <summary>
	/// Only assigned in the Area and Room scenes, and only when an object tagged "Directional
	/// Light" exists.
	/// </summary>
	private Light	light;

	private int		yy;
	private int		mm;
	
	private float	timeStart;
	/// <summary>
	/// Y of the end banner. It grows from 0 once time runs out; at endYend the Fire1 press that
	/// finishes the exploration is accepted.
	/// </summary>
	private float	endY		= 0.0f;
	/// <summary>
	/// X of the warning text. It scrolls left from 1280 at timespeed pixels per second after
	/// evening, and OnGUI clamps it at -500.
	/// </summary>
	private float	endX2		= 1280.0f;
	private float	colorTime;

	private GameObject	character;
	private GameObject	player;

	private string	name		= "";
	private string	message		= "";
	/// <summary>
	/// Count of revealed characters. It grows by one whenever messageTime reaches 1, and Fire1
	/// either jumps it to message.Length or, when it already equals that, moves to the next
	/// message.
	/// </summary>
	private int		messageNum	= 1;
	private GameSystemScript.MESSAGEMODE	messageMode;
	private GameSystemScript.CHATEXDIRECTION	chaTexDirection;
	
	/// <summary>
	/// Marks that a dialogue run has begun, so messageTime is zeroed only once per run.
	/// </summary>
	private bool	messageFlg2 = false;		
	private float	messageTime;
	
	private Texture2D	chaTex;
	private Texture2D	chaTex2;
	private Texture2D	chaTexBk;
	/// <summary>
	/// Set when a new non-null portrait arrives. While it is true the message branch is skipped
	/// until messegeMoveTime reaches 20, which is about a third of a second since it grows by
	/// deltaTime * 60.
	/// </summary>
	private bool	messageChaMove = false;
	private float	messegeMoveTime;
	private float	endYend = 250.0f;
	
	/// <summary>
	/// Vertical HUD offset. It starts at -70, above the screen, and rises 1.5 per frame while no
	/// scenario is queued; after 47 frames it ends at 0.5.
	/// </summary>
	private float	SunDspY = -70.0f;
	/// <summary>
	/// Once set, Update does nothing except wait for the fade to finish before loading "SearchEnd".
	/// </summary>
	private bool	fadeoutFlg = false;
	private AudioSource	fadeoutAudio;
	private FadeControlScript	fadeControlScript;
	
	/// <summary>
	/// Each displayed number keeps its own previous value and "Ritu" pair, passed by ref to
	/// NumToTexture2D2 so the state carries between frames. The Bk values are seeded in Start.
	/// </summary>
	private int		ten_MarkNumBk;
	private float	ten_MarkNumRitu	= 99.0f;
	
	private int		dayBk;
	private float	dayRitu			= 99.0f;
	
	private StageStartScript	stageStartScript;
	
	private int		getItemCountBk;
	private float	getItemCountRitu = 99.0f;
	
	private int		itemKindLengthBk;
	private float	itemKindLengthRitu = 99.0f;

	void Awake () {
		// Seeding from the tick count gives each run a different Random sequence.
		int seed = System.Environment.TickCount;
		UnityEngine.Random.seed = seed;
		
		GameSystemScript.houseTarget = GameObject.FindGameObjectWithTag("House");
		if (GameSystemScript.houseTarget != null) {
			// houseTarget ends up pointing at the "HouseArea" child of the House-tagged object.
			GameSystemScript.houseTarget = GameSystemScript.houseTarget.transform.Find("HouseArea").gameObject;
		} else {
			GameSystemScript.houseTarget = null;
		}
		
		if (GameObject.FindGameObjectWithTag("MainCamera") != null) {
			GameSystemScript.mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;
		}
		
		if (GameObject.Find("Sub Camera") != null) {
			GameSystemScript.subCamera = GameObject.Find("Sub Camera").camera;
			// The sub and item cameras start disabled; the dialogue code turns the sub camera on
			// when a speaking character exists.
			GameSystemScript.subCamera.gameObject.SetActive(false);
		}
		
		if (GameObject.Find("Item Camera") != null) {
			GameSystemScript.itemCamera = GameObject.Find("Item Camera").camera;
			GameSystemScript.itemCamera.gameObject.SetActive(false);
		}
		
		// These caches are static, so an asset loaded in an earlier scene is reused and only null
		// slots are loaded.
		if (GameSystemScript.grDayToNight == null) {
			string path = "Graphics/DayToNight";
			GameSystemScript.grDayToNight = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}

		if (GameSystemScript.grFukidashi1 == null) {
			string path = "Graphics/hukidasi_hidari";
			GameSystemScript.grFukidashi1 = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}
		
		if (GameSystemScript.grFukidashi2 == null) {
			string path = "Graphics/hukidasi_migi";
			GameSystemScript.grFukidashi2 = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}
	
		if (GameSystemScript.grGetTen == null) {
			string path = "Graphics/score";
			GameSystemScript.grGetTen = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}

		//SE
		if (GameSystemScript.seP_MarkAppearance == null) {
			string path = "Se/49678__sfxcontributor1__energy-short-sword-7";
			GameSystemScript.seP_MarkAppearance = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	
		
		if (GameSystemScript.sePage == null) {
			string path = "Se/164635__sfxcontributor2__paper-5_2D";
			GameSystemScript.sePage = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	
		
		if (GameSystemScript.seKira == null) {
			string path = "Se/135936__sfxcontributor3__collectcoin";
			GameSystemScript.seKira = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	
		
		if (GameSystemScript.seTypewriter == null) {
			string path = "Se/9744__sfxcontributor4__typewriter_2D";
			GameSystemScript.seTypewriter = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	
		
		//seMagicBook
		if (GameSystemScript.seMagicBook == null) {
			string path = "SE/121894__sfxcontributor5__magical-effect";
			GameSystemScript.seMagicBook = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	
		
		//seFootEscape
		if (GameSystemScript.seFootEscape == null) {
			string path = "SE/105417__sfxcontributor6__squashing-a-beer-can-with-foot";
			GameSystemScript.seFootEscape = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		}	

		// A "FadeControl" object with FadeControlScript must exist in every scene using this
		// script.
		fadeControlScript = (GameObject.Find("FadeControl")).GetComponent<FadeControlScript>();
		// fadeoutAudio is only set in the Room and Area scenes; in other scenes it stays null.
		switch (Application.loadedLevelName) {
			case "Room":
				fadeoutAudio = GameObject.Find("RoomStart").audio;
				break;
				
			case "Area":
				fadeoutAudio = GameObject.Find("AreaStart").audio;
				break;
		}
		
		//数字
		for (int i=0; i<10; i++) {
			if (GameSystemScript.number2[i] == null) {
				string path = "Graphics/Number/" + i + "_gd";
				GameSystemScript.number2[i] = Resources.Load(path, typeof(Texture2D)) as Texture2D;
			}
		}
		
		//日
		if (GameSystemScript.grDays == null) {
			string path = "Graphics/days";
			GameSystemScript.grDays = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}
		
		//本
		if (GameSystemScript.grBook == null) {
			string path = "Graphics/Book";
			GameSystemScript.grBook = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}
		
		if (GameSystemScript.grCo == null) {
			string path = "Graphics/co";
			GameSystemScript.grCo = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}
		
		GameSystemScript.tairetuAttack = false;
	}

	void Start () {
		if (Application.loadedLevelName == "Area" || Application.loadedLevelName == "Room") {
			directionalLight = GameObject.FindGameObjectWithTag("Directional Light");
			if (directionalLight != null) {
				light = directionalLight.GetComponent<Light>();
				// On STAGE the directional light is switched off; otherwise it is on.
				if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
					light.enabled = false;			
				} else {
					light.enabled = true;
				}
			}
		}
		
		player = GameSystemScript.player;
		// Resets the skybox to neutral grey, because Update reddens this material and it keeps its
		// last tint across scene loads.
		skyBox.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f, 1.0f));

		if (Application.loadedLevelName == "Room") {
			ShinarioScript.ShinarioAdd(1);
			ShinarioScript.TutorialAdd(1);
		}
		
		if (Application.loadedLevelName == "Area") {
			ShinarioScript.ShinarioAdd(22);
			ShinarioScript.TutorialAdd(9);
		}
		
		// Starting the Bk values at the current totals makes the counters begin from the present
		// numbers.
		ten_MarkNumBk = GameDataScript.ten_MarkNum;
		dayBk = GameDataScript.day;
		
		//stage
		if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
			// Stage scenes must contain a "StageStart" object. Its presence also turns on the item
			// counter in OnGUI.
			stageStartScript = (GameObject.Find("StageStart")).GetComponent<StageStartScript>();
			getItemCountBk = stageStartScript.GetItemCount;
			itemKindLengthBk = stageStartScript.ItemKindLength;
		}
	}
	
	static Dictionary<string, int> df;

	void Update () {
		// Waits for FadeControlScript to go inactive, then switches scene.
		if (fadeoutFlg) {
			if (fadeControlScript.isActive() == false) {
				Application.LoadLevel("SearchEnd");
			}
			return;
		}
		
		if (SunDspY < 0 && GameSystemScript.shinarioArray.Count == 0) {
			SunDspY += 1.5f;
		}
		
		// Unlock conditions are checked every frame, and each queues its scenario entry. Several
		// also queue a follow-up entry when HouraiCreateEnable is false.
		if (GameSystemScript.HouraiCreateEnable()) {
			ShinarioScript.ShinarioAdd(5);
		}
		if (GameSystemScript.HouraiIceEnable()) {
			ShinarioScript.ShinarioAdd(6);
			if (!GameSystemScript.HouraiCreateEnable()) {
				ShinarioScript.ShinarioAdd(7);
			}
		}
		if (GameSystemScript.ItemMiniMapDspEnable()) {
			ShinarioScript.ShinarioAdd(46);
		}
		if (GameSystemScript.ChireidenEnable()) {
			ShinarioScript.ShinarioAdd(47);
		}
		
		if (GameSystemScript.MoriyaEnable()) {
			ShinarioScript.ShinarioAdd(45);
		}
		
		if (GameSystemScript.HakugyokurouEnable()) {
			ShinarioScript.ShinarioAdd(44);
		}
		if (GameSystemScript.HouraiFireEnable()) {
			ShinarioScript.ShinarioAdd(19);
			if (!GameSystemScript.HouraiCreateEnable()) {
				ShinarioScript.ShinarioAdd(20);
			}
		}
		
		if (GameSystemScript.HouraiBarricadettackUp()) {
			ShinarioScript.ShinarioAdd(14);
			if (!GameSystemScript.HouraiCreateEnable()) {
				ShinarioScript.ShinarioAdd(15);
			}
		}
		if (GameSystemScript.BarricadeBlueEnable()) {
			ShinarioScript.ShinarioAdd(17);
			if (!GameSystemScript.HouraiCreateEnable()) {
				ShinarioScript.ShinarioAdd(18);
			}
		}
		if (GameSystemScript.SpeedUpEnable()) {
			ShinarioScript.ShinarioAdd(12);
		}
		if (GameSystemScript.P_MarkEnable()) {
			ShinarioScript.ShinarioAdd(13);
		}
		if (GameSystemScript.LondonCreateEnable()) {
			ShinarioScript.ShinarioAdd(16);
		}
		
		if (Application.loadedLevelName == "Area" || Application.loadedLevelName == "Room") {
			// While under the time limit, time advances in AREA when the player is controllable or
			// timespeed differs from its base, or at any place when sanMove is set. It is frozen
			// while sanStop is set.
			if (areaLapsedTimeMM * 1.65f + 50.0f < 1220) {
				if ( ((GameSystemScript.isControllable || 
						(GameSystemScript.timespeed != GameSystemScript.timespeedBase)) && 
						GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA) ||
						GameSystemScript.sanMove) {
							
					// After scenario 37 has ended, both control flags are cleared each time this
					// branch runs.
					if (GameDataScript.shinarioEndList.Contains(37)) {
						GameSystemScript.isAliceControllable = false;
						GameSystemScript.isControllable = false;
					}

					if (!GameSystemScript.sanStop) {
						GameDataScript.areaLapsedTime += Time.deltaTime * GameSystemScript.timespeed;
					}
				}
				areaLapsedTimeMM = GameDataScript.areaLapsedTime / 60;
				
				// Sun pitch starts at 20 degrees and gains 0.2 degrees per unit; at 500 it is 120
				// degrees.
				float Ratio = areaLapsedTimeMM * 0.2f + 20;
				directionalLight.transform.localRotation = Quaternion.Euler(Ratio, -70, 0);
				
				if (areaLapsedTimeMM >= evening) {
					float diff = areaLapsedTimeMM - evening;
					light.color = Color.Lerp(Color.white, Color.red, diff * 0.003f);
					skyBox.SetColor("_Tint", new Color(0.5f + diff * 0.001f, 0.5f - diff * 0.001f, 0.5f - diff * 0.001f, 1.0f));
					endX2 -= GameSystemScript.timespeed * Time.deltaTime;
				}
			} else {
				// Time is up. Control is locked and the end banner drops at timespeed pixels per
				// second.
				GameSystemScript.isAliceControllable = false;
				GameSystemScript.isControllable = false;
				endY += GameSystemScript.timespeed * Time.deltaTime;
			}
		}
		
		// Dialogue runs only while no portrait slide-in is in progress.
		if (messageChaMove == false && GameSystemScript.messageFlg) {
			// throwOkFlg is false for as long as a message is being shown.
			GameSystemScript.throwOkFlg = false;
			
			if (messageFlg2 == false) {
				messageTime = 0;
				messageFlg2 = true;
			}
			
			// At most one character is revealed per frame. At 60 fps with messageSpeed 30, each
			// frame adds 0.5, so a character appears every second frame, or 30 per second.
			messageTime += Time.deltaTime * GameDataScript.messageSpeed;
			if (messageTime >= 1.0f) {
				if (message.Length > messageNum) {
					messageNum ++;
					messageTime = 0.0f;
				}
			}
			
			GameSystemScript.isControllable = false;
			
			// The ref arguments let GameSystemScript replace the speaker, portraits, side, name
			// and text for this frame.
			GameSystemScript.GetChacterMessage(ref messageMode, ref character, ref chaTex, ref chaTex2, ref chaTexDirection, ref name, ref message);

			// chaTexBk remembers the last portrait, so only a change to a different non-null
			// portrait starts the slide-in pause.
			if (chaTex != chaTexBk) {
				if (chaTex != null) {
					messegeMoveTime = 0;
					chaTexBk = chaTex;
					messageChaMove = true;
				}
			}

			// An empty queue ends the dialogue: control is restored, the sub camera is turned off
			// and the run flag is reset.
			if (GameSystemScript.messageList.Count == 0) {
				
				GameSystemScript.messageFlg = false;
				GameSystemScript.isControllable = true;
			
				//subCamera無効
				GameSystemScript.subCamera.gameObject.SetActive(false);
				messageFlg2 = false;
				return;
			}

			// Any direction other than LEFT fills the right-hand portrait slots.
			switch(chaTexDirection) {
				case GameSystemScript.CHATEXDIRECTION.LEFT:
					GameSystemScript.characterLeft1 = chaTex;
					GameSystemScript.characterLeft2 = chaTex2;
					break;
				
				default:
					GameSystemScript.characterRight1 = chaTex;
					GameSystemScript.characterRight2 = chaTex2;
					break;
			}
			
			if (character != null) {
				//subCamera有効
				GameSystemScript.subCamera.gameObject.SetActive(true);
				// The sub camera is placed 1 unit in front of the House, or 5 units in front of
				// any other speaker, and then aimed at it.
				if (character.name == "House") {
					GameSystemScript.subCamera.gameObject.transform.position = character.transform.TransformPoint(Vector3.forward * 1.0f);
				} else {
					GameSystemScript.subCamera.gameObject.transform.position = character.transform.TransformPoint(Vector3.forward * 5.0f);
				}
				GameSystemScript.subCamera.gameObject.transform.LookAt(character.transform.position);
			}
			
			// Comparing with oldButton1 makes a held button act only on the frame it is pressed. A
			// press on fully shown text dequeues that message; otherwise it reveals the whole
			// text.
			if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1")) {
				if (message.Length == messageNum) {
					messageNum = 1;
					GameSystemScript.messageList.RemoveAt(0);
					if (GameSystemScript.messageList.Count == 0) {
						print ("110");
						GameSystemScript.messageFlg = false;
						GameSystemScript.isControllable = true;
			
						//subCamera無効
						GameSystemScript.subCamera.gameObject.SetActive(false);
						
						messageFlg2 = false;
					}
				} else {
					messageNum = message.Length;
					print (messageNum);
				}
				messageTime = 0.0f;
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
		} else {
			GameSystemScript.throwOkFlg = true;
			messegeMoveTime += Time.deltaTime * 60.0f;
			if (messegeMoveTime >= 20.0f) {
				messageChaMove = false;
			}
		}
		
		// The final Fire1 press is taken only after the banner has reached its end position.
		if (endY >= endYend) {
			if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1")) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
				
				//クリア時上海人形確認
				GameSystemScript.PLACEKIND	placeKind;
				placeKind = GameDataScript.placeKind;
				
				// Outside ROOM, placeKind becomes NOTHING. Each existing doll missing from
				// dollPlayerDollScriptArray counts as lost, by kind index Shanghai 0, Hourai 1 and
				// London 2. The loop bound comes from dollExistArray while items come from
				// dollExistDollScriptArray, so the two lists must stay the same length.
				if (placeKind != GameSystemScript.PLACEKIND.ROOM) {
					GameDataScript.placeKind = GameSystemScript.PLACEKIND.NOTHING;
					
					for (int i = GameSystemScript.dollExistArray.Count - 1; i >= 0; i--) {
						//blackListにある人形はロスト(大破)したものと見なす。
						if (!GameSystemScript.dollPlayerDollScriptArray.Contains(GameSystemScript.dollExistDollScriptArray[i])) {
							DollScript dollScript = (DollScript)(GameSystemScript.dollExistDollScriptArray[i]);
							
							int kindIndex;
							switch (dollScript.dollKind) {
								case GameSystemScript.DOLLKIND.SHANGHAI:
									kindIndex = 0;
									break;
								case GameSystemScript.DOLLKIND.HOURAI:
									kindIndex = 1;
									break;
								case GameSystemScript.DOLLKIND.LONDON:
									kindIndex = 2;
									break;
								default:
									kindIndex = -1;
									print ("error - ");
									break;
							}
							if (kindIndex >= 0) GameDataScript.dollLostNum[kindIndex] ++;
						} else {
							//blackListにない人形は大破してないと見なす。
							DollScript dollScript = (DollScript)(GameSystemScript.dollExistDollScriptArray[i]);
							// A surviving doll goes to storage. Shanghai uses slot 0, 3 or 4 for
							// PowerUp 0, 1 or 2, Hourai uses slot 1 and London uses slot 2; any
							// other Shanghai PowerUp adds nothing.
							switch (dollScript.dollKind) {
								case GameSystemScript.DOLLKIND.SHANGHAI:
									switch (dollScript.PowerUp) {
										case 0:
											GameDataScript.dollStoreNum[0] ++;
											break;
										case 1:
											GameDataScript.dollStoreNum[3] ++;
											break;
										case 2:
											GameDataScript.dollStoreNum[4] ++;
											break;
									}
									break;
								case GameSystemScript.DOLLKIND.HOURAI:
									GameDataScript.dollStoreNum[1] ++;
									break;
								case GameSystemScript.DOLLKIND.LONDON:
									GameDataScript.dollStoreNum[2] ++;
									break;
							}
						}
					}
				}
				GameSystemScript.DollPlayerClear();
				
				// In ROOM no doll counts as lost, and every existing doll is stored with the same
				// slot mapping.
				if (placeKind == GameSystemScript.PLACEKIND.ROOM) {

					for (int i = 0; i < GameSystemScript.dollExistArray.Count; i ++) {
						DollScript dollScript = (DollScript)(GameSystemScript.dollExistDollScriptArray[i]);
						switch (dollScript.dollKind) {
							case GameSystemScript.DOLLKIND.SHANGHAI:
								switch (dollScript.PowerUp) {
									case 0:
										GameDataScript.dollStoreNum[0] ++;
										break;
									case 1:
										GameDataScript.dollStoreNum[3] ++;
										break;
									case 2:
										GameDataScript.dollStoreNum[4] ++;
										break;
								}
								break;
								
							case GameSystemScript.DOLLKIND.HOURAI:
								GameDataScript.dollStoreNum[1] ++;
								break;
								
							case GameSystemScript.DOLLKIND.LONDON:
								GameDataScript.dollStoreNum[2] ++;
								break;
						}
					}
				}
				
				// The existing-doll lists are cleared only after both tallies, since the tallies
				// read them.
				GameSystemScript.DollExistClear();

				// Starts a one-second fade to black and an audio fade. From the next frame Update
				// only waits for the fade to end.
				fadeoutFlg = true;
				fadeControlScript.fade(1.0f, new Color(0, 0, 0, 0), new Color(0, 0, 0, 1));
				fadeControlScript.AudioFadeout(fadeoutAudio, 1.0f);
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
		}
		
		if (GameSystemScript.actionRunList.Count > 0) {
			// actionRunNo must be a valid index into actionRunList. A MESSAGE action overrides the
			// text drawn at the bottom of the screen.
			GameSystemScript.ACTION action = (GameSystemScript.ACTION)(GameSystemScript.actionRunList[GameSystemScript.actionRunNo]);
			
			if (action.actionStatus == GameSystemScript.ACTIONSTATUS.MESSAGE) {
				message = action.text1;
			}
		}
	}

	void OnGUI () {
		GUI.skin = guiSkin;
		
		// Everything is drawn in 1280x720 units and scaled to the real screen; at 1920x1080 both
		// factors are 1.5.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
			new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1));
		
		// The HUD is hidden while a scenario is queued or stage dolls exist. SunDspY slides all of
		// it in from above.
		if (GameSystemScript.shinarioArray.Count == 0 && GameDataScript.dollStageScriptArray.Count == 0) {
			if (GameSystemScript.screenGUIEnable) {
				GUI.DrawTexture(new Rect(1090, 75 + SunDspY, GameSystemScript.grDays.width, GameSystemScript.grDays.height), GameSystemScript.grDays);
				GameSystemScript.NumToTexture2D2(1, 1145, 77 + SunDspY, GameDataScript.day, ref dayBk, ref dayRitu);

				if (Application.loadedLevelName == "Area" || Application.loadedLevelName == "Room") {
					GUI.DrawTexture(new Rect(0, 0 + SunDspY, GameSystemScript.grDayToNight.width, GameSystemScript.grDayToNight.height), GameSystemScript.grDayToNight);
					// The time marker moves 1.7 pixels per unit of areaLapsedTimeMM from x = 15.
					GUI.DrawTexture(new Rect(areaLapsedTimeMM * 1.7f + 15, 10 + SunDspY, GameSystemScript.grDayLine.width, GameSystemScript.grDayLine.height), GameSystemScript.grDayLine);
				}
				
				if (GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA || GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
					GUI.DrawTexture(new Rect(130, 75 + SunDspY, GameSystemScript.grGetTen.width, GameSystemScript.grGetTen.height), GameSystemScript.grGetTen);
					GameSystemScript.NumToTexture2D2(1, 250, 78 + SunDspY, GameDataScript.ten_MarkNum, ref ten_MarkNumBk, ref ten_MarkNumRitu);
				}

				if (stageStartScript != null) {
					// Shows the collected item count, a slash and the number of item kinds.
					GUI.DrawTexture(new Rect(1010, 20 + SunDspY, GameSystemScript.grCo.width, GameSystemScript.grCo.height), GameSystemScript.grCo);
					GameSystemScript.NumToTexture2D2(0, 1065, 38 + SunDspY, stageStartScript.GetItemCount, ref getItemCountBk, ref getItemCountRitu);

					GUI.DrawTexture(new Rect(1068, 37 + SunDspY, GameSystemScript.slash.width, GameSystemScript.slash.height), GameSystemScript.slash);
					GameSystemScript.NumToTexture2D2(0, 1100, 38 + SunDspY, stageStartScript.ItemKindLength, ref itemKindLengthBk, ref itemKindLengthRitu);
				}
			}
		}
		
		if (endX2 < 1280.0f) {
			if (endX2 <= -500) {
				endX2 = -500;
			}
			// After scenario 37 has ended, the warning is hidden and the end banner uses its
			// alternative text.
			if (!GameDataScript.shinarioEndList.Contains(37)) {
				GUI.color = Color.black;
				GUI.Label(new Rect(endX2 + 1, 4, 700, 100), "もうすぐ探索終了時間です");
				GUI.color = Color.white;
				GUI.Label(new Rect(endX2, 3, 700, 100), "もうすぐ探索終了時間です");
			}
		}

		if (endY > 0.0f) {
			if (endY >= endYend) {
				endY = endYend;
			}
			if (!GameDataScript.shinarioEndList.Contains(37)) {
				GUI.color = Color.black;
				GUI.Label(new Rect(551, endY + 1, 700, 100), "探索終了");
				GUI.color = Color.white;
				GUI.Label(new Rect(550, endY, 700, 100), "探索終了");
			} else {
				GUI.color = Color.black;
				GUI.Label(new Rect(551, endY + 1, 700, 100), "調査終了");
				GUI.color = Color.white;
				GUI.Label(new Rect(550, endY, 700, 100), "調査終了");
			}
		}

		GUI.skin = guiSkinAzukiLP;
		
		// The black copy, offset by one pixel, acts as a drop shadow behind the white text.
		GUI.color = Color.black;
		GUI.Label(new Rect(300 + 1, 500 + 1, 670, 135), message);
		GUI.color = Color.white;
		GUI.Label(new Rect(300, 500, 670, 135), message);
	}
}
