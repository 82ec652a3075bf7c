/*
 * Holds the play state of one game in two forms. GameDataScript keeps it in static fields that any
 * script can read and write and that outlive scene loads. GameDataScript2 is a [Serializable]
 * instance with a near-matching set of fields, so the same state can be held as one object. The
 * lists are parallel but not identical: walkSpeed and trotSpeed exist only in the instance class.
 * FpsScript adds gameTime to the time since GameSystemScript.gameStartTime, so gameTime carries
 * play time in from before that start.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System;
using KGFUtils.Settings;

/// <summary>
/// Apart from the collections, no field here has an initializer. A new instance therefore starts
/// with zeros, false and null strings, unlike the statics, which start with day 1 and messageSpeed
/// 20.
/// </summary>
[Serializable]
public class GameDataScript2{
	public float messageSpeed;  // メッセージのスピード
	public float areaLapsedTime;  // エリアに入ってからの時間

	public int day;  // 町人形の製作数
	public string areaStageSceneNm;  // ステージシーン名（遷移時）
	public string areaObjectNm;  // TransferPointsScriptの名前（遷移時）
	public GameSystemScript.FLOORKIND floorKind;  // エリアのフロア種類
	public bool testFlg;  // テストフラグ
	/// <summary>
	/// walkSpeed and trotSpeed have no static counterpart in GameDataScript.
	/// </summary>
	public float walkSpeed;  // プレイヤーの歩きスピード
	public float trotSpeed;  // プレイヤーの小走りスピード
	public GameSystemScript.PLACEKIND placeKind;  // 場所 汎用
	public string nowAreaName;  // エリア名
	public int playerHp;  // プレイヤーのＨＰ
	public bool muteki;  // プレイヤー無敵フラグ
	public bool dataErase;

	/// <summary>
	/// Every collection is created empty at construction, so a fresh instance never holds a null
	/// list. ArrayList and Hashtable are untyped, so element types depend only on the code that
	/// fills them, and reading an element needs a cast.
	/// </summary>
	public System.Collections.ArrayList itemGetList = new System.Collections.ArrayList();  // アイテム取得リスト
	public System.Collections.ArrayList itemGetListDungeon = new System.Collections.ArrayList();  // アイテム取得リスト・ダンジョン
	public System.Collections.ArrayList itemGetListDay = new System.Collections.ArrayList();  // アイテム取得リスト・前日まで
	public System.Collections.ArrayList messagetEndList = new System.Collections.ArrayList();  // メッセージ停止可リスト
	public System.Collections.ArrayList barricadeEndList = new System.Collections.ArrayList();  // バリケードイベント停止可リスト
	/// <summary>
	/// dollStoreNum has five slots, while dollStoreNumDayStart, dollBornNum and dollLostNum have
	/// three. Any index above 2 on the three-slot arrays throws IndexOutOfRangeException.
	/// </summary>
	public int[] dollStoreNum = new int[5];  // お人形ストック数
	public int[] dollStoreNumDayStart = new int[3];  // お人形ストック数・日数回復時
	public System.Collections.ArrayList dollPlusItem = new System.Collections.ArrayList();  // お人形プラスのアイテムリスト
	/// <summary>
	/// Play time in seconds. The frame-rate display adds the seconds of the current session to it
	/// and prints hours, minutes and seconds.
	/// </summary>
	public float gameTime;  // ゲーム時間
	public int[] dollBornNum = new int[3];  // 戦ったことのある敵の数
	public int[] dollLostNum = new int[3];  // 破れた人形リスト
	public System.Collections.ArrayList markPlus = new System.Collections.ArrayList();  // マークプラス
	public int cameraZoom;  // カメラのズーム
	public int cameraDistance;  // カメラの位置（倍率）
	public System.Collections.ArrayList dollStageScriptArray = new System.Collections.ArrayList();  // 即ダンガードカメラのリスト
	public System.Collections.ArrayList areaEnemyDestroyList = new System.Collections.ArrayList();  // スポーンダンの破壊リスト
	public System.Collections.ArrayList areaMarkBoxDestroyList = new System.Collections.ArrayList();  // マーク箱の破壊リスト
	public int oedoNum;  // 呪いの数
	public int oedoNumMax;  // 最大呪いの数
	public int ten_MarkNum;  // 店マークの数
	public System.Collections.ArrayList bossList = new System.Collections.ArrayList();  // 撃破ボスリスト
	public int golyatNum;  // ゴリアテバッジの数
	public int golyatNumMax;  // ゴリアテバッジの数
	public System.Collections.ArrayList markList = new System.Collections.ArrayList();  // マーク獲得リスト
	public System.Collections.ArrayList archiveItemList = new System.Collections.ArrayList();  // アーカイブ獲得リスト
	/// <summary>
	/// Indexing this Hashtable with a key that was never added returns null rather than throwing,
	/// so readers must allow for a missing group.
	/// </summary>
	public System.Collections.Hashtable archiveGroupMaxNo = new System.Collections.Hashtable();  // アーカイブグループ番号の最大値
	public System.Collections.ArrayList archiveList = new System.Collections.ArrayList();  // 取得アーカイヴノートリスト
	public System.Collections.ArrayList archiveNewList = new System.Collections.ArrayList();  // 取得アーカイヴノートのNewフラグ付リスト
	public System.Collections.ArrayList archiveDayList = new System.Collections.ArrayList();  // アーカイヴノートデイリストリスト前日まで
	public int oedoRndCount;  // 呪い抽選用カウント
	public int p_MarkRndCount;  // Pマーク抽選用カウント
	public System.Collections.ArrayList shinarioEndList = new System.Collections.ArrayList();  // シナリオエンドリスト
	public System.Collections.ArrayList tutorialEndList = new System.Collections.ArrayList();  // チュートリアルエンドリスト
}

/// <summary>
/// Static fields exist once for the whole run and are shared by every component and scene. Values
/// set in one scene are still present after loading another, and nothing in this class resets them.
/// </summary>
public class GameDataScript : MonoBehaviour {
	public static GameSystemScript.FLOORKIND floorKind;  // エリアのフロア種類
	/// <summary>
	/// Only messageSpeed, areaLapsedTime, day, the two transition names and testFlg get explicit
	/// starting values. Every other scalar starts at zero or false, the enums start at their zero
	/// value, and nowAreaName starts as null.
	/// </summary>
	public static float messageSpeed = 20f;  // messsageのスピード
	public static float areaLapsedTime = 0;  // エリアに入ってからの時間
	public static int day = 1;  // 町人形の製作数
	public static string areaStageSceneNm = string.Empty;  // ステージシーン名（遷移時）
	public static string areaObjectNm = string.Empty;  // TransferPointsScriptの名前（遷移時）
	public static bool testFlg = false;
	public static GameSystemScript.PLACEKIND placeKind;  // 場所 汎用
	public static string nowAreaName;  // エリア名
	public static bool muteki;  // プレイヤー無敵フラグ
	public static bool dataErase;

	public static System.Collections.ArrayList itemGetList = new System.Collections.ArrayList();  // アイテム取得リスト
	public static System.Collections.ArrayList itemGetListDungeon = new System.Collections.ArrayList();  // アイテム取得リスト・ダンジョン
	public static System.Collections.ArrayList itemGetListDay = new System.Collections.ArrayList();  // アイテム取得リスト・前日まで
	public static System.Collections.ArrayList messagetEndList = new System.Collections.ArrayList();  // メッセージ停止可リスト
	public static System.Collections.ArrayList barricadeEndList = new System.Collections.ArrayList();  // バリケードイベント停止可リスト
	public static int[] dollStoreNum = new int[5];  // お人形ストック数
	public static int[] dollStoreNumDayStart = new int[3];  // お人形ストック数・日数回復時
	public static System.Collections.ArrayList dollPlusItem = new System.Collections.ArrayList();  // お人形プラスのアイテムリスト
	/// <summary>
	/// playerHp starts at 0, like the other unset ints, until other code assigns it.
	/// </summary>
	public static int playerHp;  // プレイヤーのＨＰ
	public static float gameTime;  // ゲーム時間
	public static int[] dollBornNum = new int[3];  // 戦ったことのある敵の数
	public static int[] dollLostNum = new int[3];  // 破れた人形リスト
	public static System.Collections.ArrayList markPlus = new System.Collections.ArrayList();  // マークプラスアップリスト
	public static System.Collections.ArrayList dollStageScriptArray = new System.Collections.ArrayList();  // 即ダンガードカメラのリスト
	public static int cameraZoom;  // カメラのズーム
	public static int cameraDistance;  // カメラの位置（倍率）
	public static System.Collections.ArrayList areaEnemyDestroyList = new System.Collections.ArrayList();  // スポーンダンの破壊リスト
	public static System.Collections.ArrayList areaMarkBoxDestroyList = new System.Collections.ArrayList();  // マーク箱の破壊リスト
	public static int oedoNum;  // 呪いの数
	public static int oedoNumMax;  // 最大呪いの数
	public static int ten_MarkNum;  // 店マークの数
	public static System.Collections.ArrayList bossList = new System.Collections.ArrayList();  // 撃破ボスリスト
	public static int golyatNum;  // ゴリアテバッジの数
	public static int golyatNumMax;  // ゴリアテバッジの数
	public static System.Collections.ArrayList markList = new System.Collections.ArrayList();  // マーク獲得リスト
	public static System.Collections.ArrayList archiveItemList = new System.Collections.ArrayList();  // アーカイブ獲得リスト
	public static System.Collections.Hashtable archiveGroupMaxNo = new System.Collections.Hashtable();  // アーカイブグループ番号の最大値
	public static System.Collections.ArrayList archiveList = new System.Collections.ArrayList();  // 取得アーカイヴノートリスト
	public static System.Collections.ArrayList archiveNewList = new System.Collections.ArrayList();  // 取得アーカイヴノートのNewフラグ付リスト
	public static System.Collections.ArrayList archiveDayList = new System.Collections.ArrayList();  // アーカイヴノートデイリストリスト前日まで
	public static int oedoRndCount;  // 呪い抽選用カウント
	public static int p_MarkRndCount;  // Pマーク抽選用カウント
	public static System.Collections.ArrayList shinarioEndList = new System.Collections.ArrayList();  // シナリオエンドリスト
	public static System.Collections.ArrayList tutorialEndList = new System.Collections.ArrayList();  // チュートリアルエンドリスト
}
