/*
 * Runs the end-of-day scene as a state machine keyed on nextIndex. Update advances it on Fire1
 * presses and timers, and OnGUI draws the screen for the same value, so the two switches must keep
 * matching cases. The flow shows the day's items (0) and the doll stock table (1). It then loops
 * fade-in, visual-novel playback and fade-out (2–5) while GameDataScript.archiveDayList has
 * entries, followed by a save prompt (6, 7) and a final screen (8). A Fire1 press on 8 fades
 * screen and audio; once FadeControlScript reports inactive, Update loads either Credit or
 * GameDataScript.areaObjectNm, while the camera orbits the House-tagged object each frame.
 */
using UnityEngine;
using System.Collections;

public class SearchEndScript : ArchiveBasicScript {
	
	public GUISkin guiSkin;
	/// <summary>
	/// Cursor of the save prompt in phase 6, kept in the range 0–1 (0 for the first option, 1 for
	/// the second); phase 1 resets it to 0 before the prompt can appear.
	/// </summary>
	private int index = 0; // VN用現在のページ番号
	/// <summary>
	/// Current phase; Update and OnGUI both switch on it, and a value outside 0–8 makes both
	/// switches do nothing.
	/// </summary>
	private int nextIndex = 0; // VN用次のページ番号
	
	/// <summary>
	/// Scratch Hashtable reused by Start and OnGUI; it only holds whichever item record was handled
	/// last.
	/// </summary>
	private Hashtable ht = new Hashtable();
	/// <summary>
	/// One ItemData Hashtable per entry of GameDataScript.itemGetListDay, in list order; OnGUI
	/// phase 0 reads each record's NAME key.
	/// </summary>
	private ArrayList itemDayGameObject = new ArrayList();
	private Texture2D title;
	
	private int archiveNewListCount; // Archive.NewListの初期数
	
	// カメラ用
	private GameObject target; // カメラの注視点
	public float angle;        // カメラの角度
	/// <summary>
	/// Horizontal distance of the orbiting camera from its aim point.
	/// </summary>
	public float radius = 5; // ビュー（半径）
	// フェードアウト用
	private AudioSource fadeoutAudio; // 再生中の楽曲
	private FadeControlScript fadeControlScript; // フェードコントロールスクリプト
	/// <summary>
	/// Set in phase 8 on the path back to the area scene; while set, Update only waits for the fade
	/// to finish.
	/// </summary>
	private bool fadeoutFlg = false;	// フェードアウト用フラグ
	/// <summary>
	/// Like fadeoutFlg but leads to the Credit scene; if both were set, fadeoutFlg would win
	/// because Update checks it first.
	/// </summary>
	private bool toEndFadeoutFlg = false;	// フェードアウト用フラグ
	
	private Camera camera;
	
	// Use this for initialization
	void Start () {
		
		// フェードコントロールスクリプト、コンポーネント取得
		fadeControlScript = GameObject.Find ("FadeControl").GetComponent<FadeControlScript>();
		// フェードイン
		fadeControlScript.fade (1f, new Color (0f, 0f, 0f, 1f), new Color (0f, 0f, 0f, 0f));
		
		// フェードアウト用にゲームオブジェクト取得
		target = GameObject.FindWithTag("House");
		// Cached once; Update moves this camera every frame, so the scene needs a
		// MainCamera-tagged object with a Camera and a House-tagged target.
		camera = GameObject.FindWithTag("MainCamera").camera;
		
		// タイトルグラフィック読込
		string grFileName = "Graphics/title";
		title = Resources.Load (grFileName, typeof(Texture2D)) as Texture2D;
		
		// BGMをOPEDにする
		string fileName = "BGM/OPED";
		GameSystemScript.bgmMain = Resources.Load ( fileName, typeof(AudioClip)) as AudioClip;
		GameSystemScript.BGM (GameSystemScript.RECORD.ROMANTICCHILDREN, audio);
		
		// アーカイブバックグラウンドグラフィック読込(ステージクリア時点で読み込まれてるが万一読み込まれて無い場合のみ)
		if (grArchiveBack == null) {
			grFileName = "Graphics/ArchiveBack";
			grArchiveBack = Resources.Load (grFileName, typeof(Texture2D)) as Texture2D;
		} // if
		
		// 戦利品取得用
		foreach( GameSystemScript.ITEMKIND key in GameDataScript.itemGetListDay ){
			// Each key is turned into its item record once here, so OnGUI does not look items up
			// every frame.
			ht = GameSystemScript.ItemData( key );
			itemDayGameObject.Add( ht );
		} // foreach
		
	} // Start
	
