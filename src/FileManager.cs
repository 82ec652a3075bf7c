/*
 * Runs the title and file-select screen as a three-mode menu: save slot selection, an options
 * editor and a sound test. Update reads input and changes state; OnGUI draws the current mode and
 * also moves the camera. The two share `mode`, `index`, `deleteState` and `alpha`. FileAllRead
 * fills the per-slot summary arrays from disk at start and again after a deletion. Settings live
 * in static SystemScript fields and are persisted through GameSystemScript. Edge detection for
 * buttons and axes uses the static oldVertical, oldHorizontal, oldButton1 and oldButton2 fields on
 * GameSystemScript, so this script shares them with other scripts.
 */
using UnityEngine;

public class FileManager : MonoBehaviour {
	
	/// <summary>
	/// Picks which menu Update handles and OnGUI draws; OPTION and SOUND always return to NORMAL
	/// with the cursor on the row that opened them.
	/// </summary>
	private enum MODE {
		NORMAL, OPTION, SOUND
	}
	
	/// <summary>
	/// Parallel per-slot arrays for the three save slots, indexed 0 to 2 and filled by FileAllRead;
	/// day, itemNum and gameTime are only meaningful where fileExist is true.
	/// </summary>
	private bool[] fileExist = new bool[3];
	private int[] day = new int[3];
	private int[] itemNum = new int[3];
	private string[] gameTime = new string[3];

	public GUISkin guiSkin;
	/// <summary>
	/// Cursor row, read differently per mode: 0-6 in NORMAL (0-2 slots, 3 options, 4 sound, 5
	/// delete, 6 quit), 0-9 in OPTION, 0-7 in SOUND, and 0-1 in the deletion confirm prompt.
	/// </summary>
	private int index = 0;
	/// <summary>
	/// Holds the slot chosen for deletion while the confirm prompt reuses `index` for its two rows,
	/// and restores the cursor afterwards.
	/// </summary>
	private int indexBk = 0;
	private int indexHorizontal = 0;
	private Texture2D title;
	private Texture2D waku;
	private FileManager.MODE mode = MODE.NORMAL;
	/// <summary>
	/// Deletion sub-state of NORMAL mode: 0 is the plain menu, 1 is choosing a slot to delete, and
	/// 2 is the confirm prompt for slot `indexBk`.
	/// </summary>
	private int deleteState;
	/// <summary>
	/// These backups are copied when OPTION mode opens, so cancelling with Fire2 can put every
	/// setting back as it was.
	/// </summary>
	private float volumeBGMBk;
	private float volumeSEBk;
	private bool tutorialBk;
	private int minimapBk;
	private bool bloomBk;
	private bool antialiasingBk;
	private bool fpsFlgBk;
	private bool voiceFlgBk;
	
	/// <summary>
	/// Opacity for most menu text and textures; Update raises it by deltaTime each frame, so the
	/// menu fades in over about one second and then stays at 1.
	/// </summary>
	private float alpha;

	//カメラ関連
	private GameObject target;
	/// <summary>
	/// Horizontal distance of the orbiting camera from the target; OnGUI also places the camera 15
	/// units above the target.
	/// </summary>
	public float radius = 15.0f;
	/// <summary>
	/// Orbit angle in radians; the player turns it in NORMAL mode and OnGUI advances it slowly on
	/// each repaint.
	/// </summary>
	public float angle = 0;
	private Camera camera;
	
	/// <summary>
	/// Set when the scene load starts, so OnGUI shows the loading label during the final frame.
	/// </summary>
	private bool loadFlg = false;

	//フェードコントロールスクリプト
	private FadeControlScript fadeControlScript;
	/// <summary>
	/// While set, Update ignores all input and only waits for the fade-out to finish before
	/// changing scene; toEndFlg does the same before quitting.
	/// </summary>
	private bool fadeoutFlg;
	private bool toEndFlg;

	// Use this for initialization
	void Start () {

		mode = MODE.NORMAL;
		
		// The scene must contain a "FadeControl" object with a FadeControlScript, or this lookup
		// throws; the call fades from opaque black to clear over one second.
		fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
		fadeControlScript.fade( 1.0f, new Color(0.0f,0.0f,0.0f,1.0f), new Color(0.0f,0.0f,0.0f,0.0f));

        // The camera orbit in OnGUI reads `target` each call, so the scene needs a House-tagged
        // object and a MainCamera-tagged camera.
        target = GameObject.FindWithTag( "House" );
        camera = GameObject.FindWithTag("MainCamera").camera;

        alpha = 0.0f;

		// Starts the title BGM on this object's AudioSource; the SOUND mode handlers restart the
		// same track when leaving it.
		GameSystemScript.BGM (GameSystemScript.RECORD.ROMANTICCHILDREN,audio);

		string dirTitle = "Graphics/title";
		title = Resources.Load(dirTitle, typeof(Texture2D)) as Texture2D;
		
		string dirWaku = "Graphics/waku";
		waku = Resources.Load(dirWaku, typeof(Texture2D)) as Texture2D;
		
		GameSystemScript.YajirusiTexSet();
		
		// Reads every slot before the first OnGUI, so the slot summaries are already filled on the
		// first frame.
		FileAllRead();
		
		// Puts the cursor back on the slot last chosen, which the start-game branch saves in
		// system data.
		index = SystemScript.selectDataHold;
		
	}

