/*
 * A Unity trigger zone that, while the player stands in it and presses Fire1, opens a column list
 * of obtained items, moves a cursor through it and shows the chosen item's model and text. Update
 * runs a state machine: DSP1 handles list input, DSP2 spawns the display object, DSP3 shows
 * details and toggles the alternate text, DSP4 queues a scenario comment, and DSP5 waits for the
 * scenario queue to empty before returning to the list. OnGUI draws whatever the current state
 * needs. Edge detection for buttons and axes uses the old* values shared through GameSystemScript,
 * and movement locks are switched through its isControllable flags.
 */
using UnityEngine;
using System.Collections;

public class DataServerScript : MonoBehaviour
{
	public GUISkin guiSkin;	//GUIスキン

	/// <summary>
	/// NONE means the player is outside the zone, STAY means inside and waiting for Fire1, and DSP1
	/// to DSP5 are the menu steps run by Update.
	/// </summary>
	private enum SERVERSTATE
	{
		NONE,
		STAY,
		DSP1,
		DSP2,
		DSP3,
		DSP4,
		DSP5,
	}
	private SERVERSTATE serverState;
	private ItemGameObjectScript itemGameObjectScript;
	private GameObject itemObject;

	GameObject itemObject2;								//表示用
	Camera camera2;
	float time;												//待合用
	Camera camerac;				//カメラの取得
	GameObject item;			//アイテム格納用				
	float scaleMax;			//拡大時の倍率
	float scaleMin;			//縮小時の倍率
	bool motonetaFlg = false;		//元ネタ表示フラグ
	Hashtable ht = new Hashtable();			//データ用ハッシュテーブル
	ArrayList itemGameObjectArray = new ArrayList();	//アイテムゲームオブジェクトリスト

	private string name;		//データベース情報
	private string description;	//説明
	private string motoneta;	//元ネタ
	private string comment;		//シナリオ表示用コメント
	private string mes;			//メッセージ
	private string mes2;		//メッセージ2
	/// <summary>
	/// -1 selects the cancel row above the list; 0 to Count-1 select items laid out in columns of
	/// 11 rows.
	/// </summary>
	private int menuIndex = -1;
	private bool motonetaAriFlg;

	void Start()
	{
		// With no obtained items the object is deactivated, so neither the trigger nor the GUI
		// runs.
		if (GameDataScript.itemGetList.Count == 0)
		{
			gameObject.SetActive(false);
		}
		else
		{
			GameObject itemObjectGameObject = GameObject.Find("ItemGameObject");
			itemGameObjectScript = itemObjectGameObject.GetComponent<ItemGameObjectScript>();
		}
	}

