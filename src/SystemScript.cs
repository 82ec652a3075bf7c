/*
 * Holds the player's settings in two forms: static fields in SystemScript, and a [Serializable]
 * SystemScript2 instance with the same fields. GameBaseScript fills the statics from the settings
 * file or from defaults and saves them when the invert keys are pressed. FpsScript reads fpsFlg.
 */
using UnityEngine;
using System.Collections;
using KGFUtils.Settings;

[System.Serializable]
public class SystemScript2 {
	public int verticalInvert; // 上下逆
	public int horizontalInvert; // 左右逆
	public float volumeBGM; // 音楽ボリューム
	public float volumeSE; // 効果音ボリューム
	public int selectDataHold; // セーブデータ記憶用
	public bool tutorial; // チュートリアル不要
	public int minimap; // ミニマップ不要
	public bool bloom; // ブルーム不要
	public bool antialiasing; // アンチエイリアス不要
	public bool fpsFlg; // FPS不要
	public bool voiceFlg; // ボイスのON/OFF
	public System.Collections.ArrayList recordGetList = new System.Collections.ArrayList();  // 取得レコードリスト
	public bool clearFlg1; // クリアフラグ
	public bool clearFlg2; // クリアフラグ２
	public bool clearFlg3; // クリアフラグ３
	public bool clearFlg; // クリアフラグ
}

public class SystemScript : MonoBehaviour {

	/// <summary>
	/// The defaults set these to 1, and the V and H keys flip their sign, so those paths keep them
	/// at 1 or -1.
	/// </summary>
	public static int verticalInvert; // 上下逆
	public static int horizontalInvert; // 左右逆
	public static float volumeBGM; // 音楽ボリューム
	public static float volumeSE; // 効果音ボリューム
	public static int selectDataHold; // セーブデータ記憶用
	public static bool tutorial; // チュートリアル不要
	public static int minimap; // ミニマップ不要
	public static bool bloom; // ブルーム不要
	public static bool antialiasing; // アンチエイリアス不要
	/// <summary>
	/// FpsScript copies this only in Start2, so a later change reaches the counter only after
	/// Start2 runs again.
	/// </summary>
	public static bool fpsFlg; // FPS不要
	public static bool voiceFlg; // ボイスのON/OFF
	public static System.Collections.ArrayList recordGetList = new System.Collections.ArrayList();  // 取得レコードリスト
	public static bool clearFlg1; // クリアフラグ
	public static bool clearFlg2; // クリアフラグ２
	public static bool clearFlg3; // クリアフラグ３
	public static bool clearFlg; // クリアフラグ
}