	// Update is called once per frame
	void Update () {
	
		// Once a slot is chosen, nothing else runs until the fade reports inactive; then the stage
		// scene whose name GameDataScript holds at that moment is loaded.
		if( fadeoutFlg ) {
			if( !fadeControlScript.isActive() ) {
				loadFlg = true;
				Application.LoadLevel( GameDataScript.areaStageSceneNm );
			}
			return;
		}
		
		// Quit follows the same pattern: Update waits for the fade-out and then calls
		// Application.Quit.
		if( toEndFlg ) {
			if( !fadeControlScript.isActive() ) {
				Application.Quit();
			}
			return;
		}

        // Ramps alpha up by frame time and clamps it at 1; for example, at 60 fps it gains about
        // 0.017 per frame and reaches 1 after about 60 frames.
        if (alpha >= 1.0f){
            alpha = 1.0f;
        } else {
            alpha +=  Time.deltaTime;
        }
		
		switch (mode) {
		
		case MODE.OPTION:
			// カーソル変更
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1.0f) {
				if (index > 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					index--;
				} else if (index == 0) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					// Unlike NORMAL and SOUND, the options list wraps: up from row 0 goes to 9,
					// and down from row 9 (below) goes to 0.
					index = 9;
				}
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1.0f) {
				if (index < 9) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					index++;
				} else if (index == 9) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					index = 0;
				}
			}
			// Stores this frame's axis after both checks; if it were stored first, both
			// comparisons would see no change and the cursor could never move.
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			
			// ボリューム調整
			if (index < 2) {
				// Pressing Fire1 on the SE row only plays the decide sound at the current SE
				// volume as a test; on the BGM row it does nothing.
				if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1") && index == 1) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				if( Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f) {
					// Only BGM changes are applied straight to this AudioSource; SE volume is
					// passed as the volume argument of each PlayClipAtPoint call.
					if( index == 0 ) {
						if( SystemScript.volumeBGM >= 1.0f ) {
							SystemScript.volumeBGM = 1.0f;
							audio.volume = SystemScript.volumeBGM;
						} else {
							SystemScript.volumeBGM += 0.5f * Time.deltaTime;
							audio.volume = SystemScript.volumeBGM;
						}
					} else {
						if( SystemScript.volumeSE >= 1.0f ) {
							SystemScript.volumeSE = 1.0f;
						} else {
							SystemScript.volumeSE += 0.5f * Time.deltaTime;
						}
					}
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f){
					if( index == 0 ) {						
						if( SystemScript.volumeBGM <= 0.0f ) {
							SystemScript.volumeBGM = 0.0f;
							audio.volume = SystemScript.volumeBGM;
						} else {
							SystemScript.volumeBGM -= 0.5f * Time.deltaTime;
							audio.volume = SystemScript.volumeBGM;
						}
					} else {
						if( SystemScript.volumeSE <= 0.0f ) {
							SystemScript.volumeSE = 0.0f;
						} else {
							SystemScript.volumeSE -= 0.5f * Time.deltaTime;
						}
					}
				}
			}
			
			
			// チュートリアル
			if(index == 2){
				// These on/off rows are checked every frame, but each one fires only while the
				// value is still on the other side, so holding right gives one sound and one
				// change. Right sets the flag false and left sets it true, matching OnGUI, which
				// draws the enabled label to the left.
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.tutorial){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.tutorial = false;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && !SystemScript.tutorial){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.tutorial = true;
				}
			}
			
			// ミニマップ
			if(index == 3){
				// Minimap has three values, 0 to 2, stepped once per push using oldHorizontal, and
				// stops at both ends without wrapping.
				if(GameSystemScript.oldHorizontal != Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert && Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.minimap < 2){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.minimap ++;
				}
				if(GameSystemScript.oldHorizontal != Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert && Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && SystemScript.minimap > 0){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.minimap --;
				}
				GameSystemScript.oldHorizontal = Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert;
			}
			
			// ブルーム
			if(index == 4){
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.bloom){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.bloom = false;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && !SystemScript.bloom){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.bloom = true;
				}
			}
			
			// アンチエイリアス
			if(index == 5){
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.antialiasing){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.antialiasing = false;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && !SystemScript.antialiasing){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.antialiasing = true;
				}
			}
			
			// FPS
			if(index == 6){
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.fpsFlg){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.fpsFlg = false;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && !SystemScript.fpsFlg){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.fpsFlg = true;
				}
			}
			
			// ボイス
			if(index == 7){
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f && SystemScript.voiceFlg){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.voiceFlg = false;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f && !SystemScript.voiceFlg){
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					SystemScript.voiceFlg = true;
				}
			}
			
			// デフォルト
			if(index == 8){
				// Restores default settings without saving them; the row-9 decide or a Fire2
				// cancel still decides what is kept. BGM volume reaches the AudioSource through
				// OnGUI, which applies the slider value each call.
				if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					// 音関連
					SystemScript.volumeBGM = GameSystemScript.volumeBGMDefault;
					SystemScript.volumeSE = GameSystemScript.volumeSEDefault;
					SystemScript.tutorial = true;
					SystemScript.minimap = 0;
					SystemScript.bloom = true;
					SystemScript.antialiasing = true;
					SystemScript.fpsFlg = false;
					SystemScript.voiceFlg = true;
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			}
			
			// 決定
			if(index == 9){
				// Confirming writes the system settings to disk and sets systemFileRead, then
				// re-runs the camera effect setup and the FPS script so the new bloom,
				// antialiasing and FPS settings take effect at once.
				if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
					
					GameSystemScript.SystemSaveData();
					GameSystemScript.systemFileRead = true;
					
					mode = MODE.NORMAL;
					index = 3;
					
					
					// Both lookups are guarded because the main camera or an "Fps" object may be
					// absent; GetComponent on them is not guarded.
					if( Camera.main != null ) {
                        Camera.main.gameObject.GetComponent<CameraEffectScript>().Effect();
					}
					if( GameObject.Find("Fps") != null ) {
						GameObject.Find("Fps").GetComponent<FpsScript>().Start2();
					}
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			}
			
			
			// Fire2 from any options row restores every value backed up on entry, including the
			// live BGM volume, and returns to the options row of the main menu.
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2")) {
				// 元に戻す
				SystemScript.volumeBGM = volumeBGMBk;
				audio.volume = SystemScript.volumeBGM;
				SystemScript.volumeSE = volumeSEBk;
				SystemScript.tutorial = tutorialBk;
				SystemScript.minimap = minimapBk;
				SystemScript.bloom = bloomBk;
				SystemScript.antialiasing = antialiasingBk;
				SystemScript.fpsFlg = fpsFlgBk;
				SystemScript.voiceFlg = voiceFlgBk;
				
				AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
				
				mode = MODE.NORMAL;
				index = 3;
			}
			GameSystemScript.oldButton2 = Input.GetButton("Fire2");

            break;
		
		case MODE.NORMAL:
				// Left and right in the main menu turn the camera by 0.01 rad per 60 fps frame,
				// about 0.6 rad per second, scaled by frame time.
				if( Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert >= 1.0f) {
					angle += 0.010f * Time.deltaTime * 60;
				}
				if(Input.GetAxisRaw("Horizontal") * SystemScript.horizontalInvert <= -1.0f) {
					angle -= 0.010f * Time.deltaTime * 60;
				}
		
			// Up stops at row 0; in every delete state the menu has no wrap.
			if(GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1.0f && index > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
				index--;
			}
			if(GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1.0f) {
				// The lower limit depends on the deletion sub-state: rows 0-6 in the plain menu,
				// only the three slots (0-2) when choosing one to delete, and the two prompt rows
				// (0-1) when confirming.
				int indexMax = 6;
				if( deleteState == 1 ) {
					indexMax = 2;
				}
				if( deleteState == 2 ) {
					indexMax = 1;
				}
				if( index < indexMax) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					index++;
				}
			}
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			// 決定
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1") && deleteState == 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
				
				// Rows 0-2 start the game on that slot: the screen fades to black and the music
				// fades out over one second, and Update loads the stage once the fade ends.
				if (index < 3) {
					fadeControlScript.fade( 1.0f, new Color(0.0f,0.0f,0.0f,0.0f), new Color(0.0f,0.0f,0.0f,1.0f));
					fadeControlScript.AudioFadeout(audio,1.0f);
					
					// System data is written only when the chosen slot differs from the one
					// remembered, so picking the same slot again skips a disk write.
					if( SystemScript.selectDataHold != index ) {
						SystemScript.selectDataHold = index;
						GameSystemScript.SystemSaveData();
						GameSystemScript.systemFileRead = true;
					}
					
					// Global game data is reset before either branch. An existing slot is loaded
					// over that reset state; an empty slot gets day-start values and is saved
					// right away, so a file exists for it from now on.
					GameSystemScript.DataInitialize();
					
					GameSystemScript.selectFileNo = index;
					GameSystemScript.gameStartTime = Time.time;
					if( fileExist[GameSystemScript.selectFileNo] ) {
						GameSystemScript.DataInitialize();
						GameSystemScript.LoadData(GameSystemScript.selectFileNo);
					} else {
						GameSystemScript.DayStartInitialize();
						GameSystemScript.SaveData(GameSystemScript.selectFileNo);
					}
					
			
					// Set last so the remaining input handling still runs this frame; from the
					// next frame Update only waits for the fade.
					fadeoutFlg = true;
				}
				
				// Row 3 opens options. It records Fire1 as held and returns early, so the same
				// press cannot also trigger the decide on option row 0 this frame.
				if (index == 3) {
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					mode = MODE.OPTION;
					index = 0;
					volumeBGMBk = SystemScript.volumeBGM;
					volumeSEBk = SystemScript.volumeSE;
					tutorialBk = SystemScript.tutorial;
					minimapBk = SystemScript.minimap;
					bloomBk = SystemScript.bloom;
					antialiasingBk = SystemScript.antialiasing;
					fpsFlgBk = SystemScript.fpsFlg;
					voiceFlgBk = SystemScript.voiceFlg;
					return;
				}
				
				// Row 4 opens the sound test, and the title music fades out because each track
				// played there replaces it.
				if (index == 4) {
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					mode = MODE.SOUND;
					index = 0;
					fadeControlScript.AudioFadeout(audio,1.0f);
					return;
				}

				// Row 5 enters slot selection for deletion; the early return and the stored button
				// state stop the same press from reaching the deleteState 1 handler just below.
				if(index == 5) { // 記録削除
					deleteState = 1;
					indexBk = index;
					index = 0;
					GameSystemScript.oldButton1 = Input.GetButton("Fire1");
					return;
				}
				
				// Row 6 quits; toEndFlg makes Update wait for the fade, and deleteState stays 0.
				if(index == 6) { // ゲーム終了
					fadeControlScript.fade( 1.0f, new Color(0.0f,0.0f,0.0f,0.0f), new Color(0.0f,0.0f,0.0f,1.0f));
					fadeControlScript.AudioFadeout(audio,1.0f);
					toEndFlg = true;
				}
			}
			
			// In slot-selection state, a slot that has data moves to the confirm prompt with the
			// cursor on row 1, the cancel row; an empty slot only plays the cancel sound and
			// nothing changes.
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1") && deleteState == 1) {
				if( fileExist[index] ) {
					deleteState = 2;
					indexBk = index;
					index = 1;
					
					AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
				} else {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			} else {
				// Fire2 while choosing a slot leaves deletion and puts the cursor back on the
				// delete row.
				if(!GameSystemScript.oldButton2 && Input.GetButton("Fire2") && deleteState == 1 ) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
					GameSystemScript.oldButton2 = Input.GetButton("Fire2");
					deleteState = 0;
					index = 5;
				}
				
				// In the confirm prompt, row 1 backs out to slot selection and row 0 erases the
				// slot. Either way the cursor returns to the slot that was being deleted.
				if(!GameSystemScript.oldButton1 && Input.GetButton("Fire1") && deleteState == 2 ) {
					if( index == 1 ) {
						AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
						deleteState = 1;
					}  else {
						AudioSource.PlayClipAtPoint(GameSystemScript.seKettei, transform.position, SystemScript.volumeSE);
						
						GameSystemScript.oldButton1 = Input.GetButton("Fire1");
						// The slot is erased by saving it with GameDataScript.dataErase set, not
						// by deleting the file; FileAllRead then treats a file carrying that flag
						// as empty.
						GameDataScript.dataErase = true;
						GameSystemScript.SaveData(indexBk);
						// The slot's clear flag is reset as well, and system data is saved again,
						// so both the slot and its flag are cleared on disk.
						switch(indexBk) {
						case 0:
							SystemScript.clearFlg1 = false;
							break;
						case 1:
							SystemScript.clearFlg2 = false;
							break;
						case 2:
							SystemScript.clearFlg3 = false;
							break;
						}
						GameSystemScript.SystemSaveData();
						
						// After an erase the menu stays in slot selection, and the slot summaries
						// are read again so the erased slot is drawn as empty at once.
						deleteState = 1;
						
						FileAllRead();
					}
					index = indexBk;
				}
				// Stored after all Fire1 checks in this branch so the next frame sees the press as
				// held.
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
				
				// This cancel is checked after the Fire2 check for state 1 above, so one Fire2
				// press in the prompt goes back only one level, to slot selection.
				if(!GameSystemScript.oldButton2 && Input.GetButton("Fire2") && deleteState == 2 ) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
					GameSystemScript.oldButton2 = Input.GetButton("Fire2");
					deleteState = 1;
				}
				
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");
			}

            break;

		case MODE.SOUND:
			// カーソル変更
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert >= 1.0f && index > 0) {
				AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
				index--;
			}
			
			if (GameSystemScript.oldVertical != Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert && Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert <= -1.0f) {
				int indexMax = 7;
				if (index < indexMax) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCurMove, transform.position, SystemScript.volumeSE);
					index++;
				}
			}
			GameSystemScript.oldVertical = Input.GetAxisRaw("Vertical") * SystemScript.verticalInvert;
			
			if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1")) {
				// Row 0 goes back to the main menu and restarts the title BGM. Rows 1-7 each play
				// one track, but only if that record is in SystemScript.recordGetList; a locked
				// row does nothing, not even a sound.
				switch(index) {
				case 0:
					mode = MODE.NORMAL;
					index = 4;
					audio.Stop();
					GameSystemScript.BGM (GameSystemScript.RECORD.ROMANTICCHILDREN,audio);
					break;
				case 1:
					// The current track is stopped before the new one starts, so the same row
					// pressed again replays its track from the beginning.
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.ROMANTICCHILDREN) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.ROMANTICCHILDREN,audio);
					}
					break;
				case 2:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.NINGYOSAIBAN) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.NINGYOSAIBAN,audio);
					}
					break;
				case 3:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.FUSHIGIALICE) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.FUSHIGIALICE,audio);
					}
					break;
				case 4:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.GRIMOIRE) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.GRIMOIRE,audio);
					}
					break;
				case 5:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.NINGYOSHI) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.NINGYOSHI,audio);
					}
					break;
				case 6:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.MIND) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.MIND,audio);
					}
					break;
				case 7:
					if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.AINOUTA) ) {
						audio.Stop();
						GameSystemScript.BGM (GameSystemScript.RECORD.AINOUTA,audio);
					}
					break;
				}
				
				
			}
			GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			
			// Fire2 cancels from any row and, like row 0, returns to the sound row of the main
			// menu with the title BGM playing again.
			if (!GameSystemScript.oldButton2 && Input.GetButton("Fire2")) {
					AudioSource.PlayClipAtPoint(GameSystemScript.seCancel, transform.position, SystemScript.volumeSE);
					mode = MODE.NORMAL;
					index = 4;
					audio.Stop();
					GameSystemScript.BGM (GameSystemScript.RECORD.ROMANTICCHILDREN,audio);
				}
				GameSystemScript.oldButton2 = Input.GetButton("Fire2");

            break;

        }
	}
	
	/// <summary>
	/// Scans the three slot files. For each file that exists it loads the slot into the global
	/// GameDataScript state and copies the day, item count and formatted play time into the
	/// per-slot arrays. After the loop, GameDataScript holds whichever slot was loaded last, which
	/// is why the start-game branch initializes and loads again.
	/// </summary>
	private void FileAllRead() {
		for( int i=0; i<3; i++ ) {
			// The file name is "data" plus the slot number in GameSystemScript's data directory,
			// joined with a backslash.
			string path = GameSystemScript.GetDataDirectory() +"\\" +"data" +i;
			if (System.IO.File.Exists(path)) {
				GameSystemScript.LoadData(i);
				// A file that exists but was saved with the erase flag counts as empty, which is
				// how deletion in Update hides a slot.
				fileExist[i] = !GameDataScript.dataErase;
				day[i] = GameDataScript.day;
				
				// Splits play-time seconds into hours, minutes and seconds; for example, 3725
				// gives hh 1, mm 2, ss 5.
				int hh = (int)GameDataScript.gameTime/3600;
				int mm = (int)GameDataScript.gameTime%3600/60;
				int ss = (int)GameDataScript.gameTime%3600%60;
					
				// Hours are padded to three characters and minutes and seconds use two digits, so
				// 3725 seconds becomes "  1:02:05".
				gameTime[i] = hh.ToString("0").PadLeft(3) + ":" + mm.ToString("00").PadLeft(2) + ":" + ss.ToString("00");
				itemNum[i] = GameDataScript.itemGetList.Count;
			} else {
				fileExist[i] = false;
			}
		}
	}

	/// <summary>
	/// Draws the current mode every GUI event from the state Update leaves, and also moves the
	/// camera, so the orbit runs on GUI events rather than in Update.
	/// </summary>
	private void OnGUI() {
		
		GUI.skin = guiSkin;
		
		// All layout is written for a 1280x720 screen and scaled by this matrix; for example, at
		// 1920x1080 every coordinate is multiplied by 1.5.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/720.0f, 1)); // 画面の比率が違うとき用
		
		switch (mode) {
		case MODE.OPTION:
			

			
			GUI.DrawTexture(new Rect(0,0,waku.width,waku.height),waku);
			GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
			// Text is drawn twice, black one pixel down and right and then white on top, to give a
			// drop shadow; this pattern repeats for most labels below.
			GUI.Label(new Rect(501, 81, 500, 100), "オプションモード");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(500, 80, 500, 100), "オプションモード");
			
			// The sliders also take mouse input and write straight into the settings; their result
			// is applied to the AudioSource on every call, so BGM volume follows any change,
			// including the defaults row.
			SystemScript.volumeBGM = GUI.HorizontalSlider(new Rect(650, 150, 420, 60), SystemScript.volumeBGM, 0.0f, 1.0f);
			audio.volume = SystemScript.volumeBGM;
			SystemScript.volumeSE = GUI.HorizontalSlider(new Rect(650, 190, 420, 40), SystemScript.volumeSE, 0.0f, 1.0f);

			
			// The cursor texture is drawn at the left of the chosen row, 40 units apart; rows 8
			// and 9 sit lower, leaving a gap after row 7.
			if (index == 0) {
				GUI.DrawTexture(new Rect(285, 145, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 1) {
				GUI.DrawTexture(new Rect(285, 185, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 2) {
				GUI.DrawTexture(new Rect(285, 225, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 3) {
				GUI.DrawTexture(new Rect(285, 265, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 4) {
				GUI.DrawTexture(new Rect(285, 305, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 5) {
				GUI.DrawTexture(new Rect(285, 345, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 6) {
				GUI.DrawTexture(new Rect(285, 385, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 7) {
				GUI.DrawTexture(new Rect(285, 425, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}		
			if (index == 8) {
				GUI.DrawTexture(new Rect(285, 505, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 9) {
				GUI.DrawTexture(new Rect(285, 545, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			
			GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
			GUI.Label(new Rect(351, 151, 500, 100), "BGM音量");
			GUI.Label(new Rect(351, 191, 500, 100), "SE音量");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(350, 150, 500, 100), "BGM音量");
			GUI.Label(new Rect(350, 190, 500, 100), "SE音量");
			
			
			// The on/off setting rows use full opacity instead of alpha, so they do not fade in;
			// the chosen value is drawn white and the other grey.
			GUI.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 231, 500, 100), "チュートリアル");
			GUI.Label(new Rect(651, 231, 500, 100), "有効");
			GUI.Label(new Rect(751, 231, 500, 100), "無効");
			

			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 230, 500, 100), "チュートリアル");
			if(SystemScript.tutorial){
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
			GUI.Label(new Rect(650, 230, 500, 100), "有効");
			if(SystemScript.tutorial){
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			} else {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			GUI.Label(new Rect(750, 230, 500, 100), "無効");
			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 271, 500, 100), "ミニマップ");
			GUI.Label(new Rect(651, 271, 500, 100), "有効");
			GUI.Label(new Rect(751, 271, 500, 100), "簡易");
			GUI.Label(new Rect(851, 271, 500, 100), "無効");

			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 270, 500, 100), "ミニマップ");
			// Minimap values 0, 1 and 2 map to the left, middle and right labels, and the active
			// one is drawn white.
			switch(SystemScript.minimap){
			case 0:
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				GUI.Label(new Rect(650, 270, 500, 100), "有効");
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				GUI.Label(new Rect(750, 270, 500, 100), "簡易");
				GUI.Label(new Rect(850, 270, 500, 100), "無効");
				break;
			case 1:
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				GUI.Label(new Rect(650, 270, 500, 100), "有効");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				GUI.Label(new Rect(750, 270, 500, 100), "簡易");
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				GUI.Label(new Rect(850, 270, 500, 100), "無効");
				break;
			case 2:
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				GUI.Label(new Rect(650, 270, 500, 100), "有効");
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				GUI.Label(new Rect(750, 270, 500, 100), "簡易");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				GUI.Label(new Rect(850, 270, 500, 100), "無効");
				break;
			}
			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 311, 500, 100), "ブルーム");
			GUI.Label(new Rect(651, 311, 500, 100), "有効");
			GUI.Label(new Rect(751, 311, 500, 100), "無効");
			
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 310, 500, 100), "ブルーム");
			if(SystemScript.bloom){
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
			GUI.Label(new Rect(650, 310, 500, 100), "有効");
			if(SystemScript.bloom){
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			} else {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			GUI.Label(new Rect(750, 310, 500, 100), "無効");
			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 351, 500, 100), "アンチエイリアス");
			GUI.Label(new Rect(651, 351, 500, 100), "有効");
			GUI.Label(new Rect(751, 351, 500, 100), "無効");
			
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 350, 500, 100), "アンチエイリアス");
			if(SystemScript.antialiasing){
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
			GUI.Label(new Rect(650, 350, 500, 100), "有効");
			if(SystemScript.antialiasing){
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			} else {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			GUI.Label(new Rect(750, 350, 500, 100), "無効");
			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 391, 500, 100), "fpsの表示");
			GUI.Label(new Rect(651, 391, 500, 100), "有効");
			GUI.Label(new Rect(751, 391, 500, 100), "無効");
			
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 390, 500, 100), "fpsの表示");
			if(SystemScript.fpsFlg){
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
			GUI.Label(new Rect(650, 390, 500, 100), "有効");
			if(SystemScript.fpsFlg){
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			} else {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			GUI.Label(new Rect(750, 390, 500, 100), "無効");
			

			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
			GUI.Label(new Rect(351, 431, 500, 100), "ボイス");
			GUI.Label(new Rect(651, 431, 500, 100), "有効");
			GUI.Label(new Rect(751, 431, 500, 100), "無効");
			
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.Label(new Rect(350, 430, 500, 100), "ボイス");
			if(SystemScript.voiceFlg){
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			} else {
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
			GUI.Label(new Rect(650, 430, 500, 100), "有効");
			if(SystemScript.voiceFlg){
				GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			} else {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			GUI.Label(new Rect(750, 430, 500, 100), "無効");
			
			GUI.color = new Color(0.0f, 0.0f, 0.0f, alpha);
			GUI.Label(new Rect(351, 511, 500, 100), "デフォルト");
			GUI.Label(new Rect(351, 551, 500, 100), "決定");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(350, 510, 500, 100), "デフォルト");
			GUI.Label(new Rect(350, 550, 500, 100), "決定");
			
			// The bottom help bar changes with the row: volume rows show left/right for volume,
			// setting rows show left/right for change, and the last two rows show only decide and
			// move.
			if(index < 2) {
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				if (index == 0) {
					GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
					GUI.Label(new Rect(251, 601, 1500, 310), "Xor1Button キャンセル ↑↓ 移動 ←→ ボリューム");
					GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
					GUI.Label(new Rect(250, 600, 1500, 310), "Xor1Button キャンセル ↑↓ 移動 ←→ ボリューム");
				}		
				if (index == 1) {
					GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
					GUI.Label(new Rect(11, 601, 1500, 310), "Zor0Button 決定（テスト再生） Xor1Button キャンセル ↑↓ 移動 ←→ ボリューム");
					GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
					GUI.Label(new Rect(10, 600, 1500, 310), "Zor0Button 決定（テスト再生） Xor1Button キャンセル ↑↓ 移動 ←→ ボリューム");
				}
			}
			
			if (index >= 2 && index <= 7) {
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(251, 601, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動 ←→ 変更");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(250, 600, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動 ←→ 変更");
			}
			if (index == 8 || index == 9) {
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(251, 601, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(250, 600, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
			}
			
			break;

		case MODE.NORMAL:
				
			GUI.DrawTexture(new Rect(0,0,waku.width,waku.height),waku);
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.DrawTexture(new Rect(390,0,title.width/2,title.height/2),title);
			GUI.color = new Color(0.0f, 0.0f, 0.0f, alpha);
			GUI.Label(new Rect(751, 651, 700, 100), "原作：上海アリス幻樂団");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(750, 650, 700, 100), "原作：上海アリス幻樂団");
            GUI.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            GUI.Label(new Rect(851, 681, 1000, 100), "Version 1.01");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(850, 680, 1000, 100), "Version 1.01");

			// In the confirm prompt (deleteState 2) the slot list and main menu are hidden and
			// only the prompt below is drawn.
			if(deleteState != 2) {
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				if(deleteState == 0){
					GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
					GUI.Label(new Rect(201, 371, 500, 100), "オプション");
					GUI.Label(new Rect(201, 431, 500, 100), "サウンド");
					GUI.Label(new Rect(201, 491, 500, 100), "記録を削除する");
					GUI.Label(new Rect(201, 551, 500, 100), "ゲームを終了する");
					GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
					GUI.Label(new Rect(200, 370, 500, 100), "オプション");
					GUI.Label(new Rect(200, 430, 500, 100), "サウンド");
					GUI.Label(new Rect(200, 490, 500, 100), "記録を削除する");
					GUI.Label(new Rect(200, 550, 500, 100), "ゲームを終了する");
				}
				
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(201, 191, 500, 100), "記録１");
				GUI.Label(new Rect(201, 251, 500, 100), "記録２");
				GUI.Label(new Rect(201, 311, 500, 100), "記録３");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(200, 190, 500, 100), "記録１");
				GUI.Label(new Rect(200, 250, 500, 100), "記録２");
				GUI.Label(new Rect(200, 310, 500, 100), "記録３");
				
				if(deleteState == 1){
					GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
					GUI.Label(new Rect(451, 481, 500, 100), "削除する記録を選んでください");
					GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
					GUI.Label(new Rect(450, 480, 500, 100), "削除する記録を選んでください");
				}
				
				
				// Each slot row shows either a single label for an empty slot or its day, item
				// count and play time, 60 units below the previous slot.
				for( int i=0; i<3; i++) {
					if( !fileExist[i] ) {
						GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
						GUI.Label(new Rect(401, 191+i*60, 500, 100), "はじめから");
						GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
						GUI.Label(new Rect(400, 190+i*60, 500, 100), "はじめから");
					} else {
						GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
						GUI.Label(new Rect(351,  191+i*60, 500, 100), day[i].ToString().PadLeft(3) + "日目");
						GUI.Label(new Rect(501, 191+i*60, 500, 100), "アイテム " + itemNum[i].ToString().PadLeft(3) + "個");
						GUI.Label(new Rect(751, 191+i*60, 500, 100), "プレイ時間 " + gameTime[i]);
						GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
						GUI.Label(new Rect(350, 190+i*60, 500, 100), day[i].ToString().PadLeft(3) + "日目");
						GUI.Label(new Rect(500, 190+i*60, 500, 100), "アイテム " + itemNum[i].ToString().PadLeft(3) + "個");
						GUI.Label(new Rect(750, 190+i*60, 500, 100), "プレイ時間 " + gameTime[i]);
					}
				}
				
				// In NORMAL mode the cursor rows are 60 units apart, starting at the first slot;
				// rows 3-6 line up with the menu items drawn above.
				if (index == 0) {
					GUI.DrawTexture(new Rect(140, 185, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 1) {
					GUI.DrawTexture(new Rect(140, 245, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 2) {
					GUI.DrawTexture(new Rect(140, 305, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 3) {
					GUI.DrawTexture(new Rect(140, 365, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 4) {
					GUI.DrawTexture(new Rect(140, 425, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}		
				if (index == 5) {
					GUI.DrawTexture(new Rect(140, 485, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 6) {
					GUI.DrawTexture(new Rect(140, 545, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}	
			}
			
			if(deleteState == 0){
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(201, 601, 1280, 310), "Zor0Button 決定 ↑↓ 移動 v パッド上下反転 h パッド左右反転");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(200, 600, 1280, 310), "Zor0Button 決定 ↑↓ 移動 v パッド上下反転 h パッド左右反転");
			}
			
			if(deleteState == 1){
				GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(251, 601, 1280, 100), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(250, 600, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
			}
			
			// The prompt has two rows, 0 to confirm and 1 to cancel, matching the deleteState 2
			// handling in Update.
			if(deleteState == 2){
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(431, 271, 700, 100), "本当によろしいですか？");
				GUI.Label(new Rect(551, 301, 700, 100), "はい");
				GUI.Label(new Rect(551, 341, 700, 100), "いいえ");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(430, 270, 700, 100), "本当によろしいですか？");
				GUI.Label(new Rect(550, 300, 700, 100), "はい");
				GUI.Label(new Rect(550, 340, 700, 100), "いいえ");
				
				if (index == 0) {
					GUI.DrawTexture(new Rect(500, 295, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
				if (index == 1) {
					GUI.DrawTexture(new Rect(500, 335, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
				}
			}


			
			break;
		case MODE.SOUND:
			
			GUI.DrawTexture(new Rect(0,0,waku.width,waku.height),waku);

			GUI.DrawTexture(new Rect(0, 590, 1280, 60), GameSystemScript.grBlackScreen);
			if(index == 0){
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(251, 601, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(250, 600, 1280, 310), "Zor0Button 決定 Xor1Button キャンセル ↑↓ 移動");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(251, 601, 1280, 310), "Zor0Button 決定（再生） Xor1Button キャンセル ↑↓ 移動");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(250, 600, 1280, 310), "Zor0Button 決定（再生） Xor1Button キャンセル ↑↓ 移動");
			}
			
			// Sound test cursor positions are uneven, unlike the other menus, to line up with
			// two-line track titles.
			if (index == 0) {
				GUI.DrawTexture(new Rect(255, 45, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 1) {
				GUI.DrawTexture(new Rect(255, 110, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 2) {
				GUI.DrawTexture(new Rect(255, 180, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 3) {
				GUI.DrawTexture(new Rect(255, 250, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 4) {
				GUI.DrawTexture(new Rect(255, 320, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}		
			if (index == 5) {
				GUI.DrawTexture(new Rect(255, 400, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			if (index == 6) {
				GUI.DrawTexture(new Rect(255, 470, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}		
			if (index == 7) {
				GUI.DrawTexture(new Rect(255, 535, GameSystemScript.grYajirusi.width, GameSystemScript.grYajirusi.height), GameSystemScript.grYajirusi);	
			}
			
			GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
			GUI.Label(new Rect(321, 51, 1000, 100), "戻る");
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(320, 50, 1000, 100), "戻る");
			
			// Each track title is shown only once its record is in recordGetList; a locked track
			// shows a line of dashes at a slightly different height.
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.ROMANTICCHILDREN ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 101, 1000, 100), "原曲 Romantic Children \n『東方怪綺談　～ Mystic Square』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 100, 1000, 100), "原曲 Romantic Children \n『東方怪綺談　～ Mystic Square』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 111, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 110, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.NINGYOSAIBAN ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 171, 1000, 100), "原曲 人形裁判　～ 人の形弄びし少女 \n『東方妖々夢 ～ Perfect Cherry Blossom.』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 170, 1000, 100), "原曲 人形裁判　～ 人の形弄びし少女 \n『東方妖々夢 ～ Perfect Cherry Blossom.』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 191, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 190, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.FUSHIGIALICE ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 241, 1000, 100), "原曲 不思議の国のアリス\n『東方怪綺談　～ Mystic Square』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 240, 1000, 100), "原曲 不思議の国のアリス\n『東方怪綺談　～ Mystic Square』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 261, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 260, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.GRIMOIRE ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 311, 1000, 100), "原曲 the Grimoire of Alice \n『東方怪綺談　～ Mystic Square』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 310, 1000, 100), "原曲 the Grimoire of Alice \n『東方怪綺談　～ Mystic Square』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 331, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 330, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.NINGYOSHI ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 391, 1000, 100), "原曲 ブクレシュティの人形師 \n『東方妖々夢 ～ Perfect Cherry Blossom.』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 390, 1000, 100), "原曲 ブクレシュティの人形師 \n『東方妖々夢 ～ Perfect Cherry Blossom.』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 411, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 410, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.MIND ) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 461, 1000, 100), "原曲 プラスチックマインド \n『東方怪綺談　～ Mystic Square』");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 460, 1000, 100), "原曲 プラスチックマインド \n『東方怪綺談　～ Mystic Square』");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 481, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 480, 1000, 100), "－－－－－－－－－－");
			}
			
			if( SystemScript.recordGetList.Contains(GameSystemScript.RECORD.AINOUTA) ) {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 541, 1000, 100), "シャンハイあいのうた");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 540, 1000, 100), "シャンハイあいのうた");
			} else {
				GUI.color = new Color (0.0f, 0.0f, 0.0f, alpha);
				GUI.Label(new Rect(321, 541, 1000, 100), "－－－－－－－－－－");
				GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
				GUI.Label(new Rect(320, 540, 1000, 100), "－－－－－－－－－－");
			}
			
			
			break;	
		}
            {
                //カメラの操作
                Vector3 pos = target.transform.position;
                // Orbits the camera on a circle of `radius` around the target, 15 units above it.
                // The angle only advances on Repaint events, by 0.0005 per 60 fps frame, about
                // 0.03 rad per second, so layout events do not speed up the turn.
                camera.transform.LookAt(pos);
                camera.transform.position = new Vector3(pos.x + Mathf.Cos(angle) * radius, pos.y + 15.0f, pos.z + Mathf.Sin(angle) * radius);
                if (Event.current.type == EventType.Repaint) angle += 0.0005f * Time.deltaTime * 60;
            }

            // Shown on the frame Update starts the scene load, on top of whatever mode is being
            // drawn.
            if (loadFlg)
            {
                GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
                GUI.Label(new Rect(551, 661, 500, 100), "少女読込中……");
                GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                GUI.Label(new Rect(550, 660, 500, 100), "少女読込中……");
            }
    }
}