	void Update()
	{
		//コントローラー操作
		switch (serverState)
		{
			case SERVERSTATE.DSP1:
				//上下
				float vertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
				// Reacting only when the axis value changes from last frame makes a held direction
				// move the cursor one step.
				if (vertical != GameSystemScript.oldVertical)
				{
					if (menuIndex > -1 && vertical == 1.0f)
					{
						//SEの再生
						AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
						menuIndex = menuIndex - 1;
					}
					if (menuIndex < itemGameObjectArray.Count - 1 && vertical == -1.0f)
					{
						//SEの再生
						AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
						menuIndex = menuIndex + 1;
					}
				}
				GameSystemScript.oldVertical = vertical;

				//左右
				float horizontal = Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert;
				if (horizontal != GameSystemScript.oldHorizontal)
				{
					if(horizontal == 1.0f)
					{
						// Right jumps one column (11 rows). From the cancel row it is allowed only
						// when a second column exists, and the extra +1 lands -1 on 11, the top of
						// column two. Example with 15 items: index 3 becomes 14; index 5 would
						// become 16, which is out of range, so it goes back to 5 with no sound.
						if (menuIndex != -1 || (menuIndex == -1 && itemGameObjectArray.Count > 11))
						{
							if(menuIndex == -1 && itemGameObjectArray.Count > 11)
							{
								menuIndex = menuIndex + 1;
							}
							menuIndex = menuIndex + 11;
							if (menuIndex >= itemGameObjectArray.Count)
							{
								menuIndex = menuIndex - 11;
							}
							else
							{
								//SEの再生
								AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
							}
						}
					}
					// Left jumps back 11 and undoes any result below -1. Example: 14 becomes 3, 10
					// becomes -1 (the cancel row), 4 would become -7 and is restored to 4.
					if (menuIndex > -1 && horizontal == -1.0f)
					{
						menuIndex = menuIndex - 11;
						if (menuIndex < -1)
						{
							//SEの再生
							AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
							menuIndex = menuIndex + 11;
						}
						else
						{
							//SEの再生
							AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
						}
					}
				}
				GameSystemScript.oldHorizontal = horizontal;

				//決定
				if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1"))
				{
					// Fire1 on an item goes to DSP2; on the cancel row it gives control back and
					// returns to STAY.
					if (menuIndex != -1)
					{
						//SEの再生
						AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
						serverState = SERVERSTATE.DSP2;
					}
					else
					{
						//SEの再生
						AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
						//移動可
						GameSystemScript.isControllable = true;
						GameSystemScript.isAliceControllable = true;
						serverState = SERVERSTATE.STAY;
					}
				}
				// Storing the button state every frame is what lets the next frame see a fresh
				// press.
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				//キャンセル
				if (GameSystemScript.oldButton2 == false && Input.GetButton("Fire2"))
				{
					//SEの再生
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
					//移動可
					GameSystemScript.isControllable = true;
					GameSystemScript.isAliceControllable = true;
					serverState = SERVERSTATE.STAY;
					menuIndex = -1;
				}
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");

				break;
			// DSP2 runs for one frame. itemObject2 keeps the spawned display instance so DSP5 can
			// destroy it.
			case SERVERSTATE.DSP2:
				//アイテムの取得
				GameSystemScript.ITEMKIND itemKind = (GameSystemScript.ITEMKIND)GameDataScript.itemGetList[menuIndex];
				GameObject itemObject = itemGameObjectScript.GetItemGameObject(itemKind);
				itemObject2 = GameSystemScript.ItemDisp(itemObject, itemKind, camera2);
				serverState = SERVERSTATE.DSP3;
				break;
			case SERVERSTATE.DSP3:
				// itemGameObjectArray was built in itemGetList order, so menuIndex picks the same
				// item here as in DSP2. An empty Motoneta hides the alternate-text option.
				ht = (Hashtable)itemGameObjectArray[menuIndex];
				name = ht["NAME"].ToString();
				description = ht["Description"].ToString();
				motoneta = ht["Motoneta"].ToString();
				comment = ht["Comment"].ToString();
				if(motoneta == string.Empty)
				{
					motonetaAriFlg = false;
				}
				else
				{
					motonetaAriFlg = true;
				}

				// A result of 1 leaves for DSP4, and 2 flips motonetaFlg, which OnGUI uses to swap
				// between description and motoneta; any other value keeps DSP3.
				int Decide = GameSystemScript.ItemDisp2(motonetaAriFlg, itemObject2, camera2);

				if (Decide == 1)
				{
					serverState = SERVERSTATE.DSP4;
				}
				if (Decide == 2)
				{
					if (motonetaFlg == true)
					{
						motonetaFlg = false;
					}
					else
					{
						motonetaFlg = true;
					}
				}
				break;
			// DSP4 runs for one frame: it queues the item's comment into the scenario and moves on
			// to wait.
			case SERVERSTATE.DSP4:
				//会話可
				GameSystemScript.isAliceControllableBk = true;
				//会話追加
				ShinarioScript.ShinarioItemMesAdd(comment);
				serverState = SERVERSTATE.DSP5;
				break;
			case SERVERSTATE.DSP5:
			// Once the scenario queue is empty, movement is locked again, the display object is
			// removed and the flag is reset. menuIndex is kept, so the cursor returns to the same
			// item.
			if (GameSystemScript.shinarioArray.Count == 0)
			{
				//移動不可
				GameSystemScript.isControllable = false;
				GameSystemScript.isAliceControllable = false;
				Destroy(itemObject2);		//アイテムが消える
				motonetaFlg = false;
				serverState = SERVERSTATE.DSP1;
			}

				// Tracking Fire1 here means a press still held on return to DSP1 is not read as a
				// new one.
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				break;
		}
	}

	//移動可フラグオンで範囲に入った時の処理
	void OnTriggerStay(Collider other)
	{

		if (other.gameObject.tag == "Player")
		{
			// Only NONE and STAY respond, so standing in the zone does not reopen the menu while
			// it is active.
			if (serverState == SERVERSTATE.NONE || serverState == SERVERSTATE.STAY)
			{
				serverState = SERVERSTATE.STAY;
				if (GameSystemScript.oldButton1 == false && Input.GetButton("Fire1"))
				{
					//SEの再生
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					// Clearing input for this frame keeps the opening press from also being read
					// by the menu.
					Input.ResetInputAxes();
					serverState = SERVERSTATE.DSP1;
					//移動不可
					GameSystemScript.isControllable = false;
					GameSystemScript.isAliceControllable = false;
					// The list is rebuilt on each open, so items obtained since the last visit
					// appear.
					itemGameObjectArray.Clear();
					foreach (GameSystemScript.ITEMKIND itemKind in GameDataScript.itemGetList)
					{
						ht = GameSystemScript.ItemData(itemKind);
						itemGameObjectArray.Add(ht);
					}
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			}
		}
	}
	//出た時
	void OnTriggerExit()
	{
		// The state resets only while the player has control, so an exit during the menu does not
		// close it.
		if (GameSystemScript.isAliceControllable == true)
		{
			serverState = SERVERSTATE.NONE;
		}
	}

	void OnGUI()
	{
		GUI.skin = guiSkin;

		// Layout is written for 1280x720 and scaled to the screen; at 1920x1080 both factors are
		// 1.5.
		float scale_w = Screen.width / 1280f;
		float scale_h = Screen.height / 720f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scale_w, scale_h, 1f));

