/*
 * Plays the presentation of a unique item passed in through GameSystemScript.houseEnterItem, as a
 * state machine in upState that Update runs and four delay coroutines move forward. The item turns
 * toward the sub camera, sinks, then rises while its carrying dolls play their throw animation and
 * clap. It is then swapped for the ItemDisp view, where OnGUI shows its name and text until the
 * player confirms. Confirming records the item and queues its comment; once the message queue is
 * empty the object destroys itself, and OnDestroy restores camera, control and
 * houseEnterItemState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemHomeEnterScript : MonoBehaviour {

	public GUISkin guiSkin;	
	Camera subCamera;
	Camera subCamera2;
	Transform houseEnteritemTrn;
	ItemScript itemScript;
	float time;
	GameObject item;
	float angle;
	Hashtable ht = new Hashtable();
	GameObject audioS;
	AudioListener al;
	bool hakusyuFlg;
	GameObject itemObject;
	float realTime;
	float scaleMax;
	float scaleMin;
	GameObject itemObject2;
	bool motonetaFlg;
	string name;
	string description;
	string motoneta;
	string mes;
	string mes2;
	bool motonetaAriFlg;
	string comment;
	private float hakusyuStart;
	private float yBase;
	/// <summary>
	/// States: -2 start, -1 turning, 1 sinking, 4 rising, 6 display setup, 7 inspection, 8 message
	/// queued, 9 waiting. States 0 and 2 last one frame each and only start the next timer.
	/// </summary>
	int upState = -2;
	
	private float radius = 15;
	void Start () {
		GameSystemScript.subCamera.gameObject.SetActive(true);
		GameSystemScript.mainCamera.gameObject.SetActive(false);
		subCamera2 = GameSystemScript.subCamera;
		// Start needs houseEnterItem to be set and to have a child named Item, which is the part
		// that sinks and rises.
		itemScript = GameSystemScript.houseEnterItem.GetComponent<ItemScript>();
		houseEnteritemTrn = GameSystemScript.houseEnterItem.transform;
		itemObject = GameSystemScript.houseEnterItem;
		item = GameSystemScript.houseEnterItem.transform.Find("Item").gameObject;
		GameObject player = GameSystemScript.player;
		audioS = player.transform.Find("AudioS").gameObject;
		// The player's AudioS child moves to the sub camera for the presentation and is moved back
		// in state 9.
		audioS.transform.parent = GameSystemScript.subCamera.gameObject.transform;
		audioS.transform.localPosition = Vector3.zero;
		// ht holds the item's texts under the keys NAME, Description, Motoneta and Comment.
		ht = GameSystemScript.ItemData(itemScript.ItemKind);
		// The clap clip is loaded only once and kept in the shared field.
		if(GameSystemScript.seHakusyu == null) {
			GameSystemScript.seHakusyu = Resources.Load("Se/63530__florian-reinke__clap", typeof(AudioClip)) as AudioClip;
		}
		hakusyuFlg = false;
	}

	void Update () {
		if(upState == -2) {
			upState = -1;
			StartCoroutine(Time1(2.5f));
			yBase = GameSystemScript.houseEnterItem.transform.rotation.eulerAngles.y;
		}
		if(upState == -1) {
			float rot =  GameSystemScript.houseEnterItem.transform.rotation.y;
			Vector3 vec = subCamera2.transform.position - GameSystemScript.houseEnterItem.transform.position;
			// Slerp by deltaTime eases the item toward facing the camera during the 2.5 s before
			// Time1 moves on.
			GameSystemScript.houseEnterItem.transform.rotation = Quaternion.Slerp(GameSystemScript.houseEnterItem.transform.rotation, Quaternion.LookRotation (subCamera2.transform.position - GameSystemScript.houseEnterItem.transform.position), 1 * Time.deltaTime);
		}
		if(upState == 0) {
			StartCoroutine(Time2(1.0f));
			upState = 1;
		}
		if(upState == 1) {
			item.transform.Translate(-Vector3.up * Time.deltaTime * 0.15f);
			for(int i = 0; i < itemScript.UnitArray.Count; i++) {
				DollScript dS = (DollScript)itemScript.UnitScriptArray[i];
				// Dolls carrying the item replay their throw animation at 0.7 speed on every frame
				// of states 1, 2 and 4.
				dS._Animation[dS.ThrowAnimation.name].speed = 0.7f;
				dS._Animation.Play(dS.ThrowAnimation.name);
			}
		}
		if(upState == 2) {
			for(int i = 0; i < itemScript.UnitArray.Count; i++) {
				DollScript dS = (DollScript)itemScript.UnitScriptArray[i];
				dS._Animation[dS.ThrowAnimation.name].speed = 0.7f;
				dS._Animation.CrossFade(dS.ThrowAnimation.name);
			}
			upState = 4;
			AudioSource.PlayClipAtPoint(GameSystemScript.sePyon, GameSystemScript.houseEnterItem.transform.position, SystemScript.volumeSE);
			StartCoroutine(Time3(2.5f));
			// Clapping starts when Time4 fires at 1 s and stops when Time3 fires at 2.5 s, so it
			// covers about 1.5 s of the rise.
			StartCoroutine(Time4(1.0f));
		}
		if(upState == 4) {
			for(int i = 0; i < itemScript.UnitArray.Count; i++) {
				DollScript dS = (DollScript)itemScript.UnitScriptArray[i];
				dS._Animation[dS.ThrowAnimation.name].speed = 0.7f;
				dS._Animation.CrossFade(dS.ThrowAnimation.name);
			}
			item.transform.Translate(Vector3.up * Time.deltaTime * 2.0f);
		}
		if(hakusyuFlg) {
			hakusyuStart += Time.deltaTime;
			// Every 0.3 s one clap clip plays for each carrying doll, so three dolls give three
			// overlapping claps per burst.
			if(hakusyuStart >= 0.3f) {
				for(int i = 0; i < itemScript.UnitArray.Count; i++) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seHakusyu, GameSystemScript.houseEnterItem.transform.position, SystemScript.volumeSE);
				}
				hakusyuStart = 0f;
			}
		}
		if(upState == 6) {
			GameSystemScript.houseEnterItem.transform.LookAt(GameSystemScript.itemCamera.transform.position);
			// ItemDisp builds the display copy from the original, which is then destroyed; the
			// carrying dolls are freed and the unit lists cleared.
			itemObject2 = GameSystemScript.ItemDisp(itemObject, itemScript.ItemKind, subCamera2);
			Destroy(itemObject);
			for(int i = 0; i < itemScript.UnitArray.Count; i++) {
				DollScript dS = (DollScript)itemScript.UnitScriptArray[i];
				dS.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
			}
			itemScript.UnitArray.Clear();
			itemScript.UnitScriptArray.Clear();
			upState = 7;
		}
		if(upState == 7) {
			motoneta = ht["Motoneta"].ToString();
			comment = ht["Comment"].ToString();
			if(motoneta == string.Empty) {
				motonetaAriFlg = false;
			}
			else {
				motonetaAriFlg = true;
			}
			// Checked every frame: 1 confirms and adds the item to the overall, daily and dungeon
			// lists, and 2 switches between the description and the Motoneta text.
			int itemDispNum = GameSystemScript.ItemDisp2(motonetaAriFlg, itemObject2, subCamera2);
			if(itemDispNum == 1) {
				GameDataScript.itemGetList.Add(itemScript.ItemKind);
				GameDataScript.itemGetListDay.Add(itemScript.ItemKind);
				GameDataScript.itemGetListDungeon.Add(itemScript.itemKind);
				upState = 8;
			}
			if(itemDispNum == 2) {
				motonetaFlg = ! motonetaFlg;
			}
		}
		if(upState == 8) {
			GameSystemScript.isAliceControllableBk = true;
			ShinarioScript.ShinarioItemMesAdd(comment);
			upState = 9;
		}
		else if(upState == 9) {
			// Waits until every queued scenario message has been shown before handing control
			// back.
			if(GameSystemScript.shinarioArray.Count == 0) {
				GameSystemScript.button1HoldFlg = true;
				audioS.transform.parent = GameSystemScript.player.transform;
				audioS.transform.localPosition = Vector3.zero;
				GameSystemScript.mainCamera.gameObject.SetActive(true);
				Destroy(this.gameObject);
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
		}

	}

	void MessageCheck() {
	}
	
	/// <summary>
	/// Shows the child named Message plus a three-digit number (for example, 7 gives Message007)
	/// only once, and keeps the number in messagetEndList.
	/// </summary>
	void MessageAdd(int no) {
		if(!GameDataScript.messagetEndList.Contains(no)) {
			GameObject messWindow = gameObject.transform.Find(("Message" + no.ToString("000"))).gameObject;
			MessageScript messageScript = messWindow.GetComponent<MessageScript>();
			messageScript.SetMessage();
			GameDataScript.messagetEndList.Add(no);
		}
	}
	
	void OnDestroy() {
		upState = 0;
		Destroy(GameSystemScript.houseEnterItem);
		GameSystemScript.cameraEnebled = true;
		GameSystemScript.subCamera.gameObject.SetActive(false);
		GameSystemScript.houseEnterItem = null;
		GameSystemScript.isControllable = true;
		GameSystemScript.button1HoldFlg = true;
		// Getting HANREI in the Floor5Hakugyokurou scene queues scenario 33.
		if(Application.loadedLevelName == "Floor5Hakugyokurou" && itemScript.ItemKind == GameSystemScript.ITEMKIND.HANREI) {
			ShinarioScript.ShinarioAdd(33);
		}
		GameSystemScript.isAliceControllable = true;
		// Setting this back to 0 lets HouseArea dequeue its next unique item.
		GameSystemScript.houseEnterItemState = 0;
	}

	void OnGUI() {
		if(upState == 7) {
			GUI.skin = guiSkin;
			// The layout uses a 1280x720 virtual screen scaled to the real one; for example, the
			// scale is 1.5 on 1920x1080.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));
			GUI.DrawTexture(new Rect(0, 370, 1280, 40), GameSystemScript.grBlackScreen);
			GUI.DrawTexture(new Rect(0, 413, 1280, 160), GameSystemScript.grBlackScreen);
			string name = (string)ht["NAME"];
			string description = (string)ht["Description"];
			string motoneta = (string)ht["Motoneta"];
			if(motonetaFlg) {
				mes = motoneta;
				mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転 Aor3Button 説明";
			}
			else{
				mes = description;
				if(motonetaAriFlg) {
					mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転 Aor3Button 元ネタ";
				}
				else {
					mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転";
				}
			}
			// Centers the name assuming about 32 px per character: a 10-character name gives len
			// 160, so the name starts at x 480.
			int len = name.Length * 32 / 2;
			// Each text is drawn in black 1 px down and to the right first, then in white on top,
			// as a drop shadow.
			GUI.color = Color.black;
			GUI.Label(new Rect(640 - len + 1, 371, 1000, 100), name);
			GUI.Label(new Rect(401, 411, 490, 200), mes);
			GUI.color = Color.white;
			GUI.Label(new Rect(640 - len, 370, 1000, 100), name);
			GUI.Label(new Rect(400, 410, 490, 200), mes);
			GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
			GUI.color = Color.black;
			GUI.Label(new Rect(21, 601, 1280, 100), mes2);
			GUI.color = Color.white;
			GUI.Label(new Rect(20, 600, 1280, 310), mes2);
		}
	}
	
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		upState = 0;
	}
	private IEnumerator Time2(float time) {
		yield return new WaitForSeconds(time);
		upState = 2;
	}
	private IEnumerator Time3(float time) {
		yield return new WaitForSeconds(time);
		upState = 6;
		hakusyuFlg = false;
	}
	private IEnumerator Time4(float time) {
		yield return new WaitForSeconds(time);
		hakusyuFlg = true;
		hakusyuStart = 0f;
	}
}
