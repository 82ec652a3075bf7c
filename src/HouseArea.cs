/*
 * Handles items that enter the house trigger. Unique items are queued, and Update shows them one
 * at a time: it hands the first one to the shared houseEnterItem, locks player control and turns
 * the sub camera onto this area. Other items are used up at once. They spawn dolls according to
 * their kind, free any dolls carrying them, record the item and are destroyed.
 */
using UnityEngine;
using System.Collections;

public class HouseArea : MonoBehaviour {

	private ItemScript itemScript;
	
	Camera subCamera;
	GameObject player;
	PlayerScript playerScript;
	GameObject gamePrefab;
	GamePrefabScript gamePrefabScript;
	GameObject dollPosition00;
	
	/// <summary>
	/// Queue of unique item objects waiting to be presented, taken from the front.
	/// </summary>
	ArrayList itemUniqueArray = new ArrayList();
	
	void Awake() {
		gamePrefab = GameObject.Find("GamePrefab");
		gamePrefabScript = gamePrefab.GetComponent<GamePrefabScript>();
		dollPosition00 = GameObject.Find("Room/DollPosition/DollPosition00");
	}
	
	// Use this for initialization
	void Start () {
		player = GameSystemScript.player;
		playerScript = player.GetComponent<PlayerScript>();
	}