		switch (serverState)
		{
			case SERVERSTATE.STAY:
				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 60, 1280, 60), GameSystemScript.grBlackScreen);
				//メッセージ
				GUI.color = Color.black;
				// Each text is drawn twice, black offset by 1 pixel and then white, which gives a
				// shadow.
				GUI.Label(new Rect(101, 71, 330, 100), "－アイテム一覧－");
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 70, 330, 100), "－アイテム一覧－");
				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				//メッセージ
				string Mes3 = "Zor0Button 決定（アイテム情報を確認）";
				GUI.color = Color.black;
				GUI.Label(new Rect(101, 601, 1280, 100), Mes3);
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 600, 1280, 310), Mes3);
				break;
			case SERVERSTATE.DSP1:

				int lineCount = itemGameObjectArray.Count;
				//11までしか表示できない
				if(lineCount > 11)
				{
					lineCount = 11;
				}

				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 65, 1280, 40), GameSystemScript.grBlackScreen);
				GUI.color = Color.black;
				// The height covers the visible rows plus the cancel row at 40 pixels each; 5
				// items give 240.
				GUI.DrawTexture(new Rect(0, 110, 1280, (lineCount+1) * 40), GameSystemScript.grBlackScreen);
				//メッセージ
				GUI.color = Color.black;
				GUI.Label(new Rect(101, 71, 330, 100), "－アイテム一覧－");
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 70, 330, 310), "－アイテム一覧－");
				//キャンセル表示
				GUI.color = Color.black;
				GUI.Label(new Rect(101, 111, 300, 100), "キャンセル");
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 110, 300, 100), "キャンセル");
				int printCountL = 0;
				int printCountH = 0;
				for (int i = 0; i < itemGameObjectArray.Count; i++)
				{
					Hashtable hs = (Hashtable)itemGameObjectArray[i];
					string NAME = (string)hs["NAME"];
					int length = NAME.Length;
					// Names longer than 7 characters are cut, but only in columns that have
					// another column after them. With 15 items, (15-1)/11 = 1, so items 0 to 10
					// are cut and items 11 to 14 keep full names.
					if(i/11 < (itemGameObjectArray.Count-1)/11 && length > 7)
					{
						NAME = NAME.Substring(0, 7) + "…";
					}
					//アイテム名
					GUI.color = Color.black;
					GUI.Label(new Rect(100 + (printCountL * 300) + 1, 150 + (printCountH * 40) + 1, 500, 40), NAME);
					GUI.color = Color.white;
					GUI.Label(new Rect(100 + (printCountL * 300) + 1, 150 + (printCountH * 40), 500, 40), NAME);
					//増加
					printCountH++;
					if (printCountH >= 11)
					{
						printCountL++;
						printCountH = 0;
					}
				}

				//矢印
				int yajirushiNumLine = menuIndex / 11;
				int yajirushiNumVartical = menuIndex % 11;
				GUI.DrawTexture(new Rect(55 + (yajirushiNumLine * 300), 145 + (yajirushiNumVartical * 40), GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);

				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				//メッセージ
				string Mes = "Zor0Button 決定 Xor1Button キャンセル ↑↓←→移動";
				GUI.color = Color.black;
				GUI.Label(new Rect(101, 601, 1280, 100), Mes);
				GUI.color = Color.white;
				GUI.Label(new Rect(100, 600, 1280, 310), Mes);
				break;
			case SERVERSTATE.DSP3:
				// motonetaFlg picks which text is shown, and motonetaAriFlg decides whether the
				// hint offers the alternate text.
				if (motonetaFlg == true)
				{
					mes = motoneta;
					mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転 Aor3Button 説明";
				}
				else
				{
					mes = description;
					if(motonetaAriFlg == true)
					{
						mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転 Aor3Button 元ネタ";
					}
					else
					{
						mes2 = "Zor0Button 決定 Xor1Button 拡大 Cor2Button 縮小 ↑↓←→回転";
					}
				}
				
				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 370, 1280, 40), GameSystemScript.grBlackScreen);
				GUI.DrawTexture(new Rect(0, 413, 1280, 160), GameSystemScript.grBlackScreen);
				//メッセージ
				if (name != null)
				{
					// Centres the name on x=640 at about 32 pixels per character; a 5-character
					// name starts at 560.
					int nameLength = name.Length * 32 / 2;
					GUI.color = Color.black;
					GUI.Label(new Rect(640 - nameLength + 1, 371, 1000, 100), name);
					GUI.Label(new Rect(400 + 1, 411, 490, 200), mes);
					GUI.color = Color.white;
					GUI.Label(new Rect(640 - nameLength, 370, 1000, 100), name);
					GUI.Label(new Rect(400, 410, 490, 200), mes);
				}
				//メッセージ枠
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				//メッセージ
				GUI.color = Color.black;
				GUI.Label(new Rect(20 + 1, 601, 1280, 100), mes2);
				GUI.color = Color.white;
				GUI.Label(new Rect(20, 600, 1280, 310), mes2);
				break;
		}
	}
}
