/*
 * Holds the game's shared state as static fields, with static helpers that work on it across scene
 * loads. The state covers input edge flags, cameras, clips, textures and prefabs, message and
 * scenario queues, and two groups of index-aligned ArrayLists: one for dolls present in the
 * current place and one for dolls in the player's party. Scene changes copy the surviving dolls
 * into GameDataScript.dollStageScriptArray as DollData, clear the lists and load a level, and
 * later code rebuilds the lists by instantiating prefabs. EnemyDamage, DollDamage and PlayerDamage
 * apply hits behind a 0.2 cooldown, and P_Mark scatters pickups. Save and load copy GameDataScript
 * and SystemScript fields into GameDataScript2 and SystemScript2 and write them to disk with
 * BinaryFormatter.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;

/// <summary>
/// Every member except the private gamePrefab field is static, so the state outlives
/// Application.LoadLevel; it changes only when code assigns it, mainly DataInitialize,
/// DataInitialize2 and DayStartInitialize.
/// </summary>
public class GameSystemScript : MonoBehaviour {
	/// <summary>
	/// Previous-frame button states. Comparing one with the current Input.GetButton value turns a
	/// held button into a single press, as ItemDisp2 does with Fire1 and Fire4.
	/// </summary>
	public static bool oldButton1 = false;
	public static bool oldButton2 = false;
	public static bool oldButton4 = false;
	public static bool oldButton8 = false;

	public static RECORD record;						//現在の再生曲
	public static ITEMKIND stageFroorItem;				//フロアアイテム
	public static bool tairetuAttack = false;			//アリスキック攻撃
	/// <summary>
	/// Move sets this back to true after it teleports the player and the party.
	/// </summary>
	public static bool cameraEnebled = true;					//カメラの追尾を切る
	public static bool screenGUIEnable = true;			//アイテムGUI表示
	public static bool throwOkFlg = true;				
	public static int selectFileNo = 0;
	public static GamePrefabScript gamePrefabScript = null;
	
	public static bool button1HoldFlg = false;

	public static float volumeBGMDefault = 1.0f;
	public static float volumeSEDefault = 1.0f;

	/// <summary>
	/// Starting HP written into GameDataScript.playerHp by RoomToArea, AreaToRoomDoll,
	/// DayStartInitialize and DataInitialize2, so each of those refills the player.
	/// </summary>
	public static int playerHpMax = 10;
	/// <summary>
	/// Starting caps that DataInitialize copies into GameDataScript.oedoNumMax and golyatNumMax;
	/// the live counts oedoNum and golyatNum start at zero.
	/// </summary>
	public static int oedoNumStart = 2;
	public static int golyatNumStart = 2;
	public static Camera mainCamera = null;					//通常カメラ
	public static Camera ShinarioCamera = null;				//シナリオ時のメインカメラ
	public static Camera subCamera = null;					//シナリオ時のサブカメラ
	public static Camera itemCamera  = null;				//アイテム表示用カメラ

	/// <summary>
	/// Indexed by one decimal digit, 0 to 9. NumToTexture2D and NumToTexture2D2 choose the texture
	/// with int.Parse on each character of the number's string, so both arrays need all ten entries
	/// filled.
	/// </summary>
	public static Texture2D[] number = new Texture2D[10];			//数字画像(表示時間用)
	public static Texture2D[] number2 = new Texture2D[10];			//数字画像（カウント数）
	public static bool toHouseDollZeroFlg = false;			//人形0になった時家入りする	
	public static GameObject player;						//プレイヤー
	public static PlayerScript playerScript;				//プレイヤースクリプト
	public static GameObject yubi;							//指先　人形のIK操作で参照される
	
	/// <summary>
	/// メッセージ表示系
	/// </summary>
	public static MESSAGE message = new MESSAGE();			//メッセージ構造体
	/// <summary>
	/// FIFO of boxed MESSAGE values. SetChacterMessage appends to the end and GetChacterMessage
	/// reads index 0, so lines play in the order they were sent.
	/// </summary>
	public static ArrayList messageList = new ArrayList();	//メッセージ構造体格納配列
	public static bool messageFlg = false;					//メッセージ表示だけを管理するフラグ null時間調整との兼ね合い処理時間をとる為の処理
	
	/// <summary>
	/// シナリオ制御
	/// </summary>
	public static ACTION action = new ACTION();				//シナリオ制御用構造体
	public static ArrayList actionList = new ArrayList();	//シナリオ制御用構造体格納配列		房間で読み込むシナリオを制御
	public static Hashtable actionAllList = new Hashtable(); //シナリオ制御用構造体格納配列	全ての部屋のシナリオを制御
	public static ArrayList actionRunList = new ArrayList();	//シナリオ制御用構造体格納配列連続して行うシナリオの制御
	public static int actionRunNo = 0;						//連続して行うシナリオの制御の管理番号

	public static GameObject houseEnterItem = null;					//家に隠したアイテムを押した時該当するアイテムを保持
	public static float oldVertical = 0.0f;
	public static float oldHorizontal = 0.0f; 
	/// <summary>
	/// Move sets it on the first trigger and ignores later ones while it stays set. It is cleared
	/// when Move runs with OneWayFlg and by DataInitialize2.
	/// </summary>
	public static bool enterFlg = false;						//:(エリア or 屋内)入退出時の二重処理を防ぐフラグ

	/// <summary>
	/// Four exist lists. The spawners here (OedoAdd, GolyatAdd, AreaStageMove, AreaToRoomDoll)
	/// append to them together, so index i names one doll: its object, its DollScript, its instance
	/// ID and its zKosi body bone. DollDamage and DollExistRemoveAt delete the same index from all
	/// four.
	/// </summary>
	public static ArrayList dollExistArray = new ArrayList();				//エリアに存在する人形の格納配列
	public static ArrayList dollExistDollScriptArray = new ArrayList();		//エリアに存在する人形のスクリプト格納配列
	public static ArrayList dollExistIDArray = new ArrayList();				//エリアに存在する人形のIDを格納する配列
	public static ArrayList dollExistBodyArray = new ArrayList();			//エリアに存在する人形のスクリプト格納配列
	/// <summary>
	/// Party lists with the same three-way alignment. A party doll also sits in the exist lists but
	/// usually at a different index, so code that moves between the groups looks a doll up again by
	/// instance ID.
	/// </summary>
	public static ArrayList dollPlayerArray  = new ArrayList();						//プレイヤーが持つ人形格納配列
	public static ArrayList dollPlayerDollScriptArray  = new ArrayList();			//プレイヤーが持つ人形スクリプト格納配列
	public static ArrayList dollPlayerIDArray = new ArrayList();					//ねんのため
	
	public static bool isControllable = true;				//全てのプレイヤー操作を制御
	public static bool isAliceControllable = true;			//アリスの操作を制御
	public static bool isAliceControllableBk = true;		//アリスの操作を制御	一時保管用
	public static bool isAliceControllableKick = false;		//アリスの操作を制御	アリスが蹴りの時のみ利用
	/// <summary>
	/// Value that timespeed is reset to by DayStartInitialize and DataInitialize2.
	/// </summary>
	public static float timespeedBase = 60.0f;				

	/// <summary>
	/// Portrait slots for the two sides of a conversation. GetChacterMessage sets both slots of one
	/// side to null when it meets a TEXDEL message for that side.
	/// </summary>
	public static Texture2D characterLeft1 = null;			//テクスチャー (左)
	public static Texture2D characterLeft2 = null;			//テクスチャー (左)
	public static Texture2D characterRight1 = null;			//テクスチャー (右)
	public static Texture2D characterRight2 = null;			//テクスチャー (右)
	
	public static bool systemFileRead = false;				//systemデータを読み込み完了
	
	public static STAGE stage = STAGE.NOTHING;				//現在のステージ名　エリアではない
	
	private static bool autoSave= false;					//自動セーブフラグ
	public static bool sanMove = false;						//上海の移動スピ0
	public static bool sanStop = false;						//上海の移動スピ
	public static int shanghaiOutFlg = 0;					//シナリオ管理上のぞのフラグ
	
	/// <summary>
	/// shinarioArray is emptied by DataInitialize2 together with the message and action queues.
	/// </summary>
	public static SHINARIO shinario = new SHINARIO();					//シナリオ制御用構造体
	public static ArrayList shinarioArray = new ArrayList();			//シナリオ制御用構造体格納配列
	public static bool debugMode = true;								//Debugモード  HPのみ制御

	public static bool titleStartFlg = false;

	//キャラクタースピーチ音声取得用配列
	public static AudioClip[] voiceShanghai = new AudioClip[3];
	public static AudioClip[] voiceHourai = new AudioClip[3];
	public static AudioClip[] voiceLondon = new AudioClip[3];
	public static AudioClip[] voiceOedo = new AudioClip[3];
	/// <summary>
	/// Two entries rather than three, matching the upper bound of 2 that DollVoice passes to
	/// Random.Range for GOLYAT.
	/// </summary>
	public static AudioClip[] voiceGolyat = new AudioClip[2];
	
	//攻撃アーカイブ
	public enum ATTACKTYPE{BULLET = 0,LASER = 1,LANCE = 2,POKAPOKA = 3,THROW = 4,OEDO = 5,GOLYAT = 6,KICK = 7,ENEMY = 8,KOISHI = 9}
	/// <summary>
	/// Returns display names for SHANGHAI, HOURAI and LONDON only. Every other kind, including
	/// OEDO, GOLYAT and NOTHING, yields an empty string.
	/// </summary>
	public static string GetDollName(GameSystemScript.DOLLKIND dollKind)
	{
		string dollName = string.Empty;
		switch(dollKind)
		{
		case DOLLKIND.SHANGHAI:				dollName = "上海";			break;
		case DOLLKIND.HOURAI:				dollName = "蓬莱";			break;
		case DOLLKIND.LONDON:				dollName = "倫敦";			break;
		default:															break;
		}
		return dollName;
	}
	public enum ALICECOMMANDSTATE {NOTHING = 0,ON = 1,THROW = 2,ATTACK = 3};
	
	public enum ALICEATTACKSTATE { NOTHING = 0,ATTACKON = 1 ,ITHAS0 = 2,ITHAS = 3,THROW = 4};
	
	public enum FLOORKIND {NOTHING = 0,START = 1,MIDDLE = 2,FINAL = 3};
	
	public enum BARRICADETYPE {NOTHING = 0,GREEN = 1,BLUE = 2,YELLOW = 3,RED = 4};
	
	public enum PLACEKIND {NOTHING = 0,ROOM = 1,AREA = 2,STAGE = 3};
	
	/// <summary>
	/// Stored in DollScript.ActionStatus. This class sets FOLLOW when dolls join the party,
	/// INITIALIZE when they are placed in the room, and FREE when a fire or ice reaction interrupts
	/// a doll. D110 sits at 110, apart from the run 0 to 14.
	/// </summary>
	public enum DOLLACTIONSTATUS {INITIALIZE = 0,INITIALIZE2 = 1,FREE = 2,FOLLOW = 3,ITHAS0 = 4,ITHAS = 5,THROW = 6,ATTACK = 7,ATTACK_BARRICADE = 8,CONVEYANCE = 9,DISAPPEAR = 10,DISAPPEAR2 = 11,ENEMYTAKE = 12,TEST = 13,QUAKE = 14,D110 = 110};
	
	/// <summary>
	/// The next three enums give the fire, poison and ice stages. EnemyDamage moves a doll from
	/// NORMAL to FIRE0 or ICE0, and TargetSelect skips any doll whose fire, poison or ice stage is
	/// not NORMAL.
	/// </summary>
	public enum DOLLACTIONSTATUS2 {NORMAL = 0,FIRE0 = 1,FIRE = 2,FIRE2 = 3};
	
	public enum DOLLACTIONSTATUS3 {NORMAL = 0,POISON0 = 1,POISON = 2,POISON2 = 3};
	
	public enum DOLLACTIONSTATUS4 {NORMAL = 0,ICE0 = 1,ICE = 2,ICE2 = 3};
	
	public enum BOSS {NITORI = 4,KISUME = 6};

	/// <summary>
	/// dollLostNum and the first three dollStoreNum slots use DOLLKIND minus one: 0 SHANGHAI, 1
	/// HOURAI, 2 LONDON. dollStoreNum slots 3 and 4 hold the SHANGHAI PowerUp 1 and PowerUp 2
	/// variants; see RoomDoll, DollExitCount and dollStoreNumAll.
	/// </summary>
	public enum DOLLKIND {NOTHING = 0,SHANGHAI = 1,HOURAI = 2,LONDON = 3,OEDO = 4,GOLYAT = 5};
	
	public enum ENEMYKIND {KEDAMA_SMALL = 0,KEDAMA_MIDDLE = 1,BAKEBAKE = 2,ZAKOFAIRY = 3,KEDAMA_LARGE = 4,MUSHROOM_SMALL = 5,MUSHROOM_LARGE = 6};
	
	/// <summary>
	/// itemGetList holds these values and is saved by SaveData through BinaryFormatter, which
	/// stores enums by their numeric value. Renumbering entries would change what existing save
	/// files contain.
	/// </summary>
	public enum ITEMKIND {
		NOTHING = 0,
		SAISENBAKO = 1,
		SEIGYOBOU = 2,
		OKE = 3,
		SUIKABAR = 4,
		YUKIDARUMA = 5,
		SHANGHAIPLUS1 = 6,
		SHANGHAIPLUS2 = 7,
		SHANGHAIPLUS3 = 8,
		HOURAIPLUS1 = 9,
		HOURAIPLUS2 = 10,
		HOURAIPLUS3 = 11,
		LONDONPLUS1 = 12,
		LONDONPLUS2 = 13,
		LONDONPLUS3 = 14,
		KAMAKURA = 15,
		OHARAIBOU = 16,
		OMIKUJI = 17,
		HYOUSHIKI = 18,
		TOUROU = 19,
		RUKOTO = 20,
		WARANINGYOU = 21,
		HYOUKAI_SUWAKO = 22,
		TANUKI = 23,
		KAKIGORI = 24,
		TORI = 25,
		SUTENDOGURASU = 26,
		HOSHIGUMAHAI = 27,
		HONDANA = 28,
		ONBASHIRA = 29,
		TETUNOWA = 30,
		OHARAIBOUSANAE = 31,
		HANREI = 32,
		SHIMENAWA = 33,
		HOUTOU = 34,
		TENSAN = 35,
		ROUKANKEN = 36,
		HAKUROUKEN = 37,
		VAIORIN = 38,
		DENPATOU = 39,
		MAHOUNOHON = 40,
		ITODENWA = 41,
		JIZOU = 42,
		KEYBOARD = 43,
		MIRACLEFRUIT = 44,
		PINKNODENWA = 45,
		SENMENKI = 46,
		TRUMPET = 47,
		YATAI = 48,
		SAKUYASTAR = 49,
		ENEMY = 50
	};
	
	/// <summary>
	/// Builds a new Hashtable for one item with NAME, Description, Motoneta and Comment as strings,
	/// Scale and ScaleMax as boxed floats, and Direct as a boxed int. A kind with no case, such as
	/// NOTHING, the PLUS kinds or ENEMY, returns an empty table. Unboxing a missing key such as
	/// (float)itemData["Scale"] then throws, so ItemDisp and ItemDisp2 need a kind listed here.
	/// </summary>
	public static Hashtable ItemData(ITEMKIND itemKind)
	{
		Hashtable itemData = new Hashtable();
		switch(itemKind)	
		{
		// Each case fills the same seven keys. The text keys are display strings and may be empty.
		case ITEMKIND.HYOUSHIKI:										//進入禁止標識
			itemData["NAME"] = "進入禁止標識";    
			itemData["Description"] = "侵入を禁ずることを示す看板。香霖堂で招かれざる客を追い払うために設置された。幻想郷では意味を理解されないので効果は無かった。";
			itemData["Motoneta"] = "香霖堂の前に置いてある（東方求聞史紀より）"; 
			itemData["Comment"] = "ま、こんなの置いてあっても連中は勝手に入っていくけれどね。";	
			// Scale is the camera's starting distance from the item's RotatePoint in ItemDisp and
			// the zoom base in ItemDisp2. ScaleMax sets how close the camera may come, as ScaleMax
			// / 1.8; -1 means none is set, and ItemDisp2 then uses Scale.
			itemData["Scale"] = 3.2f;
			itemData["ScaleMax"] = 3.5f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.TOUROU:											//石灯籠
			itemData["NAME"] = "石灯籠";    
			itemData["Description"] = "屋外照明。中にロウソクなどが入る。とても重い。";
			itemData["Motoneta"] = "博麗神社の鳥居の横にある"; 
			itemData["Comment"] = "あの魔導書、なんでこんな運びにくい物になったのかしら･･････。";	
			itemData["Scale"] = 2f;
			itemData["ScaleMax"] = 2.2f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.TANUKI:											//狸の置物
			itemData["NAME"] = "狸の置物";    
			itemData["Description"] = "香霖堂の軒先にある信楽焼。商売繁盛の縁起物。そう、飽くまでも縁起物なのだ。";
			itemData["Motoneta"] = "香霖堂の前に置いてある（東方求聞史紀より）"; 
			itemData["Comment"] = "商売繁盛･･････ね。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.TORI:												//鳥居
			itemData["NAME"] = "鳥居";    
			itemData["Description"] = "神域と俗界を区別するための物。入り口。持ち運びにくい上に、罰当たりな気がする。";
			itemData["Motoneta"] = "博麗神社の階段を上ったところにある"; 
			itemData["Comment"] = "こんなの持ち運んで、罰が当たったりしないかしら？　ま、今更よね。";	
			itemData["Scale"] = 4f;
			itemData["ScaleMax"] = 6f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.DENPATOU:									//電波塔
			itemData["NAME"] = "電波塔";    
			itemData["Description"] = "幻想郷に現れた謎の建築物。電波というのを飛ばせるらしいがその瞬間を見た者はいない。";
			itemData["Motoneta"] = "幻想入りして魔法の森に出現した\n（東方三月精より）"; 
			itemData["Comment"] = "電波というのが使えれば、私の人形も無線式に出来るとか聞いたのだけれど、原理がわからないからなぁ･･････。";	
			// With Scale 45 the camera starts 45 units from the model and may back out to 45 × 1.8
			// = 81. ScaleMax -1 stops zoom-in at 45 / 1.8 = 25.
			itemData["Scale"] = 45f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.ITODENWA:
			itemData["NAME"] = "糸電話";    
			itemData["Description"] = "離れた相手と会話できる道具。残念ながら長距離通話には向かない。";
			itemData["Motoneta"] = "三妖精が遊んでいた物、竹製\n（東方三月精より）"; 
			itemData["Comment"] = "私の人形も糸を使ってるから、声を送ったり出来るかしら？";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = 3.7f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.JIZOU:
			itemData["NAME"] = "地蔵";    
			itemData["Description"] = "幻想郷でもよく見かける有り難い菩薩様。幻想郷には拾ったと言って持ち歩く罰当たりがいるらしい。";
			itemData["Motoneta"] = "霧雨魔理沙曰く、道ばたに落ちていたもの\n（東方三月精より）"; 
			itemData["Comment"] = "ちょっと持ち歩くのに抵抗がある形よね。でも、魔導書の一部だから、仕方ないか。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.PINKNODENWA:										//ピンクの電話
			itemData["NAME"] = "ピンクの電話";    
			itemData["Description"] = "外の世界の道具。糸電話と同じ効果だが、性能は桁違いらしい。";
			itemData["Motoneta"] = "香霖堂の前に置いてある\n（東方求聞史紀より）"; 
			itemData["Comment"] = "あの道具屋の商品にありがちだけど、動いているところを見たことが無いのよね。";	
			itemData["Scale"] = 2f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.YATAI:												//屋台
			itemData["NAME"] = "屋台";    
			itemData["Description"] = "どこかの夜雀が引っ張っているのと同型の屋台。残念ながら八目鰻は搭載していない模様。";
			itemData["Motoneta"] = "ミスティア・ローレライが出している焼き八目鰻屋の屋台"; 
			itemData["Comment"] = "どうせなら中身入りだったら良かったのに。･･････魔導書由来でも食べられるのかしら？";	
			itemData["Scale"] = 3.5f;
			itemData["ScaleMax"] = 4.8f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.KAMAKURA:											//かまくら
			itemData["NAME"] = "かまくら";    
			itemData["Description"] = "雪で作った小さなおうち。地域によっては中に祭壇を設けたりする行事がある。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "けっこう可愛いわね。私も人形用にこういうのを作ろうかしら？";	
			itemData["Scale"] = 5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.YUKIDARUMA:										//ゆきだるま
			itemData["NAME"] = "ゆきだるま";    
			itemData["Description"] = "雪で作られた可愛らしいだるま。国によっては空を飛んだりするらしい。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "こういう人形を作るのもありかしら？　季節物って感じで。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SAKUYASTAR:										//まじかる☆さくやちゃんスター
			itemData["NAME"] = "まじかる☆さくやちゃんスター";    
			itemData["Description"] = "出所不明の謎の球体。持っていると主役になれる･･････らしい。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "どこかのメイドが血眼になって捜してたのは、これかしら？";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			// Direct 1 makes ItemDisp spawn the viewing clone rotated 90° about X.
			itemData["Direct"] = 1;		//0:縦　1:横
			break;
		case ITEMKIND.HYOUKAI_SUWAKO:									//氷の妖怪（おまけ）
			itemData["NAME"] = "氷塊";    
			itemData["Description"] = "妖精の悪戯らしい。中に何か入っているようだ";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "･･････。見なかったことにしておいた方が良いかしら。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.KAKIGORI:											//かき氷
			itemData["NAME"] = "かき氷";    
			itemData["Description"] = "水味。氷の妖精が出店で売ったがまるで売れなかった。売れ残り。";
			itemData["Motoneta"] = "大晦日に博麗神社で行われたお祭りでチルノが売っていた水味カキ氷（東方三月精より）"; 
			itemData["Comment"] = "以前、氷の妖精が出店で売っていたけれど、誰も買わなかったわね。";	
			itemData["Scale"] = 1.5f;
			// A ScaleMax below Scale lets the camera come closer than usual: zoom-in stops near 1
			// / 1.8 ≈ 0.56 rather than 1.5 / 1.8 ≈ 0.83.
			itemData["ScaleMax"] = 1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SUIKABAR:
			itemData["NAME"] = "チルノ(スイカバー)";    
			itemData["Description"] = "食べれるのかは不明。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "ところでスイカバーって美味しいのかしら？";	
			itemData["Scale"] = 2f;
			itemData["ScaleMax"] = 2.5f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.OHARAIBOU:											//霊夢のお祓い棒
			itemData["NAME"] = "霊夢のお祓い棒";    
			itemData["Description"] = "その名の通り、お祓いに使う祭祀用具。";
			itemData["Motoneta"] = "博麗霊夢が持っている"; 
			itemData["Comment"] = "魔導書のページが原材料だけど、お祓いに使えるのかしら？";	
			itemData["Scale"] = 1.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.OMIKUJI:											//おみくじ
			itemData["NAME"] = "おみくじ";    
			itemData["Description"] = "吉凶を占うための道具。なまじ元が魔導書なだけに効果がありそうで引くのが怖い。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "";	
			itemData["Scale"] = 0.8f;
			itemData["ScaleMax"] = 1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SAISENBAKO:										//賽銭箱（おまけ）
			itemData["NAME"] = "賽銭箱";    
			itemData["Description"] = "幻想郷において中身入りの賽銭箱はレア物である。残念ながら中身は入っていない。この状態に変身するあたり、魔導書は良くわかっているようだ。";
			itemData["Motoneta"] = "博麗神社にある"; 
			itemData["Comment"] = "";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.RUKOTO: 											//る〜こと
			itemData["NAME"] = "る～こと";    
			itemData["Description"] = "博霊神社で見つけたメイド型アンドロイド。霊夢が誰かから貰ったものとそっくり。";
			itemData["Motoneta"] = "靈夢が岡崎夢美から貰ったメイドアンドロイド（東方夢時空より）"; 
			itemData["Comment"] = "分解しようとしたら、命乞いを始めたわ。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.WARANINGYOU:									//釘刺し藁人形
			itemData["NAME"] = "釘刺し藁人形";    
			itemData["Description"] = "猛烈な怨念の込められた釘で穿たれた人形。見ただけで呪われそうだ。アリスにとってはちょっと身に覚えのある品物。";
			itemData["Motoneta"] = "神社の裏の木に打ち付けられてる、打ち付けたのはアリス（東方文花帖より）"; 
			itemData["Comment"] = "･･････っ！　早く処分しないと！";	
			itemData["Scale"] = 2.3f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.OKE:
			itemData["NAME"] = "オケ";    
			itemData["Description"] = "釣瓶落としの妖怪の桶。物騒な使い方をされるという。";
			itemData["Motoneta"] = "キスメが入っている桶"; 
			itemData["Comment"] = "たしかこれって首を･･････。早く処分しちゃいましょう。";	
			itemData["Scale"] = 3f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SENMENKI:										//洗面器
			itemData["NAME"] = "洗面器";    
			itemData["Description"] = "中に水やお湯を入れて入浴などに使う器。オチにも使える。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "前に魔理沙がこれが空から降ってくる話をしていたけれど、変なキノコでも食べたのかと思ったわ。";	
			itemData["Scale"] = 3f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SUTENDOGURASU:									//ステンドグラス
			itemData["NAME"] = "ステンドグラス";    
			itemData["Description"] = "どこかの屋敷で使われているのと同じステンドグラス。";
			itemData["Motoneta"] = "地霊殿の床に嵌められている"; 
			itemData["Comment"] = "これ、床にはまってて熱いんだけど･･････。どうにかならなかったのかしら。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 1;		//0:縦　1:横
			break;
		case ITEMKIND.HOSHIGUMAHAI:									//星熊盃
			itemData["NAME"] = "星熊盃";    
			itemData["Description"] = "とある鬼の持つ杯。中に入れた酒を美味しくするという。";
			itemData["Motoneta"] = "星熊勇儀が持っている、注がれたお酒のランクを上げる鬼の名品"; 
			itemData["Comment"] = "本物と同じ効果があるなら欲しがる人が沢山いそうね。";	
			itemData["Scale"] = 1.3f;
			itemData["ScaleMax"] = 1.5f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.HONDANA:													//本棚
			itemData["NAME"] = "本棚";    
			itemData["Description"] = "書物を収納できる夢のような家具。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "魔導書が原料の本棚なんて、レアだけど怖くて使えないわね。";	
			itemData["Scale"] = 4f;
			itemData["ScaleMax"] = 4.2f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SEIGYOBOU:										//制御棒（おまけ）
			itemData["NAME"] = "制御棒";    
			itemData["Description"] = "核融合を制御出来るなんか凄い棒。";
			itemData["Motoneta"] = "霊烏路空が右手に嵌めている"; 
			itemData["Comment"] = "これはまた物騒なものに。炉心にならなかっただけマシかしら？";	
			itemData["Scale"] = 1.5f;
			itemData["ScaleMax"] = 2f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.MAHOUNOHON:
			itemData["NAME"] = "魔法の本";    
			itemData["Description"] = "魔法の本らしい";			
			itemData["Motoneta"] = "";
			itemData["Comment"] = "";	
			itemData["Scale"] = 0.9f;
			itemData["ScaleMax"] = 1.25f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.ONBASHIRA:											//オンバシラ
			itemData["NAME"] = "オンバシラ";    
			itemData["Description"] = "盛大な神事と共に立てられるらしい御柱。色々と使える。";
			itemData["Motoneta"] = "守矢神社にある"; 
			itemData["Comment"] = "山から滑り落ちて来なくて何よりだったわ。";	
			itemData["Scale"] = 6f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.TETUNOWA:												//鉄の輪
			itemData["NAME"] = "鉄の輪";    
			itemData["Description"] = "洩矢諏訪子の武器。本物は別の形らしい。ちなみに錆びる。";
			itemData["Motoneta"] = "洩矢諏訪子が投げてくる"; 
			itemData["Comment"] = "錆びると言っても酸化するのとはちょっと違うみたいだけどね。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.SHIMENAWA:											//注連縄
			itemData["NAME"] = "注連縄";    
			itemData["Description"] = "これで囲われた場所は神域になるという祭具。厄払いも可能。";
			itemData["Motoneta"] = "八坂加奈子が背負っている"; 
			itemData["Comment"] = "結界に攻撃と、結構便利な道具よね。ちょっと欲しいかも。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = 3.25f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.MIRACLEFRUIT:
			itemData["NAME"] = "ミラクルフルーツ";    
			itemData["Description"] = "このフルーツの次に口にしたものが何でも甘くなると言う不思議な果物。どこかの巫女のスペルカードとは別物。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "誰かさんから話で聞いたことがあったから、一度食べてみたかったのよね。元が魔導書じゃなければなあ。";	
			itemData["Scale"] = 1.3f;
			itemData["ScaleMax"] = 1.7f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.HOUTOU:												//宝塔
			itemData["NAME"] = "宝塔";    
			itemData["Description"] = "宝塔とは仏塔全般を指す言葉。寅丸星が持っているものと同型のもの。";
			itemData["Motoneta"] = "寅丸星が持っている、たまに失くす"; 
			itemData["Comment"] = "これ、たまに落ちてるんだけど。本物じゃないわよね。";	
			itemData["Scale"] = 6f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.OHARAIBOUSANAE:										//早苗のお祓い棒
			itemData["NAME"] = "早苗のお祓い棒";    
			itemData["Description"] = "早苗さんが持っているお祓い棒";
			itemData["Motoneta"] = "東風谷早苗が持っている"; 
			itemData["Comment"] = "";	
			itemData["Scale"] = 2f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.TENSAN:												//てんさん
			itemData["NAME"] = "てんさん";    
			itemData["Description"] = "なんというか･･･脚の生えた桃。すごい速さで走る。";
			itemData["Motoneta"] = "サークルflap+frog様のアルバム「honey」の2トラック目「Un Fiore Rosa (TakeB2)」PVより（http://www.nicovideo.jp/watch/sm15261930）"; 
			itemData["Comment"] = "穏やかな時の流れを感じるわ。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = 2.9f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.ROUKANKEN:											//楼観剣
			itemData["NAME"] = "楼観剣";    
			itemData["Description"] = "ご存知、「斬れぬものなどあんまりない」の剣。実際良く切れる。";
			itemData["Motoneta"] = "魂魄妖夢の持っている二刀のうちの長い方、一振りで幽霊十匹分の殺傷力を持つと言われている"; 
			itemData["Comment"] = "半霊半人が良く振り回してる剣ね。危なっかしいから、ナントカに刃物という言葉の重みを私達に教えてくれるわ。";	
			itemData["Scale"] = 4f;
			itemData["ScaleMax"] = 5f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.HAKUROUKEN:											//白楼剣
			itemData["NAME"] = "白楼剣";    
			itemData["Description"] = "妖夢が持つ「迷いを断ち切ることができる」という剣。あんまり使われていない。";
			itemData["Motoneta"] = "魂魄妖夢の持っている二刀のうちの短い方、切られた物の迷いを絶つ事が出来ると言われている"; 
			itemData["Comment"] = "あの子、凄い剣を持っているのに、庭仕事に使ってるのよね。勿体ない･･････。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = 2.9f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.KEYBOARD:												//キーボード
			itemData["NAME"] = "キーボード";    
			itemData["Description"] = "騒霊三姉妹の一人、リリカ・プリズムリバーが持っているキーボードの幽霊。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "三姉妹で一番小さい子が使っている楽器の幽霊ね。これと一緒によく動くから、目立つのよね。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = 3.9f;
			itemData["Direct"] = 1;		//0:縦　1:横
			break;
		case ITEMKIND.TRUMPET:												//トランペット
			itemData["NAME"] = "トランペット";    
			itemData["Description"] = "騒霊三姉妹の一人、メルラン・プリズムリバーが持っているトランペットの幽霊。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "あの三姉妹の次女のものと同じものみたいね。物騒ないわくがあるらしいけれど、真偽の方は怪しいものだわ。";	
			itemData["Scale"] = 2f;
			itemData["ScaleMax"] = 2.45f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.VAIORIN:												//ヴァイオリン
			itemData["NAME"] = "ヴァイオリン";    
			itemData["Description"] = "騒霊三姉妹の一人、ルナサ・プリズムリバーが持っているヴァイオリンの幽霊。";
			itemData["Motoneta"] = ""; 
			itemData["Comment"] = "ヴァイオリン以外の音色が出せるのが特徴ね。･･････本当にヴァイオリンの幽霊？";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		case ITEMKIND.HANREI:												//半霊
			itemData["NAME"] = "半霊";    
			itemData["Description"] = "半人半霊、魂魄妖夢の半霊に部分。もちろん本体ではなく、魔導書が変化したもの。";
			itemData["Motoneta"] = "魂魄妖夢の半分"; 
			itemData["Comment"] = "これを本物の半霊と交換できるのかしら？　･･････一度試してみたいかも。";	
			itemData["Scale"] = 2.5f;
			itemData["ScaleMax"] = -1f;
			itemData["Direct"] = 0;		//0:縦　1:横
			break;
		}
		return itemData;
	}
	
	/// <summary>
	/// BGM maps every value except NONE to a Resources path. AINOUTA is the only track played
	/// without looping.
	/// </summary>
	public enum RECORD{NONE = 0,ROMANTICCHILDREN = 1,FUSHIGIALICE = 2,NINGYOSAIBAN = 3,GRIMOIRE = 4,
		NINGYOSHI = 5,MIND = 6,AINOUTA = 7};
	public enum STAGE{
		NOTHING = 0,
		KIRINOMIZUUMI = 1,
		HAKUREIJINJYA = 2,
		CHIREIDEN = 3,
		MORIYA = 4,
		HAKUGYKUROU = 5
	};
	
	//ステージ名の取得
	public static string GetStageNm(STAGE stage)
	{
		// Unknown stages, including NOTHING, produce an empty string.
		string stageName = string.Empty;
		switch(stage)
		{
		case STAGE.KIRINOMIZUUMI:			stageName = "霧の湖";		break;
		case STAGE.HAKUREIJINJYA:			stageName = "博麗神社";		break;
		case STAGE.CHIREIDEN:				stageName = "地霊殿";		break;
		case STAGE.MORIYA:					stageName = "守矢神社";		break;
		case STAGE.HAKUGYKUROU:				stageName = "白玉楼";		break;
		default:														break;
		}
		return stageName;
	}
	
	public enum CHATEXDIRECTION{LEFT = 0,RIGHT = 1};
	
	public enum ACTIONSTATUS{MESSAGE = 0};
	
	/// <summary>
	/// A TEXDEL entry carries nothing to display. GetChacterMessage treats it as a command that
	/// clears one side's portraits, removes it and moves on to the next entry.
	/// </summary>
	public enum MESSAGEMODE {NORMAL = 0,TEXDEL = 1};
	
	public enum SHINARIO_KIND{

		NOTHING = 0,
		MESSAGE1 = 1,
		MESSAGE2 = 2,
		MESSAGE3 = 3,
		CHARACTER1 = 4,
		CHARACTER2 = 5,	
		CHARACTER_DEL1 = 6,
		CHARACTER_DEL2 = 7,
		SUBCAMERAON_BOSS = 8,
		SUBCAMERAOFF = 9,
		SYSTEMON = 10,
		WAITTIME = 11,
		SYSTEMMESSAGE = 12,
		SE = 13,
		MOVE = 14,
		LOOK = 15,
		MOVE2 = 16,
		MARISACREATE = 17,
		MARISADELETE = 18,
		WHITEOUT = 19
	};
	
	public struct ACTION
	{
		public ACTIONSTATUS actionStatus;
		public string text1;
	}
    
	/// <summary>
	/// Value type. SetChacterMessage fills the static message field and adds it to an ArrayList,
	/// which boxes a copy, so later writes to the static field leave queued entries unchanged.
	/// </summary>
	public struct MESSAGE
	{
		public MESSAGEMODE messageMode;
		public GameObject character;
		public Texture2D chaTex;
		public Texture2D chaTex2;
		public CHATEXDIRECTION chaTexDirection;
		public string name;
		public string message;
	}
	
	public struct SHINARIO
	{
		public SHINARIO_KIND shinarioKind;
		public string text1;
		public string text2;
		public string text3;
		public string text4;
		public string text5;
		public AudioClip clip;
	}
	
	private GameObject gamePrefab;				//共通項目
	public static int dollExistCount;
	public static Texture2D slash;
	/// <summary>
	/// Current time speed. DayStartInitialize and DataInitialize2 set it back to timespeedBase.
	/// </summary>
	public static float timespeed;
	public static GameObject houseTarget;				//ロゴ、カメラ用　仕様全く不明
	/// <summary>
	/// Time.time at the last save. GameDataSaveBefore adds the time elapsed since then to
	/// GameDataScript.gameTime and restarts it, so play time builds up across saves without
	/// counting any second twice.
	/// </summary>
	public static float gameStartTime;					//ゲームをスタートした時の経過時間
	
	//SE定義
	public static AudioClip seAttack;
	public static AudioClip seItemCarry;
	public static AudioClip seCrow;
	public static AudioClip seGather;
	public static AudioClip seCatch;
	public static AudioClip seShot;
	public static AudioClip seDollShot;
	public static AudioClip seShot2;
	public static AudioClip seShotHit;
	public static AudioClip seHabataki;
	public static AudioClip seKaeru;
	public static AudioClip seFire;
	public static AudioClip sePichu;
	public static AudioClip seKinokoHoushi;
	public static AudioClip seKorogaru;
	public static AudioClip sePyon;
	public static AudioClip sePyon2D;
	public static AudioClip seHakusyu;
	public static AudioClip seSlash;
	public static AudioClip seKyodai;
	public static AudioClip seAshiotoJyari;
	public static AudioClip seSyagamu;
	public static AudioClip seThrow;
	public static AudioClip seCyakuchi;
	public static AudioClip seIce;
	public static AudioClip seIceBreak;
	public static AudioClip seGekiha;
	public static AudioClip seBossGekiha;
	public static AudioClip seKettei;
	public static AudioClip seCancel;
	public static AudioClip seCurMove;
	public static AudioClip seP_Mark;
	public static AudioClip seP_MarkAppearance;
	public static AudioClip seLance;
	public static AudioClip seHanten;
	public static AudioClip seDoorOpen2D;
	public static AudioClip seBomb;
	public static AudioClip seGolyatSe;
	public static AudioClip seLaser;
	public static AudioClip seTenSe;
	public static AudioClip sePoko;
	public static AudioClip seDollEffect;
	public static AudioClip sePage;
	public static AudioClip seKira;
	public static AudioClip seTypewriter;
	public static AudioClip seSnake;
	public static AudioClip seTortoiseAttack;
	public static AudioClip seBow;
	public static AudioClip seTaiken1;
	public static AudioClip seTaiken2;
	public static AudioClip seSoken;
	public static AudioClip seSword;
	public static AudioClip seShot3;
	public static AudioClip seMagicBook;
	public static AudioClip seFootEscape;
	public static AudioClip seCheck;
	/// <summary>
	/// Replaced each time BGM loads a track.
	/// </summary>
	public static AudioClip bgmMain;
	
	//SkinTexture定義
	public static Texture2D grFukidashi1;
	public static Texture2D grFukidashi2;
	public static Texture2D grBlackScreen;
	public static Texture2D grBlack;
	public static Texture2D grDayToNight;
	public static Texture2D grAliceState1;
	public static Texture2D grAliceState2;
	public static Texture2D grAliceState3;
	public static Texture2D grAliceState4;
	public static Texture2D grAliceState5;
	public static Texture2D grDayLine;
	public static Texture2D grDollSelect;
	public static Texture2D grHelphBar;
	public static Texture2D grCursor;
	public static Texture2D grGetTen;
	public static Texture2D grDays;
	public static Texture2D grBook;
	public static Texture2D grEDPIC;
	public static Texture2D grYajirusi;
	public static Texture2D grCo;

	//指定のGUISkin使う場合
	public static GUISkin guiSkin;
	public static GUISkin guiSkin16;
	
	//人形Prefab定義
	public static GameObject shanghai;
	/// <summary>
	/// SHANGHAI prefab by PowerUp: shanghai for 0, shanghaiLance for 1 and shanghaiShield for 2.
	/// RoomDoll, AreaToRoomDoll and AreaStageMove all choose this way.
	/// </summary>
	public static GameObject shanghaiLance;
	public static GameObject shanghaiShield;
	public static GameObject hourai;
	public static GameObject london;
	public static GameObject oedo;
	public static GameObject golyat;
	
	//ＰOPUＰcounterObject定義
	public static GameObject p_Mark;
	/// <summary>
	/// The three pickups P_Mark scatters. Each is pushed through its rigidbody, so every prefab
	/// needs a Rigidbody component.
	/// </summary>
	public static GameObject b_Mark;
	public static GameObject ten_Mark;

	//テストデータ作成用地形Prefab
	public static GameObject terrain;
	
	//魔理沙Prefab
	public static GameObject marisa;
	
	//人形、攻撃用Prefab定義
	public static GameObject dollEffect;
	public static GameObject enemyEffect;
	public static GameObject dollBullet;
	public static GameObject dollLaser;
	public static GameObject dollIce;
	public static GameObject dollFire;
	public static GameObject dollPoison;
	public static GameObject enemyDamageEffect;
	public static GameObject oedoBombEffect;
	public static GameObject golyatAttackEffect;
	public static GameObject shanghaiDisappearEffect;
	public static GameObject houraiDisappearEffect;
	public static GameObject londonDisappearEffect;
	public static GameObject oedoDisappearEffect;
	public static GameObject golyatDisappearEffect;
	public static GameObject archiveMemo;
	public static GameObject starsUpEffect;
	public static GameObject enemyDestroyEffect;
	public static GameObject itemGetEffect;
	public static GameObject itemStarEffect;
	public static GameObject itemMark;
	/// <summary>
	/// Spawned at the hit point when an enemy blocks a hit: the EnemyTortoise case does this for
	/// THROW attacks, and the BossSatori case for every type except OEDO, GOLYAT and KOISHI.
	/// </summary>
	public static GameObject guardEffect;
	
	/// <summary>
	/// Leaves an area for the Room scene. Any doll in the exist lists that is not in the party is
	/// counted as lost for its kind. Each party doll is then recorded as DollData, all seven doll
	/// lists are cleared, the current scene name is stored in areaObjectNm, and Room is loaded.
	/// </summary>
	public static void AreaToRooom()
	{
		//移動前にエリア内にいる人形の情報を逃しておく
		GameDataScript.dollStageScriptArray.Clear();
		for(int i = dollExistArray.Count-1;i>=0;i--)
		{

			if(!dollPlayerDollScriptArray.Contains(dollExistDollScriptArray[i]))   //プレイヤーのパーティになければ全滅にする
			{
				print("ng");
				DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
				int dollNo = - 1;
				// OEDO and GOLYAT fall to default, which prints a message and leaves dollNo at -1,
				// so they add nothing to the three-slot dollLostNum.
				switch(dollScript.dollKind)
				{
				case DOLLKIND.SHANGHAI : dollNo = 0; break;
				case DOLLKIND.HOURAI : dollNo = 1; break;
				case DOLLKIND.LONDON : dollNo = 2; break;
				default:dollNo = - 1;print("error - ");break;
				}

				if(dollNo >= 0) GameDataScript.dollLostNum[dollNo]++;
			}
		
		}
		// Party dolls are recorded in party order. DollStageScriptArrayAddPlayer skips OEDO and
		// GOLYAT, which AreaStageMove recreates from GameDataScript.oedoNum and golyatNum instead.
		for(int i = 0;i < dollPlayerArray.Count;i++)
		{
			DollStageScriptArrayAddPlayer(i);
		}

		// The static lists outlive the scene, so they are emptied here. Otherwise they would keep
		// references to objects that LoadLevel destroys.
		dollExistArray.Clear();dollExistDollScriptArray.Clear();dollExistIDArray.Clear();dollExistBodyArray.Clear();
		dollPlayerArray.Clear();dollPlayerDollScriptArray.Clear();dollPlayerIDArray.Clear();
		
		// Read before LoadLevel, because afterwards loadedLevelName would name Room.
		GameDataScript.areaObjectNm = Application.loadedLevelName;
		Application.LoadLevel("Room");
	}
	
	/// <summary>
	/// Appends a DollData with the current Hp, kind and PowerUp of party doll i to
	/// dollStageScriptArray, skipping OEDO and GOLYAT. i must be a valid index into
	/// dollPlayerDollScriptArray.
	/// </summary>
	public static void DollStageScriptArrayAddPlayer(int i)
	{
		DollScript dollScript = (DollScript)dollPlayerDollScriptArray[i];
		if(dollScript.dollKind != DOLLKIND.OEDO && dollScript.dollKind != DOLLKIND.GOLYAT)
		{
			DollData dollData = new DollData();
			dollData.hp = dollScript.Hp;
			dollData.dollKind = dollScript.dollKind;
			dollData.powerUp = dollScript.PowerUp;
			DOLLKIND dollKind = dollData.dollKind;
			GameDataScript.dollStageScriptArray.Add(dollData);
		}		
	}
	
	/// <summary>
	/// Same as DollStageScriptArrayAddPlayer, but it reads exist doll i and inserts at index 0, so
	/// this doll comes before those already recorded.
	/// </summary>
	public static void DollStageScriptArrayAddExist(int i)
	{
		DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
		if(dollScript.dollKind != DOLLKIND.OEDO && dollScript.dollKind != DOLLKIND.GOLYAT)
		{
			DollData dollData = new DollData();
			dollData.hp = dollScript.Hp;
			dollData.dollKind = dollScript.dollKind;
			dollData.powerUp = dollScript.PowerUp;
			GameDataScript.dollStageScriptArray.Insert(0,dollData);
		}		
	}
	
	/// <summary>
	/// Leaves the Room for the area named by GameDataScript.nowAreaName. Each doll in the room is
	/// recorded with HpMax rather than Hp, so it arrives at full health. The lists are cleared,
	/// placeKind becomes AREA, player HP is refilled and the area scene is loaded; AreaStageMove
	/// later turns the records into party dolls.
	/// </summary>
	public static void RoomToArea()
	{
		GameDataScript.placeKind = PLACEKIND.NOTHING;
		//移動前にエリア内にいる人形の情報を逃しておく
		int cnt = dollExistDollScriptArray.Count;
		GameDataScript.dollStageScriptArray.Clear();
		for(int i = 0;i < cnt;i ++)
		{
			DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
			DollData addScript = new DollData();
			addScript.hp = dollScript.HpMax;
			addScript.dollKind = dollScript.dollKind;
			addScript.powerUp = dollScript.PowerUp;
			GameDataScript.dollStageScriptArray.Add(addScript);
		}
		
		dollExistArray.Clear();dollExistDollScriptArray.Clear();dollExistIDArray.Clear();dollExistBodyArray.Clear();
		dollPlayerArray.Clear();dollPlayerDollScriptArray.Clear();dollPlayerIDArray.Clear();
		
		GameDataScript.areaObjectNm = GameDataScript.nowAreaName;
		GameDataScript.placeKind = PLACEKIND.AREA;
		GameDataScript.playerHp = playerHpMax;
		Application.LoadLevel(GameDataScript.areaObjectNm);
	}
	
	/// <summary>
	/// Rebuilds the room's dolls from counts. It destroys the existing doll objects and clears the
	/// lists. Then, for each of the five store slots (0 SHANGHAI, 1 HOURAI, 2 LONDON, 3 lance and 4
	/// shield SHANGHAI), it spawns dollExistNum[i] dolls at successive dollPosition points and
	/// copies storeNum[i] into dollStoreNum. Both count arrays need five entries, and dollPosition
	/// needs one entry per doll spawned. Only the object and script exist lists are filled.
	/// </summary>
	public static void RoomDoll(int[] dollExistNum,int[] storeNum,GameObject[] dollPosition)
	{
		//配置の都合、再ロードの形をとる
		
		//一度この部屋の中に保管している人形をせんめつ
		int cnt = dollExistArray.Count;
		// Destroy is deferred to the end of the frame, so the objects still exist while the lists
		// are being cleared.
		for(int i = 0;i < cnt;i ++)
		{
			GameObject dollObject = (GameObject)dollExistArray[i];
			Destroy(dollObject);
		}
		
		dollExistArray.Clear();dollExistDollScriptArray.Clear();dollExistIDArray.Clear();dollExistBodyArray.Clear();
		dollPlayerDollScriptArray.Clear();dollPlayerIDArray.Clear();dollPlayerArray.Clear();dollExistBodyArray.Clear();
		
		DOLLKIND dollKind = DOLLKIND.NOTHING;
		int j = 0;

		for(int i = 0;i < 5;i ++)
		{
			int powerUp = -1;			
			for(int k = 0;k < dollExistNum[i];k ++)
			{
				// Facing depends on the running position index j, not on the kind: 0–24 face 180°,
				// 25–49 −90°, 50–59 90°, 60–63 180°, 64–67 −90°, 68–71 180°, 72–98 −90° and 99
				// onward 90° about Y. For example, the 30th doll placed (j = 29) faces −90°.
				Quaternion rot = Quaternion.Euler(0f,0f,0f);
				if(j<25){rot = Quaternion.Euler(0f,180f,0f);}
				if(j>=25 && j<50){rot = Quaternion.Euler(0f,-90f,0f);}
				if(j>=50 && j<60){rot = Quaternion.Euler(0f,90f,0f);}
				if(j>=60 && j<64){rot = Quaternion.Euler(0f,180f,0f);}
				if(j>=64 && j<68){rot = Quaternion.Euler(0f,-90f,0f);}
				if(j>=68 && j<72){rot = Quaternion.Euler(0f,180f,0f);}
				if(j>=72 && j<99){rot = Quaternion.Euler(0f,-90f,0f);}
				if(j>=99){rot = Quaternion.Euler(0f,90f,0f);}
				
				GameObject dollObject = null;
				switch(i)
				{
				case 0:	dollObject = Instantiate(shanghai, dollPosition[j].transform.position, rot) as GameObject;
					break;
				case 1:	dollObject = Instantiate(hourai, dollPosition[j].transform.position, rot) as GameObject;
					break;
				case 2:	dollObject = Instantiate(london, dollPosition[j].transform.position, rot) as GameObject;
					break;
				case 3: dollObject = Instantiate(shanghaiLance, dollPosition[j].transform.position, rot) as GameObject;
					break;
				case 4: dollObject = Instantiate(shanghaiShield, dollPosition[j].transform.position, rot) as GameObject;
					break;
				}
				
				dollExistArray.Add(dollObject);
				DollScript dollScript = dollObject.GetComponent<DollScript>();
				// PowerUp follows the slot: slots 0–2 get PowerUp 0, slot 3 gets 1 and slot 4 gets
				// 2. For slot 4, HpMax is raised by shanghaishieldHpPlus (3) before Hp is filled,
				// so Hp equals the raised maximum.
				if(i<=2){dollScript.Hp = dollScript.HpMax;dollScript.PowerUp = 0;}
				if(i==3){dollScript.Hp = dollScript.HpMax;dollScript.PowerUp = 1;}
				if(i==4){dollScript.PowerUp = 2;dollScript.HpMax  = dollScript.HpMax + GameSystemScript.shanghaishieldHpPlus; dollScript.Hp = dollScript.HpMax;}
				
				dollExistDollScriptArray.Add(dollScript);
				// j carries on across slots, so each doll takes the next free dollPosition entry.
				j ++;				
			}
			// The slot's stock is replaced even when no doll of that slot was spawned.
			GameDataScript.dollStoreNum[i] = storeNum[i];
		}
	}

	/// <summary>
	/// Extra HpMax given to shield SHANGHAI dolls spawned by RoomDoll.
	/// </summary>
	public static int shanghaishieldHpPlus = 3;
	public static int houseEnterItemState = 0;
	
	/// <summary>
	/// Turns the DollData carried in from an area into doll objects in the room. Each doll is
	/// placed at the next dollPosition slot, gets its saved PowerUp, has its NavMeshAgent disabled
	/// and its status set to INITIALIZE, and is added to the exist lists only. The record list is
	/// then emptied and placeKind becomes ROOM.
	/// </summary>
	public static void AreaToRoomDoll(int playerDoll,GameObject[] dollPosition)
	{
		
		// Starting at the current exist count puts these dolls after the positions RoomDoll
		// already used; the rotation buckets are the same as in RoomDoll.
		int j = dollExistArray.Count;
		GameDataScript.playerHp = playerHpMax;
		//人形の実体化をする(プレイヤー)
		
		
		for(int i = 0;i < GameDataScript.dollStageScriptArray.Count;i ++)
		{
			GameObject dollObject = null;
			int powerUp = 0;
			DollData dollData = new DollData();
			dollData = (DollData)GameDataScript.dollStageScriptArray[i];
			powerUp = dollData.powerUp;
			DOLLKIND dollKind = dollData.dollKind;
			Quaternion rot = Quaternion.Euler(0f,0f,0f);
			if(j<25){rot = Quaternion.Euler(0f,180f,0f);}
			if(j>=25 && j<50){rot = Quaternion.Euler(0f,-90f,0f);}
			if(j>=50 && j<60){rot = Quaternion.Euler(0f,90f,0f);}
			if(j>=60 && j<64){rot = Quaternion.Euler(0f,180f,0f);}
			if(j>=64 && j<68){rot = Quaternion.Euler(0f,-90f,0f);}
			if(j>=68 && j<72){rot = Quaternion.Euler(0f,180f,0f);}
			if(j>=72 && j<99){rot = Quaternion.Euler(0f,-90f,0f);}
			if(j>=99){rot = Quaternion.Euler(0f,90f,0f);}
			
			switch(dollKind)
			{
			case DOLLKIND.SHANGHAI : 
				switch(powerUp)
				{
				case 0 : dollObject = Instantiate(shanghai,dollPosition[j].transform.position, rot) as GameObject; break;
				case 1 : dollObject = Instantiate(shanghaiLance,dollPosition[j].transform.position, rot) as GameObject; break;
				case 2 : dollObject = Instantiate(shanghaiShield,dollPosition[j].transform.position, rot) as GameObject; break;
				}
				break;
			case DOLLKIND.HOURAI :	dollObject = Instantiate(hourai,dollPosition[j].transform.position, rot) as GameObject;break;	
			case DOLLKIND.LONDON :	dollObject = Instantiate(london,dollPosition[j].transform.position, rot) as GameObject;break;
			case DOLLKIND.OEDO :	dollObject = Instantiate(oedo,dollPosition[j].transform.position, rot) as GameObject;break;
			case DOLLKIND.GOLYAT :	dollObject = Instantiate(golyat,dollPosition[j].transform.position, rot) as GameObject;break;
			}
			j ++;
			dollExistArray.Add(dollObject);
			DollScript dollScript = dollObject.GetComponent<DollScript>();
			NavMeshAgent navMeshAgent = dollObject.GetComponent<NavMeshAgent>();
			navMeshAgent.enabled = false;
			dollScript.PowerUp = powerUp;
			dollScript.ActionStatus = DOLLACTIONSTATUS.INITIALIZE;
			dollExistDollScriptArray.Add(dollScript);
			// DollDamage later passes this instance ID to IndexOf to find the doll's index in the
			// exist lists.
			dollExistIDArray.Add(dollObject.GetInstanceID());
			GameObject body = null;
			
			switch(dollScript.dollKind)
			{
			case DOLLKIND.SHANGHAI :
				switch(powerUp)
				{
				// The body bone is zKosi under the model's zCenter. The model name depends on the
				// kind and, for SHANGHAI, on PowerUp.
				case 0 : body = dollObject.transform.Find("Shanghai_Model/zCenter/zKosi").gameObject;break;
				case 1 : body = dollObject.transform.Find("ShanghaiLance_Model/zCenter/zKosi").gameObject;break;
				case 2 : body = dollObject.transform.Find("ShanghaiShield_Model/zCenter/zKosi").gameObject;break;
				}
					break;
			case DOLLKIND.HOURAI :	body = dollObject.transform.Find("Hourai_Model/zCenter/zKosi").gameObject;break;	
			case DOLLKIND.LONDON :	body = dollObject.transform.Find("London_Model/zCenter/zKosi").gameObject;break;
			case DOLLKIND.OEDO :	body = dollObject.transform.Find("Oedo_Model/zCenter/zKosi").gameObject;break;
			}
			dollExistBodyArray.Add(body);
		}				
		// Emptied once used, so a later AreaStageMove does not spawn these dolls a second time.
		GameDataScript.dollStageScriptArray.Clear();		
		GameDataScript.placeKind = PLACEKIND.ROOM;
	}
	
	/// <summary>
	/// Enters an area with the party. It clears all seven lists, then spawns each DollData at the
	/// player's position as a FOLLOW doll with its saved Hp and PowerUp, adding it to both the
	/// party and the exist lists. After that it appends GameDataScript.oedoNum OEDO and golyatNum
	/// GOLYAT dolls at full health. OedoAdd and GolyatAdd spawn at the static player field, not at
	/// this method's player argument, so that field must already be set.
	/// </summary>
	public static void AreaStageMove(GameObject player)
	{
		dollExistArray.Clear();
		dollExistDollScriptArray.Clear();
		dollExistIDArray.Clear();
		dollExistBodyArray.Clear();
		dollPlayerArray.Clear();
		dollPlayerDollScriptArray.Clear();
		dollPlayerIDArray.Clear();

		//エリア内にいるドールをプレイヤーの元に移動する
		int cnt = GameDataScript.dollStageScriptArray.Count;
		DollScript.dollFollowStartCount = 0;
		
		for(int i = 0;i < cnt;i ++)
		{
			DollData dollData = (DollData)GameDataScript.dollStageScriptArray[i];			
			DOLLKIND dollKind = dollData.dollKind;
			
			GameObject dollObject  = null;
			int powerUp = 0;
			
			if(dollKind == DOLLKIND.SHANGHAI && dollData.powerUp == 0 )
			{
				powerUp = 0;
				dollObject = Instantiate(shanghai,player.transform.position,Quaternion.identity) as GameObject;				
			}
			if(dollKind == DOLLKIND.SHANGHAI && dollData.powerUp == 1 )
			{
				powerUp = 1;
				dollObject = Instantiate(shanghaiLance,player.transform.position,Quaternion.identity) as GameObject;				
			}
			if(dollKind == DOLLKIND.SHANGHAI && dollData.powerUp == 2 )
			{
				powerUp = 2;
				dollObject = Instantiate(shanghaiShield,player.transform.position,Quaternion.identity) as GameObject;				
			}
			if(dollKind == DOLLKIND.HOURAI)
				dollObject = Instantiate(hourai,player.transform.position,Quaternion.identity) as GameObject;				
			if(dollKind == DOLLKIND.LONDON)
				dollObject = Instantiate(london,player.transform.position,Quaternion.identity) as GameObject;	
			if(dollKind == DOLLKIND.OEDO)
				dollObject = Instantiate(oedo,player.transform.position,Quaternion.identity) as GameObject;
			if(dollKind == DOLLKIND.GOLYAT)
			dollObject = Instantiate(golyat,player.transform.position,Quaternion.identity) as GameObject;	
			
			DollScript dollScript = dollObject.GetComponent<DollScript>();
			dollScript.Hp = dollData.hp;
			dollScript.PowerUp = powerUp;
			dollScript.ActionStatus = DOLLACTIONSTATUS.FOLLOW;
			// Each doll is added to the party lists and the exist lists in the same step. On a
			// fresh entry the two groups therefore hold the same dolls in the same order.
			dollPlayerArray.Add(dollObject);
			dollPlayerDollScriptArray.Add(dollScript);
			dollPlayerIDArray.Add(dollObject.GetInstanceID());
			
			dollExistArray.Add(dollObject);
			dollExistDollScriptArray.Add(dollScript);
			dollExistIDArray.Add(dollObject.GetInstanceID());

			GameObject body = null;
			
			switch(dollScript.dollKind)
			{
			case DOLLKIND.SHANGHAI : 
				if(dollScript.PowerUp == 2)
					body = dollObject.transform.Find("ShanghaiShield_Model/zCenter/zKosi").gameObject;
				if(dollScript.PowerUp == 1)
					body = dollObject.transform.Find("ShanghaiLance_Model/zCenter/zKosi").gameObject;
				if(dollScript.PowerUp == 0)
					body = dollObject.transform.Find("Shanghai_Model/zCenter/zKosi").gameObject;
				break;
			case DOLLKIND.HOURAI :	
				body = dollObject.transform.Find("Hourai_Model/zCenter/zKosi").gameObject;break;	
			case DOLLKIND.LONDON :	
				body = dollObject.transform.Find("London_Model/zCenter/zKosi").gameObject;break;
			case DOLLKIND.OEDO :	
				body = dollObject.transform.Find("Oedo_Model/zCenter/zKosi").gameObject;break;
			case DOLLKIND.GOLYAT :	
				body = dollObject.transform.Find("Golyat_Model/zCenter/zKosi").gameObject;break;
			}	
			dollExistBodyArray.Add(body);
		}
		// The records have been used; clearing them keeps them from being replayed.
		GameDataScript.dollStageScriptArray.Clear();

		
		// OEDO and GOLYAT were left out of the records when leaving, so their numbers come from
		// the saved counters.
		cnt = GameDataScript.oedoNum;
		for(int i = 0;i < cnt;i ++)
		{
			OedoAdd();
		}
		cnt = GameDataScript.golyatNum;
		for(int i = 0;i < cnt;i ++)
		{
			GolyatAdd();
		}		
	}
	
	/// <summary>
	/// Spawns one full-health OEDO at the static player's position and adds it, in FOLLOW state, to
	/// all seven lists as a party member. GolyatAdd below does the same for GOLYAT.
	/// </summary>
	public static void OedoAdd()
	{
		GameObject dollObject = Instantiate(oedo,player.transform.position,Quaternion.identity) as GameObject;	
		DollScript dollScript = dollObject.GetComponent<DollScript>();
		dollScript.Hp = dollScript.HpMax;
		dollPlayerArray.Add(dollObject);
		dollPlayerDollScriptArray.Add(dollScript);
		dollScript.ActionStatus = DOLLACTIONSTATUS.FOLLOW;
		dollPlayerIDArray.Add(dollObject.GetInstanceID());
		dollExistArray.Add(dollObject);
		dollExistDollScriptArray.Add(dollScript);
		dollExistIDArray.Add(dollObject.GetInstanceID());
		GameObject body = null;
		body = dollObject.transform.Find("Oedo_Model/zCenter/zKosi").gameObject;
		dollExistBodyArray.Add(body);
	}
	public static void GolyatAdd()
	{
		GameObject dollObject = Instantiate(golyat,player.transform.position,Quaternion.identity) as GameObject;	
		DollScript dollScript = dollObject.GetComponent<DollScript>();
		dollScript.Hp = dollScript.HpMax;
		dollPlayerArray.Add(dollObject);
		dollPlayerDollScriptArray.Add(dollScript);
		dollScript.ActionStatus = DOLLACTIONSTATUS.FOLLOW;
		dollPlayerIDArray.Add(dollObject.GetInstanceID());
		dollExistArray.Add(dollObject);
		dollExistDollScriptArray.Add(dollScript);
		dollExistIDArray.Add(dollObject.GetInstanceID());
		GameObject body = null;
		body = dollObject.transform.Find("Golyat_Model/zCenter/zKosi").gameObject;
		dollExistBodyArray.Add(body);
	}
	
	/// <summary>
	/// Teleports the player, the main camera and each party doll to movePoint when a Player-tagged
	/// collider enters. enterFlg limits this to one teleport: once it is set, later triggers do
	/// nothing. A call with OneWayFlg true clears the flag again at the end, so the next entry
	/// works.
	/// </summary>
	public static void Move(Collider other,GameObject movePoint,int direction,bool OneWayFlg)
	{
		//プレイヤーがドアランタンから入った時だけ動作する
		if(other.gameObject.tag == "Player")//もし入ったのがプレイヤーなら (見てる先入ったぜー!!）
		{
			if(!enterFlg)
			{
				enterFlg = true;
				GameObject player = GameObject.FindGameObjectWithTag("Player");//プレイヤーを見つけたら
				PlayerScript playerScript = player.GetComponent<PlayerScript>();
				player.transform.position = movePoint.transform.position;
				// Camera.mainCamera is the camera tagged MainCamera; it is moved with the player
				// so the view jumps to the new spot.
				Camera.mainCamera.transform.position = player.transform.position;
				
				int cnt = dollPlayerArray.Count;
				cameraEnebled = true;
				for(int i = 0;i < cnt;i ++)
				{
					GameObject dollObject= (GameObject)dollPlayerArray[i];
					DollScript dollScript= (DollScript)dollPlayerDollScriptArray[i];
					// Each doll's agent is disabled before its position is set, because an enabled
					// NavMeshAgent keeps the object tied to its place on the navmesh.
					dollScript.naviMeshAgent.enabled = false;
					dollObject.transform.position = movePoint.transform.position;
				}
			}
		}
		// Runs for any collider, player or not, so a one-way trigger clears the flag on every
		// entry.
		if(OneWayFlg){enterFlg = false;}
	}
	
	/// <summary>
	/// Applies damage to an enemy, choosing the case by the GameObject's name. Most cases follow
	/// one pattern: a cooldown check, Hp reduced, the HP display timer restarted, and on the first
	/// lethal hit a defeat sound, an effect, drops and Destroy. Bosses and elemental enemies add
	/// their own rules about which attacks count.
	/// </summary>
	public static void EnemyDamage(GameObject enemy ,int damage,GameObject attack,Vector3 attackPosition ,ATTACKTYPE attackType )
	{
		// The sub camera is on during scenario shots; hits are dropped then.
		if(subCamera.gameObject.activeSelf){return;}
		bool bossFlg = false;
		switch(enemy.name)
		{
			case "EnemyFrog" :
				EnemyFrogScript enemyFrogScript = enemy.GetComponent<EnemyFrogScript>();
				bossFlg = false;
				// A hit lands only if DamegeTimeCount is above 0.2, and landing resets it to 0, so
				// hits arriving close together count once.
				if(enemyFrogScript.DamegeTimeCount>0.2f)
				{
					enemyFrogScript.DamegeTimeCount = 0;
					enemyFrogScript.Hp -= damage;
					enemyFrogScript.HpDspTimeStart = Time.time;
					// DeadFlg is set at once, so a lethal hit in a later frame cannot repeat the
					// drops before Destroy takes effect; this case also checks DestroyFlg.
					if(enemyFrogScript.Hp<=0 && !enemyFrogScript.DestroyFlg && !enemyFrogScript.DeadFlg)
					{
						enemyFrogScript.DeadFlg = true;
						enemyFrogScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						// Only enemies with a non-zero no go into areaEnemyDestroyList, which
						// DayStartInitialize clears each day.
						if(enemyFrogScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyFrogScript.Name);}
						// The destroy effect, archive drop, item and marks all spawn at the
						// enemy's position and rotation before it is destroyed.
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						enemyFrogScript.ArchiveDrop();
						EnemyItem(enemyFrogScript.item,enemy.transform.position,enemy.transform.rotation);
						// itemFlg is false here, so no bonus rolls are made; the item is passed
						// only so P_Mark can read its baseUnit, giving baseUnit + 4 point marks.
						P_Mark(false,enemyFrogScript.item,enemy.transform.position, enemy.transform.rotation);						
						Destroy(enemy);
					}							
				}
				return;
			case "EnemySnake" :
				EnemySnakeScript enemySnakeScript = enemy.GetComponent<EnemySnakeScript>();
				bossFlg = false;
				if(enemySnakeScript.DamegeTimeCount>0.2f)
				{
					enemySnakeScript.DamegeTimeCount = 0;
					enemySnakeScript.Hp -= damage;
					enemySnakeScript.HpDspTimeStart = Time.time;
					// Here DestroyFlg is a number, and 0 means the snake is not being destroyed.
					if(enemySnakeScript.Hp<=0 && enemySnakeScript.DestroyFlg==0 && !enemySnakeScript.DeadFlg)
					{
						enemySnakeScript.DeadFlg = true;
						enemySnakeScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						if(enemySnakeScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemySnakeScript.Name);}
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						enemySnakeScript.ArchiveDrop();
						EnemyItem(enemySnakeScript.item,enemy.transform.position,enemy.transform.rotation);
						P_Mark(false,enemySnakeScript.item,enemy.transform.position, enemy.transform.rotation);						
						Destroy(enemy);
					}							
				}
				return;
			case "EnemyTensan" :
				EnemyTensanScript enemyTensanScript = enemy.GetComponent<EnemyTensanScript>();
				bossFlg = false;
				if(enemyTensanScript.DamegeTimeCount>0.2f)
				{
					enemyTensanScript.DamegeTimeCount = 0;
					enemyTensanScript.Hp -= damage;
					enemyTensanScript.HpDspTimeStart = Time.time;
					// This enemy is not destroyed here. Down() is called and no item drops, so
					// P_Mark gets null and gives 4 point marks.
					if(enemyTensanScript.Hp<=0 && !enemyTensanScript.DeadFlg)
					{
						enemyTensanScript.DeadFlg = true;
						enemyTensanScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						if(enemyTensanScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyTensanScript.Name);}
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						enemyTensanScript.ArchiveDrop();
						P_Mark(false,null,enemy.transform.position, enemy.transform.rotation);	
						enemyTensanScript.Down();
					}
				}
				return;
			case "EnemyTortoise" :
				EnemyTortoiseScript tortoiseScript = enemy.GetComponent<EnemyTortoiseScript>();
				bossFlg = false;
				if(tortoiseScript.DamegeTimeCount>0.2f)
				{
					tortoiseScript.DamegeTimeCount = 0;
					// THROW attacks are blocked: a guard effect spawns and Hp is unchanged, but
					// the cooldown still resets.
					if(attackType == ATTACKTYPE.THROW)
					{
						Instantiate(guardEffect,attackPosition,enemy.transform.rotation);
					}else{
						tortoiseScript.Hp -= damage;
					}
					tortoiseScript.HpDspTimeStart = Time.time;
					if(tortoiseScript.Hp<=0 && !tortoiseScript.DeadFlg)
					{
						tortoiseScript.DeadFlg = true;
						tortoiseScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						if(tortoiseScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(tortoiseScript.Name);}
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						tortoiseScript.ArchiveDrop();
						EnemyItem(tortoiseScript.item,enemy.transform.position,enemy.transform.rotation);
						P_Mark(false,tortoiseScript.item,enemy.transform.position, enemy.transform.rotation);	
						Destroy(enemy);
					}					
				}
			return;
			// These cases match both the plain name and the name with (Clone), because Instantiate
			// adds (Clone) to the names of copies.
			case "EnemyCrow(Clone)" : case "EnemyCrow" :
				EnemyCrowScript enemyCrowScript = enemy.GetComponent<EnemyCrowScript>();
				bossFlg = false;
				if(enemyCrowScript.DamegeTimeCount>0.2f)
				{
					enemyCrowScript.DamegeTimeCount = 0;
					enemyCrowScript.Hp -= damage;
					enemyCrowScript.HpDspTimeStart = Time.time;
					if(enemyCrowScript.Hp<=0 && !enemyCrowScript.DeadFlg)
					{
						enemyCrowScript.DeadFlg = true;
						enemyCrowScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						if(enemyCrowScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyCrowScript.Name);}
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						enemyCrowScript.ArchiveDrop();
						EnemyItem(enemyCrowScript.item,enemy.transform.position,enemy.transform.rotation);
						P_Mark(false,enemyCrowScript.item,enemy.transform.position, enemy.transform.rotation);	
						Destroy(enemy);
					}					
				}
				return;
			case "SatoriDoll(Clone)" : case "SatoriDoll" :
				// No cooldown and no dead flag: every call subtracts damage, and at zero the
				// object is destroyed with no record or drops.
				SatoriDollScript satoriDollScript = enemy.GetComponent<SatoriDollScript>();
				bossFlg = false;
				satoriDollScript.Hp -= damage;
				satoriDollScript.HpDspTimeStart = Time.time;
				if(satoriDollScript.Hp<=0)
				{
					AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
					Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
					Destroy(enemy);
				}
				return;
			case "EnemyOnmyoudama" :
				EnemyOnmyoudamaScript onmyoudamaScript = enemy.GetComponent<EnemyOnmyoudamaScript>();
				bossFlg = false;
				if(onmyoudamaScript.DamegeTimeCount>0.2f)
				{
					onmyoudamaScript.DamegeTimeCount = 0;
					onmyoudamaScript.Hp -= damage;
					onmyoudamaScript.HpDspTimeStart = Time.time;
					if(onmyoudamaScript.Hp<=0 && !onmyoudamaScript.DeadFlg)
					{
						onmyoudamaScript.DeadFlg = true;
						onmyoudamaScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
						if(onmyoudamaScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(onmyoudamaScript.Name);}
						Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
						onmyoudamaScript.ArchiveDrop();
						P_Mark(false,null,enemy.transform.position, enemy.transform.rotation);	
						Destroy(enemy);
					}
				}
			return;
			case "EnemyHitodama(Clone)" :
			case "EnemyHitodama" :
				// This enemy is hurt only by fire. That means an AliceKick while JIZOU is owned; a
				// bullet, laser or pokapoka attack from a HOURAI doll while JIZOU is owned; or a
				// HOURAI doll touching it, which needs no item. Any other touching doll catches
				// fire instead.
				bool atackFire = false;
				DollScript dollBefo = null;
				switch(attack.name)
				{
					case "AliceKick(Clone)" :
						if(HouraiFireEnable()){atackFire = true;}
						break;
					case "DollBullet(Clone)" :
						DollBulletScript dollBulletScript = attack.GetComponent<DollBulletScript>();
						if(HouraiFireoEnable2(dollBulletScript.DollKind)){atackFire = true;}
						break;
					case "DollLaserAttack" :
						DollLaserAttackScript dollLaserAttackScript = attack.GetComponent<DollLaserAttackScript>();
						if(HouraiFireoEnable2(dollLaserAttackScript.DollKind)){atackFire = true;}
						break;
					case "PokapokaAttack" :
						PokapokaAttackScript pokapokaAttackScript = attack.GetComponent<PokapokaAttackScript>();
						if(HouraiFireoEnable2(pokapokaAttackScript.DollKind)){atackFire = true;}
						break;
					default:
						if(attack.tag == "Doll")
						{
							dollBefo = attack.GetComponent<DollScript>();
							if(dollBefo.dollKind == DOLLKIND.HOURAI){atackFire = true;}
						}
						break;
				
				}	
				if(atackFire)
				{
					EnemyHitodamaScript enemyHitodamaScript = enemy.GetComponent<EnemyHitodamaScript>();
					bossFlg = false;
					if(enemyHitodamaScript.DamegeTimeCount>0.2f)
					{
						enemyHitodamaScript.DamegeTimeCount = 0;
						enemyHitodamaScript.Hp -= damage;
						enemyHitodamaScript.HpDspTimeStart = Time.time;
						if(enemyHitodamaScript.Hp<=0 && !enemyHitodamaScript.DeadFlg)
						{
							enemyHitodamaScript.DeadFlg = true;
							enemyHitodamaScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
							enemyHitodamaScript.Dead();
							if(enemyHitodamaScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyHitodamaScript.Name);}
							Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
							enemyHitodamaScript.ArchiveDrop();
							P_Mark(false,null,enemy.transform.position, enemy.transform.rotation);	
							Destroy(enemy);
						}
					}
				}else if(attack.tag == "Doll"){
					// Only a doll whose fire stage is NORMAL is set on fire (FREE, FIRE0), so a
					// doll already burning is not sent back to FIRE0.
					if(dollBefo.ActionStatus2 == DOLLACTIONSTATUS2.NORMAL)
					{
						AudioSource.PlayClipAtPoint(seFire,attackPosition,SystemScript.volumeSE);
						dollBefo.ActionStatus = DOLLACTIONSTATUS.FREE;
						dollBefo.ActionStatus2 = DOLLACTIONSTATUS2.FIRE0;
					}
				}
				return;
			case "EnemyHyoukai" :
				// A touching doll damages this enemy only if IceAttack holds, meaning HOURAI with
				// TANUKI owned; other dolls are frozen instead. Attacks that are not dolls always
				// damage it. A doll's kill plays the ice-break sound, and other kills play the
				// normal defeat sound.
				if(attack.tag == "Doll")
				{
					DollScript dollLoonScript = attack.GetComponent<DollScript>();
					bool iceFlg = IceAttack(dollLoonScript);
					if(iceFlg)
					{
						EnemyHyoukaiScript enemyHyoukaiScript = enemy.GetComponent<EnemyHyoukaiScript>();
						bossFlg = false;
						if(enemyHyoukaiScript.DamegeTimeCount>0.2f)
						{
							enemyHyoukaiScript.DamegeTimeCount = 0;
							enemyHyoukaiScript.Hp -= damage;
							enemyHyoukaiScript.HpDspTimeStart = Time.time;
							if(enemyHyoukaiScript.Hp<=0 && !enemyHyoukaiScript.DeadFlg)
							{
								enemyHyoukaiScript.DeadFlg = true;
								enemyHyoukaiScript.Hp = 0;
								AudioSource.PlayClipAtPoint(seIceBreak, attackPosition, SystemScript.volumeSE);
								if(enemyHyoukaiScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyHyoukaiScript.Name);}
								Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
								enemyHyoukaiScript.ArchiveDrop();
								P_Mark(false,null,enemy.transform.position, enemy.transform.rotation);	
								Destroy(enemy);
							}
						}
					}else{
						// Freezing starts only from NORMAL, setting FREE and ICE0.
						if(dollLoonScript.ActionStatus4 == DOLLACTIONSTATUS4.NORMAL)
						{
							dollLoonScript.ActionStatus = DOLLACTIONSTATUS.FREE;
							dollLoonScript.ActionStatus4 = DOLLACTIONSTATUS4.ICE0;
						}
					}
				}else{
					EnemyHyoukaiScript enemyHyoukaiScript = enemy.GetComponent<EnemyHyoukaiScript>();
					bossFlg = false;
					if(enemyHyoukaiScript.DamegeTimeCount>0.2f)
					{
						enemyHyoukaiScript.DamegeTimeCount = 0;
						enemyHyoukaiScript.Hp -= damage;
						enemyHyoukaiScript.HpDspTimeStart = Time.time;
						if(enemyHyoukaiScript.Hp<=0 && !enemyHyoukaiScript.DeadFlg)
						{
							enemyHyoukaiScript.DeadFlg = true;
							enemyHyoukaiScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
							if(enemyHyoukaiScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyHyoukaiScript.Name);}
							Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
							enemyHyoukaiScript.ArchiveDrop();
							P_Mark(false,null,enemy.transform.position, enemy.transform.rotation);	
							Destroy(enemy);
						}
					}
				}				
				return;
			case "BossCirno" :
				// bossList stores defeated boss numbers: 1 here, then 2 to 6 for the Suika,
				// Satori, Sanae, Yuyuko and Marisa cases. Once 1 is in the list, this case ignores
				// all hits.
				if(!GameDataScript.bossList.Contains(1))
				{
					CirnoScript cirnoScript = enemy.GetComponent<CirnoScript>();
					bossFlg = true;
					if(cirnoScript.DamegeTimeCount>0.2f)
					{
						cirnoScript.DamegeTimeCount = 0;
						cirnoScript.Hp -= damage;
						cirnoScript.HpDspTimeStart = Time.time;
						if(cirnoScript.Hp<=0 && !cirnoScript.DeadFlg)
						{
							cirnoScript.DeadFlg = true;
							cirnoScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
							// On defeat the collider is disabled so no more hits register, every
							// doll's Target is cleared, all Bullet-tagged objects are destroyed,
							// the boss number is recorded and scenario 4 is queued.
							CapsuleCollider capsuleCollider = enemy.GetComponent<CapsuleCollider>();
							capsuleCollider.enabled = false;
							for(int i = 0;i < dollExistDollScriptArray.Count;i ++)
							{
								DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
								dollScript.Target = null;
							}
						
							GameObject[] attackList = GameObject.FindGameObjectsWithTag("Bullet");
							if(attackList.Length > 0)
							{							
								for(int j = attackList.Length -1;j > -1;j --)
								{
									Destroy(attackList[j]);
								}
							}
							GameDataScript.bossList.Add(1);
							ShinarioScript.ShinarioAdd(4);
						}
					}
				}
				return;
			case "BossSuika" :
				SuikaScript suikaScript = enemy.GetComponent<SuikaScript>();
				bossFlg = true;
				if(suikaScript.DamegeTimeCount>0.2f)
				{
					suikaScript.DamegeTimeCount = 0;
					suikaScript.Hp -= damage;
					suikaScript.HpDspTimeStart = Time.time;
					// Hits keep landing after defeat, but the bossList check in the death
					// condition runs the defeat block only once. That block destroys the
					// ChibiSuikaArray objects, clears the list and calls Down().
					if(suikaScript.Hp<=0 && !GameDataScript.bossList.Contains(2) && !suikaScript.DeadFlg)
					{
						suikaScript.DeadFlg = true;
						suikaScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
						GameDataScript.bossList.Add(2);
						for(int i = 0;i < suikaScript.ChibiSuikaArray.Count;i ++)
						{
							GameObject chibiSuiKa =(GameObject) suikaScript.ChibiSuikaArray[i];
							Destroy(chibiSuiKa);
						}
						suikaScript.ChibiSuikaArray.Clear();
						suikaScript.Down();
					}
				}	
				return;
			case "BossSatori" :
				SatoriScript satoriScript = enemy.GetComponent<SatoriScript>();
				bossFlg = true;
				if(satoriScript.DamegeTimeCount>0.2f)
				{	
					satoriScript.DamegeTimeCount = 0f;
					// Damage counts only while DamageFlg is true, and then only from OEDO, GOLYAT
					// or KOISHI attacks; other types show a guard effect. Defeat destroys every
					// Enemy-tagged object and all bullets, clears doll targets, calls Down() and
					// queues scenario 27.
					if(satoriScript.DamageFlg)
					{
						if(attackType == ATTACKTYPE.OEDO || attackType == ATTACKTYPE.GOLYAT || attackType == ATTACKTYPE.KOISHI)
						{
							satoriScript.Hp -= damage;
						}else{
							Instantiate(guardEffect,attackPosition,enemy.transform.rotation);
						}
					}
					satoriScript.HpDspTimeStart = Time.time;
					if(satoriScript.Hp<=0 && !GameDataScript.bossList.Contains(3) && !satoriScript.DeadFlg)
					{
						satoriScript.DeadFlg = true;
						satoriScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
						
						satoriScript.DestroyFlg = true;
						GameDataScript.bossList.Add(3);
						GameObject[] enemyList = GameObject.FindGameObjectsWithTag("Enemy");
						for(int i = 0;i < enemyList.Length;i ++)
						{
							Destroy(enemyList[i]);
						}
						for(int i = 0;i < dollExistDollScriptArray.Count;i ++)
						{
							DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
							dollScript.Target = null;
						}
						
						GameObject[] attackList = GameObject.FindGameObjectsWithTag("Bullet");
						if(attackList.Length > 0)
						{
							for(int j = attackList.Length -1;j > -1;j --)
							{
								Destroy(attackList[j]);
							}
						}
						satoriScript.Down();
						// Boss defeats queue these scenario numbers: 4 (Cirno case), 27 (Satori),
						// 29 (Sanae), 32 (Yuyuko) and 36 (Marisa); the Suika case queues none.
						ShinarioScript.ShinarioAdd(27);
					}
				}
				return;
			case "BossSanae" :
				SanaeScript sanaeScript = enemy.GetComponent<SanaeScript>();
				bossFlg = true;
				if(sanaeScript.DamegeTimeCount>0.2f)
				{
					sanaeScript.DamegeTimeCount = 0;
					sanaeScript.Hp -= damage;
					// DamageCount adds up all damage taken, separately from Hp.
					sanaeScript.DamageCount += damage;
					sanaeScript.HpDspTimeStart = Time.time;
					if(sanaeScript.Hp<=0 && !GameDataScript.bossList.Contains(4) && !sanaeScript.DeadFlg)
					{
						sanaeScript.DeadFlg = true;
						sanaeScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
						sanaeScript.Down();
						GameDataScript.bossList.Add(4);
						ShinarioScript.ShinarioAdd(29);
					}
				}	
				return;
			case "BossYuyuko" :
				YuyukoScript yuyukoScript = enemy.GetComponent<YuyukoScript>();
				bossFlg = true;
				if(yuyukoScript.DamegeTimeCount>0.2f)
				{
					yuyukoScript.DamegeTimeCount = 0;
					// Only ENEMY-type attacks lower Hp. There is no DeadFlg here, so the bossList
					// check alone stops repeated defeats.
					if(attackType == ATTACKTYPE.ENEMY)
					{
						yuyukoScript.Hp -= damage;
					}
					yuyukoScript.HpDspTimeStart = Time.time;
					if(yuyukoScript.Hp<=0 && !GameDataScript.bossList.Contains(5))
					{
						yuyukoScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
						yuyukoScript.Down();
						GameDataScript.bossList.Add(5);
						ShinarioScript.ShinarioAdd(32);
					}
				}	
				return;
			case "BossMarisa" :
				MarisaScript marisaScript = enemy.GetComponent<MarisaScript>();
				bossFlg = true;
				if(marisaScript.DamegeTimeCount>0.2f)
				{
					marisaScript.DamegeTimeCount = 0;
					marisaScript.Hp -= damage;
					marisaScript.HpDspTimeStart = Time.time;
					if(marisaScript.Hp<=0 && !GameDataScript.bossList.Contains(6) && !marisaScript.DeadFlg)
					{
						marisaScript.DeadFlg = true;
						marisaScript.Hp = 0;
						AudioSource.PlayClipAtPoint(seBossGekiha, attackPosition,SystemScript.volumeSE);
						marisaScript.Down();
						GameDataScript.bossList.Add(6);
						ShinarioScript.ShinarioAdd(36);
					}
				}	
				return;
			default :
				// Prefix matching covers numbered or cloned names; the Length test keeps Substring
				// from throwing on shorter names. Any other name is handled through EnemyScript,
				// whose defeat spawns no enemyDestroyEffect.
				if(enemy.name.Length>=14  && enemy.name.Substring(0,14) == "EnemyZakoFairy")
				{
					EnemyZakoFairyScript zakoFeiryScript = enemy.GetComponent<EnemyZakoFairyScript>();
					bossFlg = false;
					if(zakoFeiryScript.DamegeTimeCount>0.2f)
					{
						zakoFeiryScript.DamegeTimeCount = 0;
						zakoFeiryScript.Hp -= damage;
						zakoFeiryScript.HpDspTimeStart = Time.time;
						if(zakoFeiryScript.Hp<=0 && !zakoFeiryScript.DeadFlg)
						{
							zakoFeiryScript.DeadFlg = true;
							zakoFeiryScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
							if(zakoFeiryScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(zakoFeiryScript.Name);}
							Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
							zakoFeiryScript.ArchiveDrop();
							EnemyItem(zakoFeiryScript.item,enemy.transform.position,enemy.transform.rotation);
							P_Mark(false,zakoFeiryScript.item,enemy.transform.position, enemy.transform.rotation);
							Destroy(enemy);
						}						
					}
				}else if(enemy.name.Length>=13  && enemy.name.Substring(0,13) == "EnemyMushroom")
				{
					
					EnemyMushroomScript mushroomScript = enemy.GetComponent<EnemyMushroomScript>();
					bossFlg = false;
					if(mushroomScript.DamegeTimeCount>0.2f)
					{
						mushroomScript.DamegeTimeCount = 0;
						mushroomScript.Hp -= damage;
						mushroomScript.HpDspTimeStart = Time.time;
						if(mushroomScript.Hp<=0 && !mushroomScript.DeadFlg)
						{
							mushroomScript.DeadFlg = true;
							mushroomScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seGekiha, attackPosition, SystemScript.volumeSE);
							if(mushroomScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(mushroomScript.Name);}
							Instantiate(enemyDestroyEffect,enemy.transform.position,enemy.transform.rotation);
							mushroomScript.ArchiveDrop();
							EnemyItem(mushroomScript.item,enemy.transform.position,enemy.transform.rotation);
							P_Mark(false,mushroomScript.item,enemy.transform.position, enemy.transform.rotation);
							Destroy(enemy);
						}							
					}
				}else{
					// Fallback for every other enemy name; the GameObject must carry an
					// EnemyScript.
					EnemyScript enemyScript = enemy.GetComponent<EnemyScript>();
					bossFlg = false;
					if(enemyScript.DamegeTimeCount>0.2f)
					{
						enemyScript.DamegeTimeCount = 0;
						enemyScript.Hp -= damage;
						enemyScript.HpDspTimeStart = Time.time;
						if(enemyScript.Hp<=0 && !enemyScript.DeadFlg)
						{
							enemyScript.DeadFlg = true;
							enemyScript.Hp = 0;
							AudioSource.PlayClipAtPoint(seGekiha, attackPosition,SystemScript.volumeSE);
							if(enemyScript.no != 0){GameDataScript.areaEnemyDestroyList.Add(enemyScript.Name);}
							enemyScript.ArchiveDrop();
							EnemyItem(enemyScript.item,enemy.transform.position,enemy.transform.rotation);
							P_Mark(false,enemyScript.item,enemy.transform.position, enemy.transform.rotation);
							Destroy(enemy);
						}
					}
				}
				return;
			}
	}
	
	
	//アイテム出現土壌
	public static bool HouraiCreateEnable()
	{
		// These are one-item ownership tests on itemGetList. Each result depends only on whether
		// that ITEMKIND was ever added, with no check of count or day.
		if(GameDataScript.itemGetList.Contains(ITEMKIND.HYOUSHIKI)){return true;}else{return false;}
	}
	public static bool LondonCreateEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.SUIKABAR)){return true;}else{return false;}
	}
	public static bool ChireidenEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.ITODENWA)){return true;}else{return false;}
	}
	public static bool MoriyaEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.TOUROU)){return true;}else{return false;}
	}
	public static bool HakugyokurouEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.DENPATOU)){return true;}else{return false;}
	}

	//アイテム効果
	public static bool HouraiIceEnable()
	{
		// The same single-item tests for abilities. HouraiFireoEnable2 and BarricadeBlueEnable2
		// also require the acting kind to be HOURAI, and return false for any other kind even when
		// the item is owned.
		if(GameDataScript.itemGetList.Contains(ITEMKIND.TANUKI)){return true;}else{return false;}
	}
	public static bool HouraiFireEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.JIZOU)){return true;}else{return false;}
	}	
	public static bool HouraiFireoEnable2(DOLLKIND dollKind)
	{
		if(dollKind == DOLLKIND.HOURAI)
		{
			if(GameDataScript.itemGetList.Contains(ITEMKIND.JIZOU))
			{
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	public static bool ItemMiniMapDspEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.RUKOTO)){return true;}else{return false;}
	}
	public static bool SpeedUpEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.TORI)){return true;}else{return false;}
	}
	public static bool HouraiBarricadettackUp()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.OMIKUJI)){return true;}else{return false;}
	}
	public static bool P_MarkEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.WARANINGYOU)){return true;}else{return false;}
	}
	public static bool BarricadeBlueEnable()
	{
		if(GameDataScript.itemGetList.Contains(ITEMKIND.OHARAIBOU)){return true;}else{return false;}
	}
	public static bool BarricadeBlueEnable2(DOLLKIND dollKind)
	{
		if(dollKind == DOLLKIND.HOURAI)
		{
			if(GameDataScript.itemGetList.Contains(ITEMKIND.OHARAIBOU))
			{
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}	
	/// <summary>
	/// Scatters pickups around a position. With itemFlg true the spawn point is raised 2.5 rather
	/// than 2, and the method rolls for one b_Mark and, if WARANINGYOU is owned, one p_Mark, using
	/// counters that make success more likely with each call. All calls shown from EnemyDamage pass
	/// false and get only point marks. The point mark count is baseUnit + 4, and all marks fly out
	/// at even angles around a circle.
	/// </summary>
	public static void P_Mark(bool itemFlg,GameObject item,Vector3 position,Quaternion rot)
	{		
		int rnd = -1;
		ItemScript itemScript;
		int itemUnitNum = 0;
		// With no item, itemUnitNum stays 0, giving four point marks.
		if(item != null)
		{
			itemScript = item.GetComponent<ItemScript>();
			itemUnitNum = itemScript.baseUnit;
		}
		
		float p_PowerRoom = 0.5f;
		float posY = 0;
		float popupPoint = 0;
		Vector3 popUpAng;
		float deg = 30f;
		
		if(itemFlg)
		{
			posY = 2.5f;
		}else{
			posY = 2f;
		}
		
		bool Flg_p = false;
		bool Flg_b = false;
		
		int markTotalNum = 0;
		position = new Vector3(position.x,position.y + posY,position.z);
		// p_MarkRndCount grows by baseUnit × 10 per call. The roll succeeds when
		// Random.Range(1,100), which yields 1–99, is at or below the counter, and success resets
		// the counter to 0. With baseUnit 2 the chance is 20 in 99 on the first call, 40 on the
		// second, and certain on the fifth.
		if(itemFlg && P_MarkEnable())
		{
			int p_markRndWait = itemUnitNum * 10;
			GameDataScript.p_MarkRndCount += p_markRndWait;
			rnd = UnityEngine.Random.Range(1,100);
			if(rnd <= GameDataScript.p_MarkRndCount)
			{	
				GameDataScript.p_MarkRndCount = 0;
				Flg_p = true;
				markTotalNum ++;
			}
		}		
		if(itemFlg)
		{
			// The b_Mark counter (oedoRndCount) grows by only baseUnit × 5, so with baseUnit 2 it
			// becomes certain on the tenth call.
			int b_markRndWait = itemUnitNum * 5;
			GameDataScript.oedoRndCount += b_markRndWait;
			rnd = UnityEngine.Random.Range(1,100);
			if(rnd <= GameDataScript.oedoRndCount)
			{
				GameDataScript.oedoRndCount = 0;
				Flg_b = true;
				markTotalNum ++;
			}
		}
		AudioSource.PlayClipAtPoint(seP_MarkAppearance, position, SystemScript.volumeSE);
		// The total mark count sets the spacing: deg = 360 / total. For example, baseUnit 2 with
		// both rolls won gives 6 point marks + 2 = 8 marks, 45° apart; the bonus marks follow the
		// point marks round the circle.
		int ten_MarkNum = itemUnitNum + 4;
		markTotalNum += ten_MarkNum;

		deg = 360f / markTotalNum;

		
		for(int i = 0;i < ten_MarkNum;i ++)
		{
		
			// A random orientation is only for looks; the push direction follows the circle
			// through popupPoint.
			var random_vector = new Vector3(
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360));
			Quaternion rotation = Quaternion.Euler(random_vector);
			GameObject maxmarc = Instantiate(ten_Mark,
			                                 position,
			                                 rotation) as GameObject;
			popUpAng = PopUp(popupPoint);
			// An impulse of 1.5 along PopUp's direction, applied through the legacy rigidbody
			// property.
			maxmarc.rigidbody.AddForce(popUpAng * 1.5f, ForceMode.Impulse);
			popupPoint += deg;
			position = new Vector3(position.x, position.y, position.z);
		}
		if(Flg_b)
		{
			AudioSource.PlayClipAtPoint(seP_MarkAppearance, position, SystemScript.volumeSE);
			var random_vector1 = new Vector3(
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360));
			Quaternion rotation1 = Quaternion.Euler(random_vector1);
			GameObject maxmarc1 =　Instantiate(b_Mark,
			                                       position,
			                                       rotation1) as GameObject;
			popUpAng = PopUp(popupPoint);
			maxmarc1.rigidbody.AddForce(popUpAng * 1.5f, ForceMode.Impulse);
			popupPoint += deg;
			position = new Vector3(position.x, position.y, position.z);
		}
		if(Flg_p)
		{
			AudioSource.PlayClipAtPoint(seP_MarkAppearance, position, SystemScript.volumeSE);
			var random_vector2 = new Vector3(
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360),
				UnityEngine.Random.Range(0, 360));
			Quaternion rotation2 = Quaternion.Euler(random_vector2);
			GameObject maxmarc2 =　Instantiate(p_Mark,
			                                       position,
			                                       rotation2) as GameObject;
			popUpAng = PopUp(popupPoint);
			maxmarc2.rigidbody.AddForce(popUpAng * 1.5f, ForceMode.Impulse);
			popupPoint += deg;
			position = new Vector3(position.x, position.y, position.z);
		}
		ShinarioScript.TutorialAdd(15);
	}
	
	/// <summary>
	/// Returns a unit vector tilted away from straight up toward the horizontal angle y_angle. It
	/// adds 0.3 along X, rotated by y_angle about Y, to (0,1,0) and normalises the result. At 0°
	/// this gives about (0.29, 0.96, 0); the tilt is about 16.7° from vertical at any angle.
	/// </summary>
	private static Vector3 PopUp(float y_angle)
	{
		var up_angle = 0.3f;
		Vector3 axis_y = Vector3.up;
		Vector3 axis_xz = Vector3.right * up_angle;
		axis_xz = Quaternion.AngleAxis(y_angle, Vector3.up) * axis_xz;
		Vector3 item_popup = axis_y + axis_xz;
		item_popup.Normalize();
		return item_popup;
	}
	
	/// <summary>
	/// Spawns a copy of the item at the enemy's pose and launches it straight up with an impulse of
	/// 13. item must be non-null and have a Rigidbody.
	/// </summary>
	private static void EnemyItem(GameObject item,Vector3 position,Quaternion rot)
	{
		var maxmarc = Instantiate(item,position,rot) as GameObject;	
		maxmarc.rigidbody.AddForce(Vector3.up * 13.0f,ForceMode.Impulse);	
	}
	
	
	/// <summary>
	/// Every call subtracts damage, with no cooldown. At zero or below, the crash prefab spawns,
	/// the barricade's name is added to barricadeEndList (which GameDataSaveBefore puts into saves)
	/// and the object is destroyed.
	/// </summary>
	public static void BarricadeDamage(GameObject barricade,int damage)
	{
		BarricadeScript barricadeScript = barricade.GetComponent<BarricadeScript>();
		barricadeScript.Hp -= damage;
		barricadeScript.HpDspTimeStart = Time.time;
		if(barricadeScript.Hp<=0)
		{
			AudioSource.PlayClipAtPoint(seIceBreak, barricade.transform.position, SystemScript.volumeSE);
			Instantiate(barricadeScript.barricadeCrash,barricade.transform.position,barricade.transform.rotation);
			string barricadeWord = barricadeScript.name;	//BarricadeScript.Startで付けた名前(シーン名_名前_番号)
			GameDataScript.barricadeEndList.Add(barricadeWord);
			Destroy(barricade);
		}
	}
	
	/// <summary>
	/// Damages a doll unless muteki is on or the sub camera is active. A DollDamage of 0 is raised
	/// to 1 on each call, even when the cooldown then blocks the hit. A hit lands when
	/// DamegeTimeCount is at least 0.2. A lethal hit on a doll with ExistFlg set counts the loss,
	/// removes the doll from the party and exist lists, frees it from any item it is carrying and
	/// sets DisappearState to 1.
	/// </summary>
	public static void DollDamage(GameObject doll , int damage, AudioClip se , GameObject effect,Transform trn)
	{
		if(GameDataScript.muteki){return;}
		if(subCamera.gameObject.activeSelf){return;}
		DollScript dollScript  = doll.GetComponent<DollScript>();
		if(dollScript.DollDamage ==  0)
		{
			dollScript.DollDamage = 1;
		}
		if(dollScript.DamegeTimeCount >= 0.2f)
		{
			dollScript.DamegeTimeCount = 0;
			if(effect != null)
			{
				Instantiate(effect, trn.position,trn.rotation);
			}
			if(se != null)
			{
				AudioSource.PlayClipAtPoint(se,trn.position , SystemScript.volumeSE);
			}
			dollScript.Hp  -= damage;
			
			dollScript.DollTimeStart = Time.time;
			// ExistFlg is cleared in this block, so the removal runs once even if more damage
			// arrives before the doll disappears.
			if(dollScript.Hp <= 0 && dollScript.ExistFlg)
			{
				int no = - 1;
				switch(dollScript.dollKind)
				{
				case GameSystemScript.DOLLKIND.SHANGHAI: no = 0;break;
				case GameSystemScript.DOLLKIND.HOURAI: no = 1;break;
				case GameSystemScript.DOLLKIND.LONDON: no = 2;break;

				}
				if(no >= 0) GameDataScript.dollLostNum[no]++;
				dollScript.ExistFlg = false;
				AudioSource.PlayClipAtPoint(sePichu,doll.transform.position , SystemScript.volumeSE);
				// If the doll was in ITHAS, the player's AliceCommandState and AliceAttackState
				// are both reset to NOTHING.
				if(dollScript.ActionStatus == DOLLACTIONSTATUS.ITHAS)
				{
					PlayerScript player = GameSystemScript.player.GetComponent<PlayerScript>();
					player.AliceCommandState = ALICECOMMANDSTATE.NOTHING;
					player.AliceAttackState = ALICEATTACKSTATE.NOTHING;
				}
				int id = doll.GetInstanceID();
				int playerIndex = 0;
				// The party and exist groups use different indexes, so each index is looked up by
				// instance ID. DollPlayerRemoveAt may also reorder the party.
				playerIndex = dollPlayerIDArray.IndexOf(id);
				if(playerIndex >=0)
				{
					DollPlayerRemoveAt(playerIndex);
				}
				int existIndex = 0;
				existIndex = dollExistIDArray.IndexOf(id);
				dollExistDollScriptArray.RemoveAt(existIndex);
				dollExistIDArray.RemoveAt(existIndex);
				dollExistArray.RemoveAt(existIndex);
				dollExistBodyArray.RemoveAt(existIndex);
				if(dollScript.TargetItem != null)
				{
					
					GameObject item = dollScript.TargetItem;
					ItemScript itemScript = item.GetComponent<ItemScript>();
					// The carried item keeps its own aligned UnitArray and UnitScriptArray, and
					// the doll's index is removed from both.
					int itemIndex = itemScript.UnitArray.IndexOf(doll);
					if(itemIndex >= 0)
					{
						itemScript.UnitArray.RemoveAt(itemIndex);
						itemScript.UnitScriptArray.RemoveAt(itemIndex);
					}
				}
				dollScript.DisappearState = 1;
			}
		}
		return;
	}
	/// <summary>
	/// Unlike DollDamage, the sound and effect play on every call, even during the 0.2 cooldown;
	/// only the HP loss is limited. HP is kept in GameDataScript.playerHp, and this method does not
	/// clamp it.
	/// </summary>
	public static void PlayerDamage(GameObject player , int damage, AudioClip se , GameObject effect,Transform trn)
	{
		if(GameDataScript.muteki){return;}
		if(subCamera.gameObject.activeSelf){return;}
		if(player == null)return;
		PlayerScript playerScript  = player.GetComponent<PlayerScript>();
		if(playerScript == null) return;
		if(se!= null)
		{
			AudioSource.PlayClipAtPoint(se,trn.position, SystemScript.volumeSE);
		}
		if(effect != null)
		{
			Instantiate(effect, trn.position,trn.rotation);
		}
		if(playerScript.DamegeTimeCount >= 0.2f)
		{
			playerScript.DamegeTimeCount = 0;
			GameDataScript.playerHp  -= damage;
			playerScript.HpDspTimeStart = Time.time;
		}
	} 
	
	//オブジェクトのストック数をカウント
	public static int GetDollStockAllNum()
	{
		// Adds up every store slot, so the SHANGHAI lance and shield slots 3 and 4 are included.
		int cnt = 0;
		int slotCount = GameDataScript.dollStoreNum.Length;
		for(int i = 0;i < slotCount;i ++)
		{
			cnt = cnt + GameDataScript.dollStoreNum[i];
		}
		return cnt;
	}
	
	//ステージに配置されている人形の数をカウント
	public static int DollExitCount(int no)
	{
		// Maps a store slot to a kind and a PowerUp: slots 0–2 are the base kinds with PowerUp 0,
		// and 3 and 4 are SHANGHAI with PowerUp 1 and 2. Any other no counts dolls whose kind is
		// NOTHING with PowerUp 0.
		DOLLKIND dollKind = DOLLKIND.NOTHING;
		int plus = 0;
		switch(no)
		{
			case 0 : dollKind = DOLLKIND.SHANGHAI;break;
			case 1 : dollKind = DOLLKIND.HOURAI;break;
			case 2 : dollKind = DOLLKIND.LONDON;break;
			case 3 : dollKind = DOLLKIND.SHANGHAI;plus = 1;break;
			case 4 : dollKind = DOLLKIND.SHANGHAI;plus = 2;break;
			default : break;
		}
		int cnt = dollExistArray.Count;
		int dollCount = 0;
		for(int i = 0;i < cnt;i ++)
		{
			DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
			if(dollScript.dollKind == dollKind && dollScript.PowerUp == plus)
			{
				dollCount++;
			}
		}
		return dollCount;
	}

	//プレイヤーがパーティで操っている人形の数をカウント
	public static int DollPlayerCount(DOLLKIND dollKind)
	{
		// Counts by kind only, so SHANGHAI includes every PowerUp variant.
		int cnt =  dollPlayerArray.Count;
		int dollCount = 0;
		for(int i = 0;i < cnt;i ++)
		{
			DollScript dollScript = (DollScript)dollPlayerDollScriptArray[i];
			if(dollScript.dollKind == dollKind)
			{
				dollCount++;
			}
		}
		return dollCount;
	}

	//会話を送る、再生する順にメッセージを送る
	public static void SetChacterMessage(MESSAGEMODE messageMode,GameObject character,Texture2D chaTex,Texture2D chaTex2,CHATEXDIRECTION chaTexdirection,string name,string message)
	{
		// Fills the static message struct and adds a boxed copy to messageList; the order of calls
		// is the order of playback.
		GameSystemScript.message.messageMode = messageMode;
		GameSystemScript.message.character = character;
		GameSystemScript.message.chaTex = chaTex;
		GameSystemScript.message.chaTex2 = chaTex2;
		GameSystemScript.message.chaTexDirection = chaTexdirection;
		GameSystemScript.message.name = name;
		GameSystemScript.message.message = message;
		messageList.Add(GameSystemScript.message);
	}

	//会話を取得する（プレイヤー再生用）
	public static void GetChacterMessage(ref MESSAGEMODE messageMode,ref GameObject character,ref Texture2D chaTex,ref Texture2D chaTex2,ref CHATEXDIRECTION chaTexdirection,ref string name,ref string message)
	{
		// Copies the front entry of messageList into the ref parameters. A TEXDEL entry is handled
		// here: it clears its side's portraits, is removed, and the loop reads the next entry. A
		// normal message is left at index 0. If a TEXDEL empties the list, the method returns that
		// TEXDEL's values. messageList must not be empty on entry, because reading index 0 would
		// throw.
		while(true)
		{
			GameSystemScript.message = (MESSAGE)messageList[0];
			messageMode = GameSystemScript.message.messageMode;
			character = GameSystemScript.message.character;
			chaTex = GameSystemScript.message.chaTex;
			chaTex2 = GameSystemScript.message.chaTex2;
			chaTexdirection = GameSystemScript.message.chaTexDirection;
			name = GameSystemScript.message.name ;
			message = GameSystemScript.message.message;
			if(messageMode == MESSAGEMODE.TEXDEL)
			{
				if(chaTexdirection == CHATEXDIRECTION.LEFT)
				{
					characterLeft1 = null;
					characterLeft2 = null;
				}else{
					characterRight1 = null;
					characterRight2 = null;
				}
				messageList.RemoveAt(0);
			}
			if(messageList.Count == 0){
				print("45");
				return;
			}
			if(messageMode != MESSAGEMODE.TEXDEL){break;}
		}
	}
	
	//朝に家に戻ってくる時の初期化処理
	public static void DayStartInitialize()
	{
		// Resets per-day state when a day starts at home. dollStoreNumDayStart is rebuilt from the
		// current stock with slots 3 and 4 added into slot 0. Daily item, archive, enemy, mark-box
		// and mark lists are cleared, the area timer, time speed and player HP are reset, and the
		// place becomes Room.
		for(int i = 0;i < GameDataScript.dollStoreNumDayStart.Length;i ++)
		{
			GameDataScript.dollStoreNumDayStart[i] = 0;
		}
		
		for(int i = 0;i < GameDataScript.dollStoreNum.Length;i ++)
		{
			int no = i;
			// SHANGHAI variants count as SHANGHAI: stock {3,1,0,2,1} gives slot 0 = 3 + 2 + 1 = 6,
			// slot 1 = 1 and slot 2 = 0.
			if(i == 3 || i == 4){no = 0;}
			GameDataScript.dollStoreNumDayStart[no] += GameDataScript.dollStoreNum[i];
		}
		GameDataScript.dollPlusItem.Clear();
		GameDataScript.itemGetListDay.Clear();
		GameDataScript.areaLapsedTime = 0f;
		GameDataScript.archiveDayList.Clear();
		GameDataScript.areaEnemyDestroyList.Clear();
		GameDataScript.areaMarkBoxDestroyList.Clear();
		GameDataScript.placeKind = PLACEKIND.ROOM;
		GameSystemScript.timespeed = timespeedBase;
		GameDataScript.playerHp = playerHpMax;
		sanMove = false;
		GameDataScript.areaObjectNm = "Room";
		GameDataScript.areaStageSceneNm = "Room";
		GameDataScript.markList.Clear();


	}
	
	//セーブデータをロードせずにゲームを開始した時の初期化処理
	public static void DataInitialize()
	{
		//記録しているデータ初期化
		GameDataScript.bossList.Clear();
		// New-game reset. It empties every saved list, zeroes counters, starts at day 1 with five
		// base SHANGHAI in stock, sets OEDO and GOLYAT counts to 0 with caps from oedoNumStart and
		// golyatNumStart, and zeroes both bonus-mark counters.
		GameDataScript.itemGetList.Clear();
		GameDataScript.itemGetListDungeon.Clear();
		GameDataScript.itemGetListDay.Clear();
		GameDataScript.messagetEndList.Clear();   
		GameDataScript.barricadeEndList.Clear();
		GameDataScript.dollPlusItem.Clear();
		GameDataScript.markPlus.Clear();
		GameDataScript.markList.Clear();
		GameDataScript.archiveItemList.Clear();
		GameDataScript.archiveGroupMaxNo.Clear();
		GameDataScript.archiveList.Clear();
		GameDataScript.archiveNewList.Clear();

		GameDataScript.archiveDayList.Clear();
		for(int i = 0;i < GameDataScript.dollStoreNum.Length;i ++)
		{
			GameDataScript.dollStoreNum[i] = 0;
		}
		GameDataScript.day = 1;
		GameDataScript.areaStageSceneNm = "Room";
		GameDataScript.dollStageScriptArray.Clear();
		GameDataScript.areaMarkBoxDestroyList.Clear();
		GameDataScript.testFlg = false;
		//リアルタイムで管理しているデータ初期化
		GameDataScript.dollStoreNum[0] = 5;
		GameDataScript.dollStoreNum[1] = 0;
		GameDataScript.dollStoreNum[2] = 0;
		GameDataScript.dollStoreNum[3] = 0;
		GameDataScript.dollStoreNum[4] = 0;
		GameDataScript.dollBornNum[0] = 0;
		GameDataScript.dollBornNum[1] = 0;
		GameDataScript.dollBornNum[2] = 0;
		GameDataScript.dollLostNum[0] = 0;
		GameDataScript.dollLostNum[1] = 0;
		GameDataScript.dollLostNum[2] = 0;
		GameDataScript.areaObjectNm = string.Empty;
		GameDataScript.areaEnemyDestroyList.Clear();
		GameDataScript.nowAreaName = "Area";
		GameDataScript.messageSpeed = 0f;
		GameDataScript.areaLapsedTime = 0;
		GameDataScript.floorKind = GameSystemScript.FLOORKIND.NOTHING;
		GameDataScript.areaEnemyDestroyList.Clear();
		GameDataScript.placeKind = GameSystemScript.PLACEKIND.NOTHING;
		GameDataScript.shinarioEndList.Clear();
		GameDataScript.dataErase = false;
		GameDataScript.gameTime = 0f;
		GameDataScript.cameraZoom = 0;
		GameDataScript.cameraDistance = 0;
		GameDataScript.tutorialEndList.Clear();
		GameDataScript.oedoNum = 0;
		GameDataScript.oedoNumMax = oedoNumStart;
		GameDataScript.ten_MarkNum = 0;
		GameDataScript.golyatNumMax = golyatNumStart;
		GameDataScript.golyatNum = 0;
		
		GameDataScript.oedoRndCount = 0;
		GameDataScript.p_MarkRndCount = 0;
		// Runs last, so the unsaved session state, including the seven doll lists and the message
		// queue, is reset as well.
		DataInitialize2();
	}
	
	//純粋にゲームに必要な変数をリセット
	public static void DataInitialize2()
	{
		// Clears state that is never saved: input and throw flags, message, action and scenario
		// queues, all seven doll lists, control flags, portraits, stage, autoSave and muteki. It
		// also refills player HP. DataInitialize calls it, and it can also be called on its own.
		throwOkFlg = true;
		button1HoldFlg = false;
		messageList.Clear();
		messageFlg = false;
		actionList.Clear();
		actionAllList.Clear();
		actionRunList.Clear();
		actionRunNo = 0;
		houseEnterItem = null;
		houseEnterItemState = 0;
		oldVertical = 0.0f;
		oldHorizontal = 0.0f; 
		enterFlg = false;
		dollExistArray.Clear();
		dollExistDollScriptArray.Clear();
		dollExistIDArray.Clear();
		dollExistBodyArray.Clear();
		dollPlayerArray.Clear();
		dollPlayerDollScriptArray.Clear();
		dollPlayerIDArray.Clear();
		isControllable = true;
		isAliceControllable = true;
		isAliceControllableKick = false;
		timespeed = timespeedBase;
		characterLeft1 = null;
		characterLeft2 = null;
		characterRight1 = null;
		characterRight2 = null;
		houseTarget = null;
		GameSystemScript.stage = GameSystemScript.STAGE.NOTHING;
		autoSave= false;
		GameDataScript.muteki = false;
		GameDataScript.playerHp = playerHpMax;
		sanMove = false;
		shinarioArray.Clear();
	}
	
	public static GameDataScript2 GameDataSaveBefore(GameDataScript2 obj)
	{
		// Copies GameDataScript statics into obj for serialisation. Lists and arrays are assigned
		// by reference, so obj shares them with the running game until it is written.
		obj.itemGetList = GameDataScript.itemGetList;
		obj.itemGetListDungeon = GameDataScript.itemGetListDungeon;
		obj.itemGetListDay = GameDataScript.itemGetListDay;
		obj.messagetEndList = GameDataScript.messagetEndList;
		obj.barricadeEndList = GameDataScript.barricadeEndList;
		obj.dollPlusItem = GameDataScript.dollPlusItem;
		obj.archiveItemList = GameDataScript.archiveItemList;
		obj.archiveGroupMaxNo = GameDataScript.archiveGroupMaxNo;
		obj.archiveList = GameDataScript.archiveList;
		obj.archiveNewList = GameDataScript.archiveNewList;
		obj.archiveDayList = GameDataScript.archiveDayList;
		obj.markPlus = GameDataScript.markPlus;
		obj.markList = GameDataScript.markList;
		obj.dollStoreNum = GameDataScript.dollStoreNum;
		obj.dollStoreNumDayStart = GameDataScript.dollStoreNumDayStart;
		obj.messageSpeed = GameDataScript.messageSpeed;
		obj.dollBornNum = GameDataScript.dollBornNum;
		obj.dollLostNum = GameDataScript.dollLostNum;
		obj.areaLapsedTime = GameDataScript.areaLapsedTime;
		obj.day = GameDataScript.day;
		obj.areaStageSceneNm = GameDataScript.areaStageSceneNm;
		obj.areaObjectNm = GameDataScript.areaObjectNm;
		obj.dollStageScriptArray = GameDataScript.dollStageScriptArray;
		obj.floorKind = GameDataScript.floorKind;
		obj.testFlg = GameDataScript.testFlg;
		obj.areaEnemyDestroyList = GameDataScript.areaEnemyDestroyList;
		obj.areaMarkBoxDestroyList = GameDataScript.areaMarkBoxDestroyList;
		obj.placeKind = GameDataScript.placeKind;
		obj.bossList = GameDataScript.bossList;
		obj.nowAreaName = GameDataScript.nowAreaName;
		obj.shinarioEndList = GameDataScript.shinarioEndList;
		obj.muteki = GameDataScript.muteki;
		obj.dataErase = GameDataScript.dataErase;
		obj.playerHp = GameDataScript.playerHp;
		// Play time is updated before being copied. Example: gameTime 100, gameStartTime 40,
		// Time.time 70 gives gameTime 130, and gameStartTime moves to 70.
		GameDataScript.gameTime = GameDataScript.gameTime + Time.time - gameStartTime;
		gameStartTime = Time.time;
		obj.gameTime = GameDataScript.gameTime;
		obj.cameraZoom = GameDataScript.cameraZoom;
		obj.cameraDistance = GameDataScript.cameraDistance;
		obj.tutorialEndList = GameDataScript.tutorialEndList;
		obj.oedoNum = GameDataScript.oedoNum;
		obj.oedoNumMax = GameDataScript.oedoNumMax;
		obj.ten_MarkNum = GameDataScript.ten_MarkNum;
		obj.golyatNum = GameDataScript.golyatNum;
		obj.golyatNumMax = GameDataScript.golyatNumMax;
		
		obj.oedoRndCount = GameDataScript.oedoRndCount;
		obj.p_MarkRndCount = GameDataScript.p_MarkRndCount;
		return obj;
	}
	
	//ゲームデータセーブ
	public static void SaveData(int fileNo)
	{
		// fileNo selects the slot file: 2 writes a file named data2 in the data folder,
		// overwriting any earlier save in that slot.
		string cachePath = GetDataDirectory() + "\\data" + fileNo;
		GameDataScript2 obj = new GameDataScript2();
		obj = GameDataSaveBefore(obj);
		SaveToBinaryFile(obj,cachePath);		
	}
	
	public static void GameDataloadBefore(GameDataScript2 obj)
	{
		// The reverse of GameDataSaveBefore: the deserialised lists and arrays become the live
		// GameDataScript objects, not copies. gameStartTime is not changed here.
		GameDataScript.itemGetList = obj.itemGetList;
		GameDataScript.itemGetListDungeon = obj.itemGetListDungeon;
		GameDataScript.itemGetListDay = obj.itemGetListDay;
		GameDataScript.messagetEndList = obj.messagetEndList;   
		GameDataScript.barricadeEndList = obj.barricadeEndList;
		GameDataScript.dollPlusItem = obj.dollPlusItem;
		GameDataScript.markPlus = obj.markPlus;
		GameDataScript.markList = obj.markList;
		GameDataScript.dollStoreNum = obj.dollStoreNum;
		GameDataScript.dollStoreNumDayStart = obj.dollStoreNumDayStart;
		GameDataScript.messageSpeed = obj.messageSpeed;
		GameDataScript.dollBornNum = obj.dollBornNum;
		GameDataScript.dollLostNum = obj.dollLostNum;
		GameDataScript.archiveItemList = obj.archiveItemList;
		GameDataScript.archiveGroupMaxNo = obj.archiveGroupMaxNo;
		GameDataScript.archiveList = obj.archiveList;
		GameDataScript.archiveNewList = obj.archiveNewList;
		GameDataScript.archiveDayList = obj.archiveDayList;
		GameDataScript.areaLapsedTime = obj.areaLapsedTime;
		GameDataScript.areaObjectNm = obj.areaObjectNm;
		GameDataScript.day = obj.day;
		GameDataScript.areaStageSceneNm = obj.areaStageSceneNm;
		GameDataScript.dollStageScriptArray = obj.dollStageScriptArray;
		GameDataScript.floorKind = obj.floorKind;
		GameDataScript.testFlg = obj.testFlg;
		GameDataScript.areaEnemyDestroyList = obj.areaEnemyDestroyList;
		GameDataScript.areaMarkBoxDestroyList = obj.areaMarkBoxDestroyList;
		GameDataScript.placeKind = obj.placeKind;
		GameDataScript.bossList = obj.bossList;
		GameDataScript.nowAreaName = obj.nowAreaName;
		GameDataScript.shinarioEndList = obj.shinarioEndList;
		GameDataScript.muteki = obj.muteki;
		GameDataScript.dataErase = obj.dataErase;
		GameDataScript.playerHp = obj.playerHp;
		GameDataScript.gameTime = obj.gameTime;
		GameDataScript.cameraZoom = obj.cameraZoom;
		GameDataScript.cameraDistance = obj.cameraDistance;
		GameDataScript.tutorialEndList = obj.tutorialEndList;
		GameDataScript.oedoNum = obj.oedoNum;
		GameDataScript.oedoNumMax = obj.oedoNumMax;
		GameDataScript.ten_MarkNum = obj.ten_MarkNum;
		GameDataScript.golyatNum = obj.golyatNum;
		GameDataScript.golyatNumMax = obj.golyatNumMax;
		GameDataScript.oedoRndCount = obj.oedoRndCount;
		GameDataScript.p_MarkRndCount = obj.p_MarkRndCount;
	}

	/// <summary>
	/// Reads slot fileNo and applies it. A missing file makes FileStream throw, and the cast throws
	/// if the file holds a different type.
	/// </summary>
	public static void LoadData(int fileNo)
	{
		string cachePath = GetDataDirectory() + "\\data" + fileNo;
		GameDataScript2 obj = (GameDataScript2)LoadFromBinaryFile(cachePath); 
		GameDataloadBefore(obj);
	}
	
	//システムデータも保存する
	public static void SystemSaveData()
	{
		// Settings and clear flags go to a single systemData file, separate from the slot saves;
		// DataInitialize does not touch SystemScript.
		string cachePath = GetDataDirectory() + "\\systemData";
		SystemScript2 obj = new SystemScript2();
		obj = SystemSaveBefore(obj);
		SaveToBinaryFile(obj,cachePath);
	}
	
	public static SystemScript2 SystemSaveBefore(SystemScript2 obj)
	{
		obj.verticalInvert = SystemScript.verticalInvert;
		obj.horizontalInvert = SystemScript.horizontalInvert;  
		obj.volumeBGM = SystemScript.volumeBGM;
		obj.volumeSE = SystemScript.volumeSE;  
		obj.selectDataHold = SystemScript.selectDataHold;      
		obj.tutorial = SystemScript.tutorial;             
		obj.minimap = SystemScript.minimap;
		obj.bloom = SystemScript.bloom;
		obj.antialiasing = SystemScript.antialiasing;
		obj.fpsFlg = SystemScript.fpsFlg;
		obj.voiceFlg = SystemScript.voiceFlg;
		obj.clearFlg1 = SystemScript.clearFlg1;
		obj.clearFlg2 = SystemScript.clearFlg2;
		obj.clearFlg3 = SystemScript.clearFlg3;
		obj.clearFlg = SystemScript.clearFlg;
		obj.recordGetList = SystemScript.recordGetList;
		return obj;
	}

	public static void SystemLoadData()
	{
		string cachePath = GetDataDirectory() + "\\systemData";
		SystemScript2 obj = (SystemScript2)LoadFromBinaryFile(cachePath); 
		SystemloadBefore(obj);
	}
	 
	public static void SystemloadBefore(SystemScript2 obj)
	{
		SystemScript.verticalInvert = obj.verticalInvert;
		SystemScript.horizontalInvert = obj.horizontalInvert;  
		SystemScript.volumeBGM = obj.volumeBGM;
		SystemScript.volumeSE = obj.volumeSE;  
		SystemScript.selectDataHold = obj.selectDataHold;      
		SystemScript.tutorial = obj.tutorial;             
		SystemScript.minimap = obj.minimap;
		SystemScript.bloom = obj.bloom;
		SystemScript.antialiasing = obj.antialiasing;
		SystemScript.fpsFlg = obj.fpsFlg;
		SystemScript.voiceFlg = obj.voiceFlg;
		SystemScript.clearFlg1 = obj.clearFlg1;
		SystemScript.clearFlg2 = obj.clearFlg2;
		SystemScript.clearFlg3 = obj.clearFlg3;
		SystemScript.clearFlg = obj.clearFlg;
		SystemScript.recordGetList = obj.recordGetList;
	}

	//グローバル変数へ読み込みor書き出しに使う関数類
	public static object LoadFromBinaryFile(string path)
	{  
		// Opens path for reading and returns whatever object graph BinaryFormatter reads; callers
		// cast the result. The using block closes the stream even if Deserialize throws.
		using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
			BinaryFormatter formatter = new BinaryFormatter();          
			object loadData = formatter.Deserialize(fs);
			return loadData;
		}
	}
	
	public static void SaveToBinaryFile(object obj , string path)
	{
		// FileMode.Create replaces any existing file. BinaryFormatter needs obj's type and
		// everything it references to be marked Serializable.
		FileStream fs = new FileStream(path , FileMode.Create , FileAccess.Write);
		BinaryFormatter formatter = new BinaryFormatter();          
		formatter.Serialize(fs, obj);
		fs.Close();
	}
	
	public static string GetDataDirectory()
	{
		// A shanghai_data folder inside the user's roaming application data folder.
		// CreateDirectory does nothing if the folder already exists, so calling this on every save
		// or load is harmless.
		string dataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\shanghai_data";
		Directory.CreateDirectory(dataDir);
		return dataDir;
	}	
	//人形とプレイヤーシナリオ時のターゲット確定
	public static float TargetSelect(ref GameObject target,Transform transform2,GameObject player = null)
	{
		
		// Finds the doll nearest transform2 that is closer than 1000 units, skipping OEDO, GOLYAT
		// and any doll with a fire, poison or ice stage other than NORMAL. The choice is written
		// to target and its distance is returned. If no doll qualifies, target becomes player,
		// which may be null, and the result is -1 when target is null.
		int cnt = dollExistArray.Count;
		float targetLength = 1000.0f;
		int setNum = - 1;
		for(int i = 0;i < cnt;i ++)
		{
			GameObject dollObject = (GameObject)dollExistArray[i];
			DollScript dollScript = (DollScript)dollExistDollScriptArray[i];
			if(dollScript.dollKind != DOLLKIND.GOLYAT &&  dollScript.dollKind!= DOLLKIND.OEDO)
			{
				// With a player given, any doll not being thrown qualifies. Without one, only
				// FOLLOW dolls qualify.
				if((player != null && dollScript.ActionStatus != DOLLACTIONSTATUS.THROW ) || (player == null && dollScript.ActionStatus == DOLLACTIONSTATUS.FOLLOW ))
				{
					if(dollScript.ActionStatus2 != DOLLACTIONSTATUS2.NORMAL || dollScript.ActionStatus3 != DOLLACTIONSTATUS3.NORMAL || dollScript.ActionStatus4 != DOLLACTIONSTATUS4.NORMAL)
					{
						continue;
					}
					Vector3 yajirusiVec = dollObject.transform.position - transform2.position;
					float distance = yajirusiVec.magnitude;
					if(targetLength > distance)
					{
						targetLength = distance;
						setNum = i;
					}
				}
			}
			
		}
		if(setNum != - 1)
		{
			if(player != null)
			{
				float playerLength = (player.transform.position - transform2.position).magnitude;
				// Ties go to the doll: a doll and a player both 5 away leave the doll as target.
				if(targetLength <= playerLength)
				{
					GameObject dollObject = (GameObject)dollExistArray[setNum];
					target = dollObject ;
				}else{
					target = player;
				}
			}else{
				GameObject dollObject = (GameObject)dollExistArray[setNum];
				target = dollObject ;
			}
		}else{
			target = player;
		}
		
		
		float dollDistans = -1;
		if(target != null)
		{
			Vector3 dollVector = target.transform.position - transform2.position;
			dollDistans = dollVector.magnitude;
		}		
		return dollDistans;
	}
	
	
	//入力情報を渡す時にリストをクリアする
	public static void  DollExistClear()
	{
		// Clears only the four exist lists; DollPlayerClear clears the three party lists.
		dollExistArray.Clear();dollExistBodyArray.Clear();dollExistDollScriptArray.Clear();dollExistIDArray.Clear();
	}
	public static void DollPlayerClear()
	{
		dollPlayerArray.Clear();dollPlayerDollScriptArray.Clear();dollPlayerIDArray.Clear();
	}
	
	public static void DollExistRemoveAt(int index)
	{
		// Removes index from all four exist lists. An exception, such as an out-of-range index, is
		// caught and the index is printed.
		try
		{
			dollExistArray.RemoveAt(index);dollExistDollScriptArray.RemoveAt(index);
			dollExistIDArray.RemoveAt(index);dollExistBodyArray.RemoveAt(index);
		}catch{
			print("error index = " + index);
		}
	}
	
	//プレイヤーパーティ消す
	public static void DollPlayerRemoveAt(int index)
	{
		// After the removal, keeps a regular doll at the head of the party. If the new head is
		// OEDO or GOLYAT and a regular doll is further back, entries move from the front to the
		// back until a regular doll leads. Example: [OEDO, GOLYAT, HOURAI] becomes [HOURAI, OEDO,
		// GOLYAT]. If only OEDO and GOLYAT remain, the order is unchanged.
		dollPlayerArray.RemoveAt(index);
		dollPlayerDollScriptArray.RemoveAt(index);
		dollPlayerIDArray.RemoveAt(index);
		if(dollPlayerDollScriptArray.Count > 0)
		{
			DollScript dollScript = (DollScript)dollPlayerDollScriptArray[0];
			if(dollScript.dollKind == DOLLKIND.OEDO || dollScript.dollKind == DOLLKIND.GOLYAT)
			{
				bool flg = false;
				for(int i = 0;i < dollPlayerDollScriptArray.Count;i ++)
				{
					DollScript dollScript2 = (DollScript)dollPlayerDollScriptArray[i];
					if(dollScript2.dollKind != DOLLKIND.OEDO && dollScript2.dollKind != DOLLKIND.GOLYAT){flg = true;}
					if(flg){break;}
				}
				
				if(flg)
				{
					while(true)
					{
						// dollScript always holds the current head's script, so appending it keeps
						// the three lists aligned while the head rotates.
						dollPlayerArray.Add((GameObject)dollPlayerArray[0]);
						dollPlayerDollScriptArray.Add(dollScript);
						dollPlayerIDArray.Add((int)dollPlayerIDArray[0]);
						dollPlayerArray.RemoveAt(0);
						dollPlayerDollScriptArray.RemoveAt(0);
						dollPlayerIDArray.RemoveAt(0);
						dollScript = (DollScript)dollPlayerDollScriptArray[0];
					
						if(dollScript.dollKind != DOLLKIND.OEDO && dollScript.dollKind != DOLLKIND.GOLYAT){break;}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets up an item viewer. It turns on itemCamera, disables the original's NavMeshAgent and
	/// moves its Item child to the local origin. It then clones the object at (1000,1000,1000),
	/// tilted 90° about X when Direct is 1, and places the camera Scale units along +Z from the
	/// clone's RotatePoint, looking at it. Changes to the original are made before cloning, so the
	/// clone carries them. Returns the clone for ItemDisp2.
	/// </summary>
	public static GameObject ItemDisp(GameObject itemObject,ITEMKIND itemKind,Camera camera2)
	{
		Hashtable itemData = new Hashtable();
		itemCamera.gameObject.SetActive(true);
		itemData =ItemData(itemKind);
		float itemScale = (float)itemData["Scale"];
		int direct = 0;
		if((int)itemData["Direct"] == 1){direct = 90;}

		GameObject itemObject2 = itemObject.transform.Find("Item").gameObject;
		itemObject2.transform.localPosition = new Vector3(0,0,0);
		NavMeshAgent navMeshAgent = itemObject.GetComponent<NavMeshAgent>();
		navMeshAgent.enabled = false;
		GameObject maxmarc = Instantiate(itemObject, new Vector3(1000,1000,1000), Quaternion.Euler(new Vector3(direct,0,0))) as GameObject;
		GameObject target = maxmarc.transform.Find("RotatePoint").gameObject;
		itemCamera.gameObject.transform.position = target.transform.position + new Vector3(0,0,itemScale);
		itemCamera.gameObject.transform.LookAt(target.transform.position);
		return maxmarc;
	}
	

	/// <summary>
	/// Called each frame while an item is shown. Fire2 moves the camera toward the item and Fire3
	/// away from it, both at Scale / 2 units per second. Zooming in is allowed while the distance
	/// is at least ScaleMax / 1.8 (Scale / 1.8 when ScaleMax is -1). Zooming out is allowed while
	/// it is at most Scale × 1.8. Returns 1 on a fresh Fire1 press, after closing the view and
	/// destroying the clone; 2 on a fresh Fire4 press when motonetaFlg is set; otherwise -1.
	/// </summary>
	public static int ItemDisp2(bool motonetaFlg,GameObject itemObject,Camera camera2)
	{
		Hashtable itemData = new Hashtable();
		ItemScript itemScript = itemObject.GetComponent<ItemScript>();
		itemData = ItemData(itemScript.itemKind);
		float itemScale = (float)itemData["Scale"];
		float itemScaleMax = (float)itemData["ScaleMax"];
		GameObject target = itemObject.transform.Find("RotatePoint").gameObject;
		float itemPosi = (itemCamera.gameObject.transform.position - target.transform.position).magnitude;
		float zoomSpeed = itemScale / 2.0f;
		if(Input.GetButton("Fire2"))
		{
			// Example with Scale 4 and ScaleMax 6: the camera starts 4 away and can zoom in to
			// about 6 / 1.8 ≈ 3.33 and out to 4 × 1.8 = 7.2. The limits are checked before each
			// step, so one frame's step can go slightly past them.
			float plus = itemScale;
			if(itemScaleMax != -1){plus = itemScaleMax;}
			if(plus/1.8f <= itemPosi)
			{
				itemCamera.gameObject.transform.position = itemCamera.gameObject.transform.position - new Vector3(0,0,zoomSpeed * Time.deltaTime);
			}
		}
		if(Input.GetButton("Fire3") && itemScale*1.8f >= itemPosi)
		{
			itemCamera.gameObject.transform.position = itemCamera.gameObject.transform.position + new Vector3(0,0,zoomSpeed * Time.deltaTime);
		}
		
		float y = Input.GetAxisRaw("Vertical")*SystemScript.verticalInvert; 
		float x = Input.GetAxisRaw("Horizontal")*SystemScript.horizontalInvert; 
		// Stick input turns the model at 90° per second: horizontal input about world up and
		// vertical input about world right, each scaled by the invert settings.
		Vector3 cameraVer = x * Vector3.up + y * Vector3.right;//カメラの上下左右角度調整

		GameObject itemHoge = itemObject.transform.Find("Item").gameObject;
		// The visible model is the first child of the Item node, and it turns around RotatePoint
		// rather than its own pivot.
		GameObject item = itemHoge.transform.GetChild(0).gameObject;
		item.transform.RotateAround (target.transform.position, cameraVer ,90 * Time.deltaTime);

		
		if(!oldButton1 && Input.GetButton("Fire1"))
		{
			AudioSource.PlayClipAtPoint(seKettei, itemObject.transform.position, SystemScript.volumeSE);//キャンセル用SE
			itemCamera.gameObject.SetActive(false);
			Destroy(itemObject);
			// oldButton1 is updated on this return path as well, so a held Fire1 is not read as a
			// new press in a later viewer.
			oldButton1 = Input.GetButton("Fire1");
			itemCamera.fieldOfView = 60f;
			return (1);
			

		}
		oldButton1 = Input.GetButton("Fire1");
			
		if(motonetaFlg)
		{
			if(!oldButton4 && Input.GetButton("Fire4"))
			{
				AudioSource.PlayClipAtPoint(seKettei, itemObject.transform.position, SystemScript.volumeSE);//キャンセル用SE	
				oldButton4 = Input.GetButton("Fire4");
				return (2);	
			}
			oldButton4 = Input.GetButton("Fire4");
		}
		return (-1);
	}
	
	public static bool IceAttack(DollScript dollScript)
	{
		if( dollScript.dollKind == DOLLKIND.HOURAI && HouraiIceEnable())
		{
			return true;
		}else{
			return false;
		}
	}
	
	//アリスの走りスピード　通常６　鳥居入手で7になる
	public static bool AliceRun()
	{
		return SpeedUpEnable();
	}
	public static float AliceSpeed()
	{
		if(SpeedUpEnable())
		{
			return 7f;
			
		}else{
			return 6f;
			
		}
	}
	

	/// <summary>
	/// Stock for one kind, in DOLLKIND-minus-one order. 0 adds the three SHANGHAI slots 0, 3 and 4,
	/// so stock {3,1,0,2,1} gives 6. Any other no returns -1.
	/// </summary>
	public static int dollStoreNumAll(int no)
	{
		switch(no)
		{
			case 0 :
				return GameDataScript.dollStoreNum[0] + GameDataScript.dollStoreNum[3] + GameDataScript.dollStoreNum[4];
			case 1 :
				return GameDataScript.dollStoreNum[1];
			case 2 :
				return GameDataScript.dollStoreNum[2];
			default :
				return -1;
		}
	}
	
	/// <summary>
	/// Random.Range with int arguments excludes its upper bound, so ran is 0–2 (0–1 for GOLYAT),
	/// matching the array sizes. Kinds without a voice array return null.
	/// </summary>
	public static AudioClip DollVoice(DOLLKIND dollKind)
	{
		switch(dollKind)
		{
			case DOLLKIND.SHANGHAI : 
				int max = 3;
				int ran = UnityEngine.Random.Range(0,max);
				return voiceShanghai[ran];
			case DOLLKIND.HOURAI  : 
				max = 3;
				ran = UnityEngine.Random.Range(0,max);
				return voiceHourai[ran];
			case DOLLKIND.LONDON  : 
				max = 3;
				ran = UnityEngine.Random.Range(0,max);
				return voiceLondon[ran];
			case DOLLKIND.OEDO  : 
				max = 3;
				ran = UnityEngine.Random.Range(0,max);
				return voiceOedo[ran];
			case DOLLKIND.GOLYAT  : 
				max = 2;
				ran = UnityEngine.Random.Range(0,max);
				return voiceGolyat[ran];
			default :
				return null;
		}
	}
	
	/// <summary>
	/// Draws num right-aligned at x with one digit texture per character, moving 24 pixels left per
	/// digit from the last. scaleTime is fixed at 1, so w and h are 0 and digits are drawn at their
	/// native size. For 305, the digits 5, 0 and 3 land at x−24, x−48 and x−72. Must be called from
	/// OnGUI, since GUI.DrawTexture is only valid there.
	/// </summary>
	public static void NumToTexture2D(float x ,float y,int num)
	{
		float scaleTime = 1f;
		string numText = num.ToString();
		int cnt = numText.Length;
		for(int i = cnt - 1;i > - 1;i --)
		{
			Texture2D numberTex = number[int.Parse(numText.Substring(i,1))];
			float h = (numberTex.height / 2) * (scaleTime - 1.0f);
			float w = (numberTex.width / 2) * (scaleTime - 1.0f);
			float wTime = numberTex.width * scaleTime;
			float hTime = numberTex.height * scaleTime;

			GUI.DrawTexture (new Rect (x -(cnt-i)*24 - w , y - h, wTime, hTime), numberTex);
		}
	}
	//カウントの表示　リストの場所を表示カウントも表示
	public static void NumToTexture2D2(int no, float x ,float y,int num,ref int numBk,ref float ritu)
	{
		// Like NumToTexture2D, but the digits pulse when the value changes. A new num resets ritu
		// to 0; ritu then grows by 2 per second while sin(ritu) ≥ 0, and the scale is sin(ritu) +
		// 1. That peaks at 2 near ritu 1.57 and falls back toward 1 by π. Past π the sine is
		// negative, growth stops and the scale stays just under 1. A ritu of exactly 99 gives
		// scale 1. The caller owns numBk and ritu and must keep them between frames.
		float scaleTime= 1f;
		if(num != numBk)
		{
			numBk = num;
			ritu = 0f;
		}
		//sinθが0以上の時は拡大縮小中である
		if(Mathf.Sin(ritu) >= 0){
			ritu += Time.deltaTime * 2;
		}
		if(ritu != 99f){scaleTime = Mathf.Sin(ritu) + 1;}
		string numText = num.ToString();
		int cnt = numText.Length;
		// Only non-negative values are drawn, which also keeps a minus sign from reaching
		// int.Parse as a digit.
		if(int.Parse(numText) >= 0){
			int j = 1;
			for(int i = cnt - 1;i > - 1;i --)
			{
				Texture2D numberTex = null;
				float TestureWidth = 0f;
				// no 0 draws number textures 18 pixels apart, and no 1 draws number2 textures 27
				// pixels apart; any other no draws nothing.
				switch(no)
				{
				case 0 : TestureWidth = 18f;
					numberTex = number[int.Parse(numText.Substring(i,1))];break;
				case 1 : numberTex = GameSystemScript.number2[int.Parse(numText.Substring(i,1))];
					TestureWidth = numberTex.width; 
					TestureWidth = 27f;break;
				}
				if(numberTex != null){
					// Half the extra width and height is subtracted, so each scaled digit stays
					// centred on its unscaled spot.
					float h = (numberTex.height / 2) * (scaleTime - 1.0f);
					float w = (numberTex.width / 2) * (scaleTime - 1.0f);
					float wTime = numberTex.width * scaleTime;
					float hTime = numberTex.height * scaleTime;
					GUI.DrawTexture (new Rect (x -TestureWidth*j - w , y - h, wTime, hTime), numberTex);
					j++;
				}
			}				
		}
	}

	//BGM再生（Global）
	public static void BGM(RECORD record,AudioSource audio)
	{
		// Loads the track for record from Resources and restarts the given AudioSource with it at
		// SystemScript.volumeBGM. NONE matches no case and leaves the path empty.
		string bgmKind = String.Empty;
		switch(record)
		{
			case RECORD.ROMANTICCHILDREN :
				bgmKind = "BGM/OPED";
				break;
			case RECORD.NINGYOSAIBAN :
				bgmKind = "BGM/AreaBGM";
				break;
			case RECORD.FUSHIGIALICE :
				bgmKind = "BGM/Dungeon1";
				break;
			case RECORD.GRIMOIRE :
				bgmKind = "BGM/Battle";
				break;
			case RECORD.AINOUTA :
				bgmKind = "BGM/ED";
				break;
			case RECORD.NINGYOSHI :
				bgmKind = "BGM/Dungeon2";
				break;
			case RECORD.MIND :
				bgmKind = "BGM/LastBattle";
				break;
		}
		
		bgmMain = Resources.Load(bgmKind ,typeof(AudioClip)) as AudioClip;

		audio.Stop();
		audio.clip = bgmMain;
		audio.loop = false;
		// loop is first set to false and then turned on for every record except AINOUTA.
		if(record != RECORD.AINOUTA)
		{
			audio.loop = true;
		}
		audio.volume = SystemScript.volumeBGM;
		audio.Play();
	}
	
	//全人形のカウント
	public static int DollCount()
	{
		// Counts only SHANGHAI, HOURAI and LONDON in the exist list; OEDO and GOLYAT are not
		// counted.
		int smallCount = 0;
		int blackCount = 0;
		int whileCount = 0;
		foreach(DollScript dollScript in dollExistDollScriptArray)
		{
			
			switch(dollScript.dollKind)
			{
				case DOLLKIND.SHANGHAI : 
					smallCount += 1;
				break;
				case DOLLKIND.HOURAI : 
					blackCount += 1;
				break;
				case DOLLKIND.LONDON : 
					whileCount += 1;
				break;
			}
		}
		return smallCount + blackCount + whileCount;		
	}
	
	public static void YajirusiTexSet()
	{
		// Resources.Load returns null when no asset exists at that path, so grYajirusi is null in
		// that case.
		string yajirusiPath = "Graphics/yajirusi";
		grYajirusi = Resources.Load(yajirusiPath,typeof(Texture2D)) as Texture2D;
	}
}
