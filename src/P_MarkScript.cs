/*
 * Power-up marks that the player or a doll picks up by touching them. Start hides the mark when
 * marks are turned off, or when it is an area mark with a registration number whose key is already
 * in GameDataScript.markList. Once Gather is set, Update pulls the mark toward the player. When
 * the player touches it, the first following Shanghai at power-up 0 or 1 is upgraded; otherwise
 * the mark is simply used up. ShanghaiPowerUp swaps the doll for a stronger prefab and keeps the
 * shared GameSystemScript doll lists in step.
 */
using UnityEngine;

public class P_MarkScript : MonoBehaviour {

	//集まってくるフラグ
	private bool gather;
	//プレイヤー
	private GameObject player;
	public int no = -1;			//場所紹介用データでの登録番号
	
	private string name;
	
	public bool Gather{
		set{
			gather = value;
		}
	}

	// Use this for initialization
	void Start () {
		//達成マークを使用するか
		if(GameSystemScript.P_MarkEnable()){
			
			//場所を登録
			if(no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA){
				// The key is the level name, the object name and the number, e.g. Stage1_P_Mark_3;
				// name stays null unless this branch runs, and ShanghaiPowerUp checks for that
				// before recording.
				name = Application.loadedLevelName + "_" + this.gameObject.name + "_" + no;
				//取得済なら消滅
				if(GameDataScript.markList.Contains(name)){
					this.gameObject.SetActive(false);
				}
			}
			//プレイヤーを取得しておく
			player = GameSystemScript.player;
			
		}else{
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		//プレイヤーに集まってくる
		if(gather){
			transform.LookAt(player.transform.position);
			// Turning to face the player first makes forward point at them, so the mark homes in
			// at 7 units per second.
			transform.Translate(Vector3.forward*Time.deltaTime*7);
		}
	}
	
	
	
	//プレイヤーの同盟に入ったらパワーアップ
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "Player"){
			
			//シャンハーイを持っていたらパワーアップ済みにしておく
			int cntdollP = GameSystemScript.dollPlayerDollScriptArray.Count;
			// The player lists are kept in parallel, so index i gives both the DollScript and its
			// GameObject.
			for(int i=0;i<cntdollP;i++){
				DollScript dollScript = (DollScript)GameSystemScript.dollPlayerDollScriptArray[i];
				if(dollScript.dollKind == GameSystemScript.DOLLKIND.SHANGHAI){
					GameObject doll = (GameObject)GameSystemScript.dollPlayerArray[i];
					if((dollScript.PowerUp == 0 || dollScript.PowerUp == 1) && dollScript.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.FOLLOW){
						ShanghaiPowerUp(doll);			//槍
						Instantiate(GameSystemScript.itemGetEffect,this.transform.position,Quaternion.identity);
						AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, this.transform.position,SystemScript.volumeSE );	//効果音
						ShinarioScript.TutorialAdd(18);	//チュートリアル
						Destroy(this.gameObject);
						// Returning here also ends the loop, whose lists ShanghaiPowerUp has just
						// shortened and extended.
						return;
					}
				}
			}
			
			//場所の紹介メッセージなら記録してから消す
			if(no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA){
				// Recording the key makes Start hide this mark on later loads of the area.
				GameDataScript.markList.Add(name);	//記録
			}
			
			Destroy(this.gameObject);
		}
		if(other.gameObject.tag == "Doll"){
			ShanghaiPowerUp(other.gameObject);
		}
	}
	
	//シャンハーイのパワーアップ
	void ShanghaiPowerUp(GameObject other){
		DollScript dollScriptS = other.GetComponent<DollScript>();
		if(dollScriptS.dollKind == GameSystemScript.DOLLKIND.SHANGHAI && dollScriptS.PowerUp < 2){
			
			// ##### パワーアップ #####
			GameObject targetPosition = dollScriptS.TargetPosition;
			if(dollScriptS.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.FOLLOW){		//プレイヤーについているドール
				
				AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, this.transform.position,SystemScript.volumeSE );	//効果音
				
				// Only dolls found in the existence list are upgraded; for any other doll, nothing
				// happens and the mark stays.
				int indexNo = GameSystemScript.dollExistArray.IndexOf(other);
				if(indexNo != -1){
							
					GameSystemScript.DollExistRemoveAt(indexNo);	//一覧から消す
					int indexNoP = GameSystemScript.dollPlayerArray.IndexOf(other);
					if(indexNoP >= 0){
						GameSystemScript.DollPlayerRemoveAt(indexNoP);
					}
					
					//データを引き継いでおく
					int powerUp = dollScriptS.PowerUp;
					int hp = dollScriptS.Hp;
					
					// Destroy takes effect at the end of the frame, so other.transform can still
					// be read for the spawn position below.
					Destroy(other);				//大本のドールを消す
					
					GameObject dollC = null;
					if(powerUp == 0){
						dollC = Instantiate(GameSystemScript.shanghaiLance,other.transform.position,other.transform.rotation) as GameObject;
					}
					if(powerUp == 1){
						dollC = Instantiate(GameSystemScript.shanghaiShield,other.transform.position,other.transform.rotation) as GameObject;
					}
					DollScript dollScriptC = dollC.GetComponent<DollScript>();
					
					//引き継ぎ
					dollScriptC.PowerUp = powerUp +1;
					GameSystemScript.dollExistArray.Add(dollC);
					GameSystemScript.dollExistDollScriptArray.Add(dollScriptC);
					GameSystemScript.dollExistIDArray.Add(dollC.GetInstanceID());
						
					GameObject body = null;
					// Example: a plain Shanghai at 0 becomes a lance at 1 with the same Hp; a
					// lance at 1 becomes a shield at 2 with Hp plus shanghaishieldHpPlus.
					if(dollScriptC.PowerUp == 1){	//hp引継ぎ
						dollScriptC.Hp = hp;
						body = dollC.transform.Find("ShanghaiLance_Model/zCenter/zKosi").gameObject;
					}
					if(dollScriptC.PowerUp == 2){	//hp引継ぎ
						dollScriptC.Hp = hp + GameSystemScript.shanghaishieldHpPlus;
						body = dollC.transform.Find("ShanghaiShield_Model/zCenter/zKosi").gameObject;
					}
					GameSystemScript.dollExistBodyArray.Add(body);
						
					// A doll that was in the player's party rejoins with the same follow target
					// and is appended at the end of the party lists.
					if(indexNoP >= 0){			//プレイヤーの同盟だったらこれも
						dollScriptC.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FOLLOW;
						dollScriptC.TargetPosition = targetPosition;
						
						GameSystemScript.dollPlayerArray.Add(dollC);	//プレイヤーの同盟を構成するためのデータもそのまま
						GameSystemScript.dollPlayerDollScriptArray.Add(dollScriptC);
						GameSystemScript.dollPlayerIDArray.Add(dollC.GetInstanceID());
					}
					
					if(name != null){ GameDataScript.markList.Add(name); }	//場所の物なら使った事を記録
					Destroy(this.gameObject);
				}
			}	//パワーアップここまで
		}	//シャンハーイのパワーアップここまで
	}

}