	// Update is called once per frame
	void Update () {
		// The two fade flags are checked first; while either is set, input, phase logic and the
		// camera code below are skipped, so the camera stops during the final fade.
		if( fadeoutFlg ){
			// フェード中=フェードアウトしてシーンチェンジ
			if( !fadeControlScript.isActive() )
			{
				// 地図画面ロード
				Application.LoadLevel( GameDataScript.areaObjectNm );
			}
			return;
		} // if
		if( toEndFadeoutFlg ){
			// フェード中=フェードアウトしてシーンチェンジ
			if( !fadeControlScript.isActive() )
			{
				Application.LoadLevel( "Credit" );
			}
			return;
		} // if
		
		// メニュー更新
		if (nextIndex != 6) {
			// 左右キー
			if( Input.GetAxisRaw( "Horizontal" ) * SystemScript.horizontalInvert >= 1 )
				angle += 0.01f * Time.deltaTime * 60;
			// Holding left or right turns the orbit by 0.01 rad per 60 fps frame (0.6 rad/s at any
			// frame rate); this is disabled in phase 6.
			if( Input.GetAxisRaw( "Horizontal" ) * SystemScript.horizontalInvert <= -1 )
				angle -= 0.01f * Time.deltaTime * 60;
		} // if
		switch (nextIndex) {
		case 0:
			// 決定キー
			if( !GameSystemScript.oldButton1 && Input.GetButton ("Fire1")){
				// 決定SE再生
				AudioSource.PlayClipAtPoint( GameSystemScript.seKettei, transform.position,SystemScript.volumeSE );
				
				nextIndex = 1;
			} // if
			// Stored every frame so a press only counts on the frame the button goes from up to
			// down; oldButton1 is a shared static, so a button already held on arrival does not
			// count.
			GameSystemScript.oldButton1 = Input.GetButton ("Fire1");
			break;
		case 1:
			// カーソル移動
			// 決定キー
			if( !GameSystemScript.oldButton1 && Input.GetButton ("Fire1")){
				// 決定SE再生
				AudioSource.PlayClipAtPoint( GameSystemScript.seKettei, transform.position, SystemScript.volumeSE );
				
				// The day counter advances here, before playback and the save prompt, so a save in
				// phase 6 stores the new day.
				GameDataScript.day++; // ゲーム保存用日付進める
				index = 0; // カーソルを最初の位置に戻す
				// 同じ一日内に回想リストがあれば回想へ進め、無ければメニューへ☆
				if( GameDataScript.archiveDayList.Count > 0 ){
					nextIndex = 2; // 二日目VNへ移行
				} else {
					// With nothing to play back, go straight to phase 8 when shinarioEndList
					// contains 37, otherwise to the save prompt.
					if(GameDataScript.shinarioEndList.Contains(37)){
						nextIndex = 8;
					} else {
						nextIndex = 6; // メニューのどこかへ移行// ゲームオーバーはそのままスルースキップしてるのでここには来ない☆
					} // if
				} // if
			} // if
			GameSystemScript.oldButton1 = Input.GetButton ("Fire1");
			break;
		case 2:
			// フェードイン
			alpha += Time.deltaTime;
			// alpha rises by Time.deltaTime, so the background fades in over about one second; the
			// VN page state (pageNo, textX, newPage) is then reset for a fresh playback.
			if( alpha >= 1 ){
				nextIndex = 3;
				pageNo = 0;
				alpha = 0;
				textX = textXBase;
				newPage = true;
			} // if
			break;
		case 3:
			// インデックスNoでDAYからVN先で表示
			archiveMemo.Clear();
			if( GameDataScript.archiveDayList.Count > 0 ){
				pageNo = 0;
				// Each pass plays the first entry of archiveDayList; for example 1234567 % 100000
				// gives 34567 as the number passed to ArchiveMemoGet.
				sNoGroupRenNo = (int)GameDataScript.archiveDayList[0]; // とりあえずVN先頭ナンバー
				int iGroupNo1 = sNoGroupRenNo % 100000; // グループＮｏ取得
				archiveMemo = ArchiveShinarioScript.ArchiveMemoGet( iGroupNo1 );
				
				nextIndex = 4;
			} else {
				nextIndex = 5;
			} // if
			break;
		case 4:
			// VN進める
			if( ArchiveUpdate() ){
				alpha = 1;
				nextIndex = 5;
			} // if
			break;
		case 5:
			// フェードアウト
			alpha -= Time.deltaTime;
			if( alpha <= 0 ){
				// Phases 2–5 repeat while archiveDayList has entries, so this loop ends only once
				// the list is empty.
				if( GameDataScript.archiveDayList.Count > 0 ){
					alpha = 0;
					nextIndex = 2; // まだあれば最初へ戻してフェードイン
				} else {
					alpha = 0;
					if(!GameDataScript.shinarioEndList.Contains (37)){
						nextIndex = 6; // メニューのどこかへ移行
					} else {
						nextIndex = 8;
					} // if
				} // if
			} // if
			break;
		case 6:
			// カーソル移動
			// 上キー
			if( GameSystemScript.oldVertical != Input.GetAxisRaw( "Vertical" ) * SystemScript.verticalInvert && Input.GetAxisRaw( "Vertical" ) * SystemScript.verticalInvert >= 1 && index > 0 ){
				// カーソル移動SE再生
				AudioSource.PlayClipAtPoint( GameSystemScript.seCurMove, transform.position,SystemScript.volumeSE );
				
				index--;
			} // if
			// 下キー
			if( GameSystemScript.oldVertical != Input.GetAxisRaw( "Vertical" ) * SystemScript.verticalInvert && Input.GetAxisRaw( "Vertical" ) * SystemScript.verticalInvert <= -1 && index < 1 ){
				// カーソル移動SE再生
				AudioSource.PlayClipAtPoint( GameSystemScript.seCurMove, transform.position,SystemScript.volumeSE );
				
				index++;
			} // if
			// 値整理
			GameSystemScript.oldVertical = Input.GetAxisRaw( "Vertical" ) * SystemScript.verticalInvert;
			
			// 決定キー
			if( !GameSystemScript.oldButton1 && Input.GetButton ("Fire1") ){
				// 決定SE再生
				AudioSource.PlayClipAtPoint( GameSystemScript.seKettei, transform.position,SystemScript.volumeSE );

				// Runs for both choices and before SaveData, so a save stores the state after this
				// call.
				GameSystemScript.DayStartInitialize(); // 日を進める処理

				// はいの場合はセーブ後に次回に移行
				if( index == 0 ){
					GameSystemScript.SaveData( GameSystemScript.selectFileNo ); // 継続セーブ
					// The first choice goes to phase 7 now and Time1 adds one more after 2
					// seconds, reaching 8; the second choice jumps from 6 to 8 directly.
					StartCoroutine( Time1( 2 ) );
					nextIndex++;
				} else {
					// いいえの場合は次回に移行
					nextIndex += 2;
				} // if
			} // if
			GameSystemScript.oldButton1 = Input.GetButton ("Fire1");
			break;
		case 7:
			// Phase 7 only waits for Time1; input is ignored.
			break;
		case 8:
			// AでEndへ
			if(!GameSystemScript.oldButton1 && Input.GetButton ("Fire1"))
			{
				// 決定SE再生
				if(GameDataScript.shinarioEndList.Contains(37)){
					// Endへ
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position,SystemScript.volumeSE);
					GameSystemScript.isAliceControllable = true;	// 操作可能
					GameSystemScript.isControllable = true;		// 操作可能
					
					// フェードアウト処理
					fadeoutAudio = GameObject.Find ("SearchEnd").audio;
					fadeControlScript = GameObject.Find ("FadeControl").GetComponent<FadeControlScript>();
					// Fades from clear to opaque black over 1 second and fades the SearchEnd
					// object's audio; Update then loads Credit once the fade is inactive.
					fadeControlScript.fade (1f, new Color (0f, 0f, 0f, 0f), new Color (0f, 0f, 0f, 1f));	// フェードアウト
					fadeControlScript.AudioFadeout( fadeoutAudio, 1f );
					toEndFadeoutFlg = true; 	// フェードフラグオン、シーン終了
					
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				} else {
					// メニュに戻る
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position,SystemScript.volumeSE);
					
					// フェードアウト処理
					fadeoutFlg = true;
					// Same fade but with this object's own AudioSource; fadeoutFlg then leads to
					// loading areaObjectNm.
					fadeControlScript.fade (1f, new Color (0f, 0f, 0f, 0f), new Color (0f, 0f, 0f, 1f));	// フェードアウト
					fadeControlScript.AudioFadeout( audio, 1f );
					GameSystemScript.isAliceControllable = true;	// 操作可能
					GameSystemScript.isControllable = true;		// 操作可能
				} // if
			} // if
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			break;
		} // switch
		// カメラの視点を注視点に向ける
		Vector3 pos = new Vector3(target.transform.position.x, target.transform.position.y + 11, target.transform.position.z);
		camera.transform.LookAt(pos);
		
		// カメラを回転する
		camera.transform.position = new Vector3(pos.x + Mathf.Cos(angle) * radius, pos.y + -13, pos.z + Mathf.Sin(angle) * radius);
		// Slow automatic orbit of 0.0005 rad per 60 fps frame, about 0.03 rad/s.
		angle += 0.0005f * Time.deltaTime * 60;
		
	} // Update
	
	void OnGUI(){
		
		GUI.skin = guiSkin;
		// Scales a 1280×720 layout to the real screen, so every Rect below is in that virtual
		// space.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280.0f, Screen.height / 720.0f, 1));
		
		switch (nextIndex) {
		case 0:
			if( itemDayGameObject.Count > 0 ){
				GUI.color = Color.black;
				// Each label is drawn twice, black one unit down-right and white on top, giving a
				// shadow; the rest of OnGUI uses the same pattern.
				GUI.Label( new Rect( 511, 51, 300, 100 ), "戦利品" );
				GUI.color = Color.white;
				GUI.Label( new Rect( 510, 50, 300, 100 ), "戦利品" );
				
				// Item names are listed in rows 40 units apart, starting at y=100.
				for( int i = 0 ; i < itemDayGameObject.Count ; i++ ){
					ht = (Hashtable)itemDayGameObject[i];
					GUI.color = Color.black;
					GUI.Label( new Rect( 501, 100 + i * 40 + 1, 500, 100 ), ht[ "NAME" ].ToString() );
					GUI.color = Color.white;
					GUI.Label( new Rect( 500, 100 + i * 40, 500, 100 ), ht[ "NAME" ].ToString() );
				} // for
			} else {
				GUI.color = Color.black;
				GUI.Label( new Rect( 491, 311, 300, 100 ), "戦利品　なし" );

				GUI.color = Color.white;
				GUI.Label( new Rect( 490, 310, 300, 100 ), "戦利品　なし" );
			} // if
			break;
		case 1 :
			// ちょっと黒く表示
			GUI.color = Color.black;
			GUI.Label( new Rect(411, 251, 300, 100), "始まり" );
			GUI.Label( new Rect(561, 251, 300, 100), "▶" );
			GUI.Label( new Rect(611, 251, 300, 100), "終わり" );
			GUI.Label( new Rect(1011, 251, 300, 100), "(増減)" );
			// 白い文字を表示
			GUI.color = Color.white;
			GUI.Label( new Rect(410, 250, 300, 100), "始まり" );
			GUI.Label( new Rect(560, 250, 300, 100), "▶" );
			GUI.Label( new Rect(610, 250, 300, 100), "終わり" );
			GUI.Label( new Rect(1010, 250, 300, 100), "(増減)" );
			
			// リストでアイテムの数値変化表示=開始時＆終了時＆変化数☆
			for( int i = 0 ; i < GameDataScript.dollStoreNumDayStart.Length ; i++ ){
				// Doll kinds are the array index plus one, so dollStoreNumDayStart[0] pairs with
				// DOLLKIND value 1.
				GameSystemScript.DOLLKIND doll = (GameSystemScript.DOLLKIND)(i+1);
				string dollName = GameSystemScript.GetDollName( doll );
				
				// ちょっと黒く表示
				GUI.color = Color.black;
				// Current total minus day-start count; a negative value is shown negated with the
				// decrease label, e.g. 10 then 7 gives −3 shown as 3; zero shows 0 with no label.
				int chgStoreNum = GameSystemScript.dollStoreNumAll( i ) - GameDataScript.dollStoreNumDayStart[ i ];
				string plusMinus = string.Empty;
				if( chgStoreNum > 0 ){
					// プラス
					plusMinus = "(増加)";
				} // if
				if( chgStoreNum < 0 ){
					// マイナス
					chgStoreNum = -chgStoreNum;
					plusMinus = "(減少)";
				} // if
				GUI.Label( new Rect(281, 370 + i * 50 + 1, 300, 100), dollName );
				GUI.Label( new Rect(421, 370 + i * 50 + 1, 300, 100), GameDataScript.dollStoreNumDayStart[ i ].ToString().PadLeft( 4 ) );
				GUI.Label( new Rect(621, 370 + i * 50 + 1, 300, 100), GameSystemScript.dollStoreNumAll( i ).ToString().PadLeft( 4 ) );
				GUI.Label( new Rect(1011, 370 + i * 50 + 1, 300, 100), chgStoreNum.ToString().PadLeft( 4 ) );
				GUI.Label( new Rect(901, 370 + i * 50 + 1, 300, 100), plusMinus.ToString().PadLeft( 4 ) );
				// 白い文字を表示
				GUI.color = Color.white;
				GUI.Label( new Rect(280, 370 + i * 50, 300, 100), dollName );
				GUI.Label( new Rect(420, 370 + i * 50, 300, 100), GameDataScript.dollStoreNumDayStart[ i ].ToString().PadLeft( 4 ) );
				GUI.Label( new Rect(620, 370 + i * 50, 300, 100), GameSystemScript.dollStoreNumAll( i ).ToString().PadLeft( 4 ) );
				GUI.Label( new Rect(900, 370 + i * 50, 300, 100), plusMinus );
				GUI.Label( new Rect(1010, 370 + i * 50, 300, 100), chgStoreNum.ToString().PadLeft( 4 ) );
			} // for
			
			break;
		case 2:
			// alpha is the value Update is raising in phase 2, giving the fade-in.
			GUI.color = new Color (1, 1, 1, alpha);
			GUI.DrawTexture(new Rect (0, 0, 1280, 720), grArchiveBack); // 背景描写
			break;
		case 3:
			GUI.color = new Color (1, 1, 1, 1);
			GUI.DrawTexture(new Rect (0, 0, 1280, 720), grArchiveBack); // 背景描写
			break;
		case 4:
			// VN表示
			// ArchiveBasicScriptから
			ArchiveView( grArchiveBack, fadeControlScript ); // 一応引数☆
			break;
		case 5:
			GUI.color = new Color (1, 1, 1, alpha);
			GUI.DrawTexture (new Rect (0, 0, 1280, 720), grArchiveBack); // 背景描写
			break;
		case 6 :
			// ちょっと黒く表示
			GUI.color = Color.black;
			GUI.Label( new Rect(551, 251, 300, 100), "保存しますか？" );
			GUI.Label( new Rect(631, 311, 300, 100), "はい" );
			GUI.Label( new Rect(631, 371, 300, 100), "いいえ" );
			// 白い文字を表示
			GUI.color = Color.white;
			GUI.Label( new Rect(550, 250, 300, 100), "保存しますか？" );
			GUI.Label( new Rect(630, 310, 300, 100), "はい" );
			GUI.Label( new Rect(630, 370, 300, 100), "いいえ" );
			// 黄色い矢印表示
			// 決定：はい
			if( index == 0 )
				GUI.DrawTexture( new Rect( 560, 305, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height ), GameSystemScript.grYajirusi );
			// 決定：いいえ
			if( index == 1 )
				GUI.DrawTexture( new Rect( 560, 365, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height ), GameSystemScript.grYajirusi );
			break;
		case 7 :
			// ちょっと黒く表示
			GUI.color = Color.black;
			GUI.Label( new Rect(551, 311, 300, 100), "少女保存中・・・" );
			// 白い文字を表示
			GUI.color = Color.white;
			GUI.Label( new Rect(550, 310, 300, 100), "少女保存中・・・" );
			break;
		case 8 :
			// Same test as Update's phase 8, so the label matches what the next press will do.
			if(GameDataScript.shinarioEndList.Contains(37)){
				// ちょっと黒く表示
				GUI.color = Color.black;
				GUI.Label( new Rect(571, 311, 300, 100), "終了" );
				// 白い文字を表示
				GUI.color = Color.white;
				GUI.Label( new Rect(570, 310, 300, 100), "終了" );
			} else {
				// ちょっと黒く表示
				GUI.color = Color.black;
				GUI.Label( new Rect(571, 311, 300, 100), "つぎの日へ" );
				// 白い文字を表示
				GUI.color = Color.white;
				GUI.Label( new Rect(570, 310, 300, 100), "つぎの日へ" );
			} // if
			break;
		} // switch
		
	} // OnGUI
	
	// 一定時間後に次へ進める
	IEnumerator Time1( float time ){
		// The increment moves phase 7 to 8, since the scene stays in phase 7 until this wait ends.
		yield return new WaitForSeconds( time );
		nextIndex++;
	} // Time1
	
} // SearchEndScript
