/*
 * Sets up a stage when its scene loads. It locks control, fades in from black, picks the music and
 * an opening scenario from the scene name, and shows the title banner. Two coroutines run side by
 * side: Time2 returns control after one second and Time1 hides the title after 3.5 seconds. Update
 * recounts the collected items each frame for the two read-only properties.
 */
using UnityEngine;
using System.Collections;

public class StageStartScript : MonoBehaviour {
	
	public GUISkin guiSkin;

	GameObject gamePrefab;
	GamePrefabScript gamePrefabScript;
	
	private bool titleFlg;
	public string title;
	
	private FadeControlScript fadeControlScript;
	
	public GameSystemScript.ITEMKIND[] itemKind;
	private int getItemCount;
	
	private bool fadeoutFlg;

	// Use this for initialization
	void Start () {
		GameSystemScript.isAliceControllable = false;
		GameSystemScript.isControllable = false;
		
		fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
		fadeControlScript.fade(1.0f, new Color(0, 0.0f, 0.0f, 1.0f),  new Color(0, 0.0f, 0.0f, 0.0f));
		
		StartCoroutine(Time2(1f));
		
		// Music is chosen by substring, so every floor of a location shares a track, with
		// Floor6Hakugyokurou as the one exception below.
		if(Application.loadedLevelName.Contains("KirinoMizuumi")){
			GameSystemScript.BGM(GameSystemScript.RECORD.FUSHIGIALICE, audio);
		}
		if(Application.loadedLevelName.Contains("HakureiJinjya")){
			GameSystemScript.BGM(GameSystemScript.RECORD.FUSHIGIALICE, audio);
		}
		if(Application.loadedLevelName.Contains("Chireiden")){
			GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI, audio);
		}
		if(Application.loadedLevelName.Contains("Moriya")){
			GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI, audio);
		}
		if(Application.loadedLevelName.Contains("Hakugyokurou")){
			if(Application.loadedLevelName != "Floor6Hakugyokurou"){
				GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI, audio);
			} else {
				GameSystemScript.BGM(GameSystemScript.RECORD.MIND, audio);
			}
		}
		GameDataScript.placeKind = GameSystemScript.PLACEKIND.STAGE;

		// Scenarios are queued only for the exact first-floor names and for Floor6Hakugyokurou.
		if(Application.loadedLevelName == "Floor1KirinoMizuumi"){
			ShinarioScript.ShinarioAdd(2);
			ShinarioScript.TutorialAdd(13);
		}
		if(Application.loadedLevelName == "Floor1HakureiJinjya"){
			ShinarioScript.ShinarioAdd(11);
			ShinarioScript.TutorialAdd(13);
		}
		if(Application.loadedLevelName == "Floor1Chireiden"){
			ShinarioScript.ShinarioAdd(41);
		}
		if(Application.loadedLevelName == "Floor1Moriya"){
			ShinarioScript.ShinarioAdd(42);
		}
		if(Application.loadedLevelName == "Floor1Hakugyokurou"){
			ShinarioScript.ShinarioAdd(43);
		}
		if(Application.loadedLevelName == "Floor6Hakugyokurou"){
			ShinarioScript.ShinarioAdd(35);
		}

		// When the scene contains a scenario camera, it is stored globally and deactivated at
		// start.
		if(GameObject.Find("ShinarioCamera") != null){
			GameSystemScript.ShinarioCamera = GameObject.Find("ShinarioCamera").camera;
			GameSystemScript.ShinarioCamera.gameObject.SetActive(false);
		}

		StartCoroutine(Time1(3.5f));
	}
	
	IEnumerator Time1(float time) {
		titleFlg = true;
		yield return new WaitForSeconds(time);
		titleFlg = false;
	}
	
	IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		GameSystemScript.isAliceControllable = true;
		GameSystemScript.isControllable = true;
		// Also clears the kick flag when control returns.
		GameSystemScript.isAliceControllableKick = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Reset before counting so the total reflects only this frame's check; with four entries
		// in itemKind and three collected, getItemCount is 3.
		getItemCount = 0;
		foreach(GameSystemScript.ITEMKIND kind in itemKind){
			if(GameDataScript.itemGetList.Contains(kind)) getItemCount++;
		}
	}

	void OnGUI() {
		GUI.matrix =Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
		                           new Vector3 (Screen.width/1280.0f, Screen.height/720.0f, 1));
		GUI.skin = guiSkin;
		
		// The title is drawn with a one-pixel black shadow under white text in the 1280 by 720
		// layout.
		if(titleFlg){
			GUI.DrawTexture(new Rect(0, 290, 1280, 60), GameSystemScript.grBlackScreen);
			
			GUI.color = Color.black;
			GUI.Label(new Rect(421, 301, 501, 101), title);
			GUI.color = Color.white;
			GUI.Label(new Rect(420, 300, 500, 100), title);
		}
	}
	
	public int GetItemCount{
		get{return getItemCount;}
	}
	
	public int ItemKindLength{
		get{return itemKind.Length;}
	}
}
