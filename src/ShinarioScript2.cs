/*
 * Static helpers that build a cutscene script by filling the shared GameSystemScript.shinario
 * entry and appending it to GameSystemScript.shinarioArray, one entry per call. Each helper sets
 * shinarioKind to a command kind and packs its arguments into the text fields as strings, or into
 * clip for a sound, so the commands are recorded in the order the helpers are called. Any field a
 * helper does not set is left as the previous call wrote it.
 */
using UnityEngine;

public class ShinarioScript2 : MonoBehaviour {


	public ShinarioScript2(){
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	/////////////////////////////////////////////////////////////////////////////

	public static void WhiteOut(){
		// Only the kind changes, so the text fields keep whatever an earlier helper stored.
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.WHITEOUT;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}
	
	public static void MessageAdd(int no, string message){
		// Only 1 and 2 map to a kind; any other number leaves shinarioKind as the previous call
		// set it, so the entry is appended with that earlier kind and the new text.
		if(no==1) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MESSAGE1;
		if(no==2) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MESSAGE2;
		GameSystemScript.shinario.text1 = message;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}
	
	public static void Character(int no, string name, float x, float y){
		if(no==1) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.CHARACTER1;
		if(no==2) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.CHARACTER2;
		GameSystemScript.shinario.text1 = name;
		// Numbers are stored as text with float.ToString, which formats using the current culture;
		// for example x = 1.5 becomes "1.5" in a culture with a dot separator but "1,5" where the
		// comma is the decimal separator.
		GameSystemScript.shinario.text2 = x.ToString();
		GameSystemScript.shinario.text3 = y.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void CharacterDel(int no){
		if(no==1) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.CHARACTER_DEL1;
		if(no==2) GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.CHARACTER_DEL2;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void SubCameraOnBoss(string name, Vector3 vec, float lookAtY){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.SUBCAMERAON_BOSS;
		// The vector is split into its components so each one goes into its own text field, text2
		// to text4, with the look-at height in text5.
		float x, y, z;
		x = vec.x;
		y = vec.y;
		z = vec.z;
		GameSystemScript.shinario.text1 = name;
		GameSystemScript.shinario.text2 = x.ToString();
		GameSystemScript.shinario.text3 = y.ToString();
		GameSystemScript.shinario.text4 = z.ToString();
		GameSystemScript.shinario.text5 = lookAtY.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void SubCameraOff(){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.SUBCAMERAOFF;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}
	
	public static void SystemOn(int no){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.SYSTEMON;
		GameSystemScript.shinario.text1 = no.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void WaitTime(float time){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.WAITTIME;
		// The time is kept as text in text1, like the other numeric arguments.
		GameSystemScript.shinario.text1 = time.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void SystemMessage(string message){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.SYSTEMMESSAGE;
		GameSystemScript.shinario.text1 = message;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void Se(AudioClip se){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.SE;
		// Sound entries carry the clip itself rather than text, so the text fields keep values
		// from earlier entries.
		GameSystemScript.shinario.clip = se;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void Move(float x, float y, float z, float time){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MOVE;
		GameSystemScript.shinario.text1 = x.ToString();
		GameSystemScript.shinario.text2 = y.ToString();
		GameSystemScript.shinario.text3 = z.ToString();
		GameSystemScript.shinario.text4 = time.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void Look(float x, float y, float z, float time){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.LOOK;
		GameSystemScript.shinario.text1 = x.ToString();
		GameSystemScript.shinario.text2 = y.ToString();
		GameSystemScript.shinario.text3 = z.ToString();
		GameSystemScript.shinario.text4 = time.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}

	public static void Move2(float x, float y, float z){
		// Same three coordinates as Move but with no duration, so text4 is not written.
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MOVE2;
		GameSystemScript.shinario.text1 = x.ToString();
		GameSystemScript.shinario.text2 = y.ToString();
		GameSystemScript.shinario.text3 = z.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}
	
	public static void MarisaCreate(float x , float y, float z, float rotateY){
		// Position goes in text1 to text3 and the Y rotation in text4.
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MARISACREATE;
		GameSystemScript.shinario.text1 = x.ToString();
		GameSystemScript.shinario.text2 = y.ToString();
		GameSystemScript.shinario.text3 = z.ToString();
		GameSystemScript.shinario.text4 = rotateY.ToString();
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}
	
	public static void MarisaDelete(){
		GameSystemScript.shinario.shinarioKind = GameSystemScript.SHINARIO_KIND.MARISADELETE;
		GameSystemScript.shinarioArray.Add(GameSystemScript.shinario);
	}


}