	// Update is called once per frame
	void Update () {
		if(itemUniqueArray.Count > 0) {
			// State 0 means no presentation is running. Setting it to 1 blocks further dequeues
			// until ItemHomeEnterScript.OnDestroy sets it back to 0.
			if(GameSystemScript.houseEnterItemState == 0) {
				GameSystemScript.houseEnterItemState = 1;
				AudioSource.PlayClipAtPoint(GameSystemScript.seItemCarry, transform.position, SystemScript.volumeSE);
				GameObject itemObject = (GameObject)itemUniqueArray[0];
				GameSystemScript.houseEnterItem = itemObject;
				GameSystemScript.isAliceControllable = false;
				GameSystemScript.cameraEnebled = false;
				GameSystemScript.subCamera.gameObject.SetActive(true);
				// TransformPoint puts the camera one local forward unit from this object, with its
				// scale applied, and LookAt then turns it back toward the area.
				GameSystemScript.subCamera.gameObject.transform.position = transform.TransformPoint(Vector3.forward * 1);
				GameSystemScript.subCamera.gameObject.transform.LookAt(transform.position);
				itemUniqueArray.RemoveAt(0);
			}
		}
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Item") {
			ItemScript itemScriptTemp = other.gameObject.GetComponent<ItemScript>();
			if(itemScriptTemp.unique) {
				itemUniqueArray.Add(other.gameObject);
			}
			else {
				// Set before the spawn so that the later mark and destroy steps act on this item.
				GameSystemScript.houseEnterItem = other.gameObject;
				if(! itemScriptTemp.unique) {
					int maxUnit = 0;
					GameSystemScript.DOLLKIND DollKindTop = GameSystemScript.DOLLKIND.NOTHING;
					ArrayList swapDollKindArray = new ArrayList();
					// Each PLUS level fixes how many dolls of its kind appear: level 1 gives 6,
					// level 2 gives 3 and level 3 gives 1. ENEMY items take both the count and the
					// kind from their own ItemScript, and kinds not listed get no base dolls.
					switch(itemScriptTemp.itemKind) {
						case GameSystemScript.ITEMKIND.SHANGHAIPLUS1:
							DollKindTop = GameSystemScript.DOLLKIND.SHANGHAI;
							maxUnit = 6;
							break;
						case GameSystemScript.ITEMKIND.SHANGHAIPLUS2:
							DollKindTop = GameSystemScript.DOLLKIND.SHANGHAI;
							maxUnit = 3;
							break;
						case GameSystemScript.ITEMKIND.SHANGHAIPLUS3:
							DollKindTop = GameSystemScript.DOLLKIND.SHANGHAI;
							maxUnit = 1;
							break;
						case GameSystemScript.ITEMKIND.HOURAIPLUS1:
							DollKindTop = GameSystemScript.DOLLKIND.HOURAI;
							maxUnit = 6;
							break;
						case GameSystemScript.ITEMKIND.HOURAIPLUS2:
							DollKindTop = GameSystemScript.DOLLKIND.HOURAI;
							maxUnit = 3;
							break;
						case GameSystemScript.ITEMKIND.HOURAIPLUS3:
							DollKindTop = GameSystemScript.DOLLKIND.HOURAI;
							maxUnit = 1;
							break;
						case GameSystemScript.ITEMKIND.LONDONPLUS1:
							DollKindTop = GameSystemScript.DOLLKIND.LONDON;
							maxUnit = 6;
							break;
						case GameSystemScript.ITEMKIND.LONDONPLUS2:
							DollKindTop = GameSystemScript.DOLLKIND.LONDON;
							maxUnit = 3;
							break;
						case GameSystemScript.ITEMKIND.LONDONPLUS3:
							DollKindTop = GameSystemScript.DOLLKIND.LONDON;
							maxUnit = 1;
							break;
						case GameSystemScript.ITEMKIND.ENEMY:
							maxUnit = itemScriptTemp.maxUnit;
							DollKindTop = itemScriptTemp.DollKindTop;
							break;
					}
					for(int i = 0; i < maxUnit; i++){
						swapDollKindArray.Add(DollKindTop);
					}
					//アイテムの人形出現数に達していない場合にあまりユニットを生成
					int xNum = 0;
					int zNum = 0;
					// Non-ENEMY items add one extra doll of their own DollKindTop, so
					// SHANGHAIPLUS2 gives 3 Shanghai plus 1 more, making maxUnit 4.
					if(itemScriptTemp.itemKind != GameSystemScript.ITEMKIND.ENEMY) {
						swapDollKindArray.Add(itemScriptTemp.DollKindTop);
						maxUnit = swapDollKindArray.Count;
					}
					//幻想郷の屋敷ステージには作成しない
					if(GameDataScript.placeKind == GameSystemScript.PLACEKIND.STAGE) {
						maxUnit = 0;
					}
					for(int i = 0; i < maxUnit; i++) {
						// Once 100 or more dolls are in play, new dolls are only counted as stored
						// and born instead of being spawned.
						if(GameSystemScript.DollCount() >= 100) {
							GameSystemScript.DOLLKIND dollKindTemp = (GameSystemScript.DOLLKIND)swapDollKindArray[i];
							int dolNo = -1;
							switch(dollKindTemp){
								case GameSystemScript.DOLLKIND.SHANGHAI:
									dolNo = 0;
									break;
								case GameSystemScript.DOLLKIND.HOURAI:
									dolNo = 1;									
									break;
								case GameSystemScript.DOLLKIND.LONDON:
									dolNo = 2;
									break;
								default:
									print(dollKindTemp);
									break;
							}
							GameDataScript.dollStoreNum[dolNo]++;
							GameDataScript.dollBornNum[dolNo]++;
						}
						else {
							GameSystemScript.DOLLKIND dollKindTemp = (GameSystemScript.DOLLKIND)swapDollKindArray[i];
							GameObject prefab = gamePrefabScript.GetDollPrefab(dollKindTemp);
							// Dolls are laid out in rows of ten at 0.5 spacing. xNum runs from 0
							// to 9, then wraps to 0 while zNum goes up, so the eleventh doll sits
							// 0.5 along Z from the first.
							GameObject dollObject = Instantiate(prefab, transform.position + new Vector3(xNum * 0.5f, 0, zNum * 0.5f), Quaternion.identity) as GameObject;
							DollScript dS = dollObject.GetComponent<DollScript>();
							// Each spawned doll is added to the shared exist lists for object,
							// script and instance ID here, and for body below, all appended
							// together for that doll.
							GameSystemScript.dollExistArray.Add(dollObject);
							dS.Hp = dS.HpMax;
							dS.DollVoice();
							GameSystemScript.dollExistDollScriptArray.Add(dS);
							GameSystemScript.dollExistIDArray.Add(dollObject.GetInstanceID());
							GameObject dollBody = null;
							int dollIndex = -1;
							switch(dS.dollKind){
								case GameSystemScript.DOLLKIND.SHANGHAI:
									// Shanghai's body path depends on PowerUp: 0 is the plain
									// model, 1 the lance model and 2 the shield model.
									if(dS.PowerUp == 0) {
										dollBody = dollObject.transform.Find("Shanghai_Model/zCenter/zKosi").gameObject;
									}
									if(dS.PowerUp == 1) {
										dollBody = dollObject.transform.Find("ShanghaiLance_Model/zCenter/zKosi").gameObject;
									}
									if(dS.PowerUp == 2) {
										dollBody = dollObject.transform.Find("ShanghaiShield_Model/zCenter/zKosi").gameObject;
									}
									dollIndex = 0;
									break;
								case GameSystemScript.DOLLKIND.HOURAI:
									dollBody = dollObject.transform.Find("Hourai_Model/zCenter/zKosi").gameObject;
									dollIndex = 1;									
									break;
								case GameSystemScript.DOLLKIND.LONDON:
									dollBody = dollObject.transform.Find("London_Model/zCenter/zKosi").gameObject;
									dollIndex = 2;
									break;
							}
							GameDataScript.dollBornNum[dollIndex]++;								
							GameSystemScript.dollExistBodyArray.Add(dollBody);
							dS.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
							if(xNum == 9) {
								xNum = 0;
								zNum++;
							}
							else {
								xNum++;
							}
						}
					}
					//出現人形を記録
					string itemStr = Application.loadedLevelName + "_" + other.gameObject.name + "_" + itemScriptTemp.no;
					GameDataScript.dollPlusItem.Add(itemStr);
				}
				//倉庫に人形がいる場合、全て自由
				for(int i = 0; i < itemScriptTemp.UnitArray.Count; i++){
					DollScript dS = (DollScript)itemScriptTemp.UnitScriptArray[i];
					dS.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
				}
				itemScriptTemp.UnitArray.Clear();
				itemScriptTemp.UnitScriptArray.Clear();
				//敵は常にマーク付き
				if(itemScriptTemp.itemKind == GameSystemScript.ITEMKIND.ENEMY) {
					// Marked before the destroy below, while the object still exists.
					GameSystemScript.P_Mark(true, GameSystemScript.houseEnterItem, GameSystemScript.houseEnterItem.transform.position, GameSystemScript.houseEnterItem.transform.rotation);
				}
				Destroy(GameSystemScript.houseEnterItem);
				GameSystemScript.houseEnterItem = null;
			}
		}
	}

	/// <summary>
	/// After the delay, gets the collider's ItemScript, disables its NavMeshAgent and player
	/// control, drops the first queued item and loads the ItemHouseEnter scene additively.
	/// </summary>
	private IEnumerator Time1(float time, Collider other) {
		yield return new WaitForSeconds(time);
		itemScript = other.gameObject.GetComponent<ItemScript>();
		GameSystemScript.button1HoldFlg = false;
		itemScript.naviMeshAgent.enabled = false;
		GameSystemScript.isControllable = false;
		itemUniqueArray.RemoveAt(0);
		Application.LoadLevelAdditive("ItemHouseEnter");
	}
}
