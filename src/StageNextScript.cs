/*
 * Drives a trigger gate that sends the player to another scene. Each frame it decides whether the
 * gate is open and shows prompts while the player stands in it. On confirm it prunes the doll
 * lists, autosaves and fades out before loading the next scene. Update opens or closes the gate
 * from scenario progress or collected items, the trigger callbacks set stayFlg, and OnGUI draws
 * prompts from the same flags. Time2 runs the save-then-fade sequence, and Update performs the
 * actual scene load once fadeoutFlg is set and the fade has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageNextScript : MonoBehaviour {

	public GUISkin guiSkin;

	public GameSystemScript.STAGE stage;
	public string nextStageSceneNm = string.Empty;
	
	
	private string name = string.Empty;
	
	private bool stayFlg;
	/// <summary>
	/// Upper bound for startTime; the banner labels slide in from x = 1280 to 1280 - 700 = 580.
	/// </summary>
	private float moveX = 700;
	/// <summary>
	/// Grows by 500 per second until it reaches moveX, so the slide takes 1.4 s; reset to 0 when
	/// the player enters.
	/// </summary>
	private float startTime;
	private Collider other2;
	
	public GameSystemScript.FLOORKIND floorKind;
	private bool autoSaveFlg;
	
	/// <summary>
	/// True when the gate's item requirement is met; starts true so gates without an item list are
	/// open.
	/// </summary>
	private bool existFlg = true;
	private BoxCollider boxCollider;
	
	private GameObject Symbole2;
	private GameObject player;
	private float dis;
	private bool dispFlg;
	private GameObject kGFMapIcon_air_unknown;
	
	private FadeControlScript fadeControlScript;
	private bool fadeoutFlg;
	private AudioSource fadeoutAudio;
	
	/// <summary>
	/// Set on the first confirm so that repeated presses start the save sequence only once.
	/// </summary>
	private bool nextFloorFlg;

	private GameObject gate;

	public GameObject mark;
	/// <summary>
	/// Runtime copy of mark parented to this gate; the null check means it is created at most once.
	/// </summary>
	private GameObject mark2;

	private static Dictionary<string, int> di;

	private string message = string.Empty;

	// Use this for initialization
	void Awake () {
		fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
		
		Symbole2 = gameObject.transform.Find("Symbole2").gameObject;
		
		// The fade-out audio comes from a different scene object depending on whether this is the
		// Area scene.
		if(Application.loadedLevelName == "Area"){
			fadeoutAudio = GameObject.Find("AreaStart").audio;
		} else {
			fadeoutAudio = GameObject.Find("StageStart").audio;
		}

		boxCollider = gameObject.GetComponent<BoxCollider>();

		// These two gates get their marker up front; gates 3 to 5 create theirs in Update once
		// they are unlocked.
		if(gameObject.name == "MapToStageNext1" || gameObject.name == "MapToStageNext2"){
			if(mark2 == null) {mark2 = Instantiate(mark, transform.position, transform.rotation) as GameObject; mark2.transform.parent = this.transform;}
		}

	}
	
	void Start (){
		player = GameSystemScript.player;
		name = GameSystemScript.GetStageNm(stage);
	}
	
	// Update is called once per frame
	void Update () {
		// Applies item gating every frame on middle floors before the gate-specific checks.
		NextAppearance1();
		
		if(gameObject.name == "MapToStageNext3"){
			// Gates 3 to 5 open only after the given scenario number has ended and the matching
			// enable check passes; otherwise the collider and symbol are turned off. An existing
			// marker is not destroyed when the condition turns false.
			if(GameDataScript.shinarioEndList.Contains(24) && GameSystemScript.ChireidenEnable()){
					if(boxCollider.enabled == false) boxCollider.enabled = true;
					Symbole2.SetActive(true);
					if(mark2 == null) {mark2 = (GameObject)Instantiate(mark, transform.position, transform.rotation); mark2.transform.parent = this.transform;}
			} else {
				if(boxCollider.enabled == true) boxCollider.enabled = false;
				Symbole2.SetActive(false);
			}
		}

		if(gameObject.name == "MapToStageNext4"){
			if(GameDataScript.shinarioEndList.Contains(24) && GameSystemScript.MoriyaEnable()){
				if(boxCollider.enabled == false) boxCollider.enabled = true;
				Symbole2.SetActive(true);
				if(mark2 == null) {mark2 = (GameObject)Instantiate(mark, transform.position, transform.rotation); mark2.transform.parent = this.transform;}
			} else {
				if(boxCollider.enabled == true) boxCollider.enabled = false;
				Symbole2.SetActive(false);
			}
		}
		
		if(gameObject.name == "MapToStageNext5"){
			if(GameDataScript.shinarioEndList.Contains(39) && GameSystemScript.HakugyokurouEnable()){
					if(boxCollider.enabled == false) boxCollider.enabled = true;
					Symbole2.SetActive(true);
					if(mark2 == null) {mark2 = (GameObject)Instantiate(mark, transform.position, transform.rotation); mark2.transform.parent = this.transform;}
			} else {
				if(boxCollider.enabled == true) boxCollider.enabled = false;
				Symbole2.SetActive(false);
			}
		}
		
		// Once Time2 sets fadeoutFlg, each frame waits for the fade to finish and then loads the
		// stored scene; the return skips input handling in the meantime.
		if(fadeoutFlg){
			if(!fadeControlScript.isActive()){
				Application.LoadLevel(GameDataScript.areaStageSceneNm);
			}
			return;
		}

		// Example: at 60 fps each frame adds about 8.3, so the value reaches the 700 cap after 1.4
		// s.
		startTime += Time.deltaTime *1000 *0.5f;
		if(startTime >= moveX) startTime = moveX;
		if(stayFlg && existFlg){
			// With no dolls in the party the gate cannot be used, and the rest of Update,
			// including the distance update, is skipped.
			if(GameSystemScript.dollPlayerArray.Count <= 0){
				return;
			} else {
				if(Input.GetButtonDown("Fire1") && !nextFloorFlg){
					nextFloorFlg = true;
					GameSystemScript.isAliceControllable = true;
					GameSystemScript.isControllable = true;
					
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position,SystemScript.volumeSE);
					
					GameDataScript.dollStageScriptArray.Clear();
					// Walks backward because RemoveAt shifts the later elements. The four parallel
					// exist arrays are removed at the same index so they stay aligned, and each
					// doll outside the party counts as lost.
					for(int i=GameSystemScript.dollExistArray.Count-1; i>=0; --i){
						if(!GameSystemScript.dollPlayerDollScriptArray.Contains(GameSystemScript.dollExistDollScriptArray[i])){
							DollScript dollScript = (DollScript)GameSystemScript.dollExistDollScriptArray[i];

							GameSystemScript.dollExistDollScriptArray.RemoveAt(i);
							GameSystemScript.dollExistArray.RemoveAt(i);
							GameSystemScript.dollExistIDArray.RemoveAt(i);
							GameSystemScript.dollExistBodyArray.RemoveAt(i);
							
							int no = -1;
							// The doll kind picks a dollLostNum slot, 0, 1 or 2; any other kind
							// prints an error and is not counted.
							switch (dollScript.dollKind) {
							case GameSystemScript.DOLLKIND.SHANGHAI:
								no = 0;
								break;
							case GameSystemScript.DOLLKIND.HOURAI:
								no = 1;
								break;
							case GameSystemScript.DOLLKIND.LONDON:
								no = 2;
								break;
							default:
								no = -1;
								print("error - ");
								break;
							}
							if(no >= 0) GameDataScript.dollLostNum[no]++;
						}
					}
					for(int i=0; i<GameSystemScript.dollPlayerArray.Count; ++i){
						GameSystemScript.DollStageScriptArrayAddPlayer(i);
					}
					
					// Stored before the save so that both Time2 and the later scene load use this
					// target.
					GameDataScript.areaStageSceneNm = nextStageSceneNm;
					// START and FINAL also clear the dungeon item list, while MIDDLE keeps it
					// across floors.
					switch (floorKind) {
					case GameSystemScript.FLOORKIND.START:
						GameDataScript.itemGetListDungeon.Clear();
						StartCoroutine(Time2(1f));
						break;
					case GameSystemScript.FLOORKIND.MIDDLE:
						StartCoroutine(Time2(1f));
						break;
					case GameSystemScript.FLOORKIND.FINAL:
						GameDataScript.itemGetListDungeon.Clear();
						StartCoroutine(Time2(1f));
						break;
					}
				}
			}
			
		}
		
		// dis feeds the floating label in OnGUI and is updated only while the gate is on screen.
		if(dispFlg){
			dis = (transform.position - player.transform.position).magnitude;
		}
	}
	
	/// <summary>
	/// Only middle floors gate on items: each listed scene names items that must all be collected.
	/// Any other scene returns without changing existFlg.
	/// </summary>
	private void NextAppearance1(){
		if(floorKind == GameSystemScript.FLOORKIND.MIDDLE){
			System.Collections.ArrayList itemKind = new System.Collections.ArrayList();
			
			switch (Application.loadedLevelName) {
			case "Floor4KirinoMizuumi":
				itemKind.Add(GameSystemScript.ITEMKIND.KAKIGORI);
				itemKind.Add(GameSystemScript.ITEMKIND.YUKIDARUMA);
				itemKind.Add(GameSystemScript.ITEMKIND.KAMAKURA);
				itemKind.Add(GameSystemScript.ITEMKIND.SAKUYASTAR);
				itemKind.Add(GameSystemScript.ITEMKIND.HYOUKAI_SUWAKO);
				break;
			case "Floor4HakureiJinjya":
				itemKind.Add(GameSystemScript.ITEMKIND.SAISENBAKO);
				itemKind.Add(GameSystemScript.ITEMKIND.OMIKUJI);
				itemKind.Add(GameSystemScript.ITEMKIND.WARANINGYOU);
				itemKind.Add(GameSystemScript.ITEMKIND.RUKOTO);
				break;
			case "Floor4Chireiden":
				itemKind.Add(GameSystemScript.ITEMKIND.OKE);
				itemKind.Add(GameSystemScript.ITEMKIND.HOSHIGUMAHAI);
				itemKind.Add(GameSystemScript.ITEMKIND.SENMENKI);
				itemKind.Add(GameSystemScript.ITEMKIND.SUTENDOGURASU);
				itemKind.Add(GameSystemScript.ITEMKIND.HONDANA);
				itemKind.Add(GameSystemScript.ITEMKIND.SEIGYOBOU);
				break;
			case "Floor4Moriya":
				itemKind.Add(GameSystemScript.ITEMKIND.ONBASHIRA);
				itemKind.Add(GameSystemScript.ITEMKIND.TETUNOWA);
				itemKind.Add(GameSystemScript.ITEMKIND.SHIMENAWA);
				itemKind.Add(GameSystemScript.ITEMKIND.HOUTOU);
				itemKind.Add(GameSystemScript.ITEMKIND.MIRACLEFRUIT);
				break;
			case "Floor4Hakugyokurou":
				itemKind.Add(GameSystemScript.ITEMKIND.TENSAN);
				itemKind.Add(GameSystemScript.ITEMKIND.ROUKANKEN);
				itemKind.Add(GameSystemScript.ITEMKIND.HAKUROUKEN);
				itemKind.Add(GameSystemScript.ITEMKIND.TRUMPET);
				itemKind.Add(GameSystemScript.ITEMKIND.VAIORIN);
				itemKind.Add(GameSystemScript.ITEMKIND.KEYBOARD);
				break;
			case "Floor5Hakugyokurou":
				itemKind.Add(GameSystemScript.ITEMKIND.HANREI);
				break;
			default:
				return;
			}
			
			NextAppearance2(itemKind);
		}
	}
	
	private void NextAppearance2(System.Collections.ArrayList itemKind){
		existFlg = true;
		
		// An empty list leaves existFlg true, and a single missing item is enough to close the
		// gate.
		foreach(GameSystemScript.ITEMKIND itemKind_ in itemKind){
			if(!GameDataScript.itemGetList.Contains(itemKind_)){
				existFlg = false;
			}
		}
		
		if(existFlg){
			boxCollider.enabled = true;
			Symbole2.SetActive(true);
		} else {
			boxCollider.enabled = false;
			Symbole2.SetActive(false);
		}
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 0.5f);
	}
	
	void OnTriggerStay(Collider other) {
		// While the player is not controllable, for example during Time2, the gate stops counting
		// as occupied and throwing is allowed again, so the prompts disappear.
		if(!GameSystemScript.isAliceControllable){
			stayFlg = false;
			GameSystemScript.throwOkFlg = true;
			return;
		}
		// Runs only on the first stay frame after entry: it restarts the label slide and blocks
		// throwing.
		if(other.gameObject.tag == "Player" && !stayFlg){
			other2 = other;
			stayFlg = true;
			
			startTime = 0;
			
			GameSystemScript.throwOkFlg = false;
			
			if(floorKind == GameSystemScript.FLOORKIND.START) GameDataScript.areaObjectNm = gameObject.name;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Player"){
			stayFlg = false;
			GameSystemScript.throwOkFlg = true;
		}
	}

	void OnBecameVisible(){
		dispFlg = true;
	}
	void OnBecameInvisible(){
		dispFlg = false;
	}
	
	void OnGUI() {
		GUI.skin = guiSkin;
		
		// Scales all GUI coordinates from a 1280 by 720 layout to the actual screen.
		GUI.matrix =Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
		                           new Vector3 (Screen.width/1280.0f, Screen.height/720.0f, 1));
		
		if(stayFlg && existFlg){
			if(GameSystemScript.dollPlayerArray.Count <= 0 && !autoSaveFlg && GameSystemScript.isAliceControllable){
				// Each label is drawn twice, black offset by one pixel and then white, to give a
				// shadow. The first message is shown when the party is empty, and the confirm
				// prompt otherwise.
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				
				GUI.color = Color.black;
				GUI.Label(new Rect(401, 601, 600, 100), "隊列に人形が１体以上必要です");
				GUI.color = Color.white;
				GUI.Label(new Rect(400, 600, 600, 100), "隊列に人形が１体以上必要です");
			} else {
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				
				GUI.color = Color.black;
				GUI.Label(new Rect(101, 601, 1280, 100), "Zor0Button 決定（移動、データが自動保存されます）");
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 600, 1280, 310), "Zor0Button 決定（移動、データが自動保存されます）");
			}
		}
		
		// message is set for each floor kind and reused by the floating label below; the banner x
		// of 1280 - startTime slides the text in from the right.
		switch (floorKind) {
		case GameSystemScript.FLOORKIND.START:
			message = name;
			
			if(stayFlg){
				GUI.DrawTexture(new Rect(0, 90, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = Color.black;
				GUI.Label(new Rect(1280-startTime+1, 101, 400, 100), name);
				GUI.color = Color.white;
				GUI.Label(new Rect(1280-startTime, 100, 400, 100), name);
			}
			break;
		case GameSystemScript.FLOORKIND.MIDDLE:
			message = "つぎのフロアへ";
			
			if(stayFlg && boxCollider.enabled){
				if(existFlg){
					GUI.DrawTexture(new Rect(0, 90, 1280, 60), GameSystemScript.grBlackScreen);
					GUI.color = Color.black;
					GUI.Label(new Rect(1280-startTime+1, 101, 400, 100), "つぎのフロアへ");
					GUI.color = Color.white;
					GUI.Label(new Rect(1280-startTime, 100, 400, 100), "つぎのフロアへ");
				} else {
					GUI.DrawTexture(new Rect(0, 90, 1280, 60), GameSystemScript.grBlackScreen);
					GUI.color = Color.black;
					GUI.Label(new Rect(1280-startTime+1, 101, 400, 100), "アイテムが揃っていません");
					GUI.color = Color.white;
					GUI.Label(new Rect(1280-startTime, 100, 400, 100), "アイテムが揃っていません");
				}
			}
			break;
		case GameSystemScript.FLOORKIND.FINAL:
			message = "ステージから帰還する";
			
			if(stayFlg && existFlg){
				GUI.DrawTexture(new Rect(0, 90, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = Color.black;
				GUI.Label(new Rect(1280-startTime+1, 101, 400, 100), "ステージから帰還する");
				GUI.color = Color.white;
				GUI.Label(new Rect(1280-startTime, 100, 400, 100), "ステージから帰還する");
				
			}
			break;
		}
			
		if(autoSaveFlg){
			GUI.DrawTexture(new Rect(0, 490, 1280, 60), GameSystemScript.grBlackScreen);
			
			GUI.color = Color.black;
			GUI.Label(new Rect(501, 501, 400, 100), "少女自動保存中・・・");
			GUI.color = Color.white;
			GUI.Label(new Rect(500, 500, 400, 100), "少女自動保存中・・・");
		}
		
		if(dispFlg && boxCollider.enabled && dis <= 20 && Camera.main != null){
			Vector3 gatePos = transform.position;
			Vector3 targetPos = new Vector3(0, 0, 0) + gatePos;
			
			Vector3 screenPos = Camera.main.WorldToScreenPoint(targetPos);
			// Converts to the 1280 by 720 GUI space and flips y, because screen points start at
			// the bottom left and GUI points at the top left. Example: on a 1920 by 1080 screen,
			// the point (960, 270) becomes (640, 540).
			screenPos = new Vector3(screenPos.x/(Screen.width/1280.0f), 720 -screenPos.y/(Screen.height/720.0f), screenPos.z);
			// Half of an estimated 32 pixels per character, used to centre the text; a 6-character
			// message shifts left by 96.
			int length = message.Length*32/2;
			GUI.color = Color.black;
			GUI.Label(new Rect(screenPos.x-length+1, screenPos.y-100+1, 400, 40), message);
			GUI.color = Color.white;
			GUI.Label(new Rect(screenPos.x-length, screenPos.y-100, 400, 40), message);
		}
	}
	
	/// <summary>
	/// Locks control and shows the save banner, then waits and records whether the player will
	/// arrive in an area or a stage. It saves to the selected file, fades picture and audio to
	/// black over one second, and sets fadeoutFlg so Update loads the scene once the fade ends.
	/// </summary>
	IEnumerator Time2(float time) {
		GameSystemScript.isAliceControllable = false;
		GameSystemScript.isControllable = false;
		autoSaveFlg = true;
		yield return new WaitForSeconds(time);
			if(floorKind == GameSystemScript.FLOORKIND.FINAL){
				GameDataScript.placeKind = GameSystemScript.PLACEKIND.AREA;
			} else {
				GameDataScript.placeKind = GameSystemScript.PLACEKIND.STAGE;
			}
		
		GameSystemScript.SaveData(GameSystemScript.selectFileNo);
		autoSaveFlg = false;

		GameSystemScript.isAliceControllable = false;
		GameSystemScript.isControllable = false;
		
		fadeControlScript.fade(1.0f, new Color(0, 0.0f, 0.0f, 0.0f),  new Color(0, 0.0f, 0.0f, 1.0f));
		fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
		
		fadeoutFlg = true;
	}
}
