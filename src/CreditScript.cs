/*
 * Plays a timed end-credits sequence. Start marks the selected save slot as cleared and saves,
 * then queues timestamped commands into two parallel ArrayLists. The commands show or hide text
 * lines and images, set a lyric line, or mark the end. Update adds up elapsed time and runs at
 * most one due command per frame, then removes it from both lists. OnGUI draws the images, text
 * lines and lyric in a 1280x720 layout and fades each in or out; items that have faded out are
 * removed by index in a later Update. After the end command, a fresh Fire1 press fades picture and
 * audio out and loads the Result scene.
 */
using UnityEngine;
using System.Collections;

public class CreditScript : MonoBehaviour {
	public GUISkin guiSkin;
	float yy = 0;
	ArrayList text = new ArrayList();
	FadeControlScript fadeControlScript;
	private AudioSource fadeoutAudio;
	bool toEndFlg = false;
	bool endFlg = false;
	/// <summary>
	/// One scheduled command; the meaning of item1..item3 depends on kind: x, y and text or
	/// resource name for display commands, a 1-based slot number for deletes, the lyric for WORDS.
	/// </summary>
	private struct CreditScript2
	{
	  public CREDITKIND kind;
	  public string item1;
	  public string item2;
	  public string item3;
	}

	/// <summary>
	/// Trigger times, kept parallel to creditScriptArray: entry n of each list is the same command,
	/// so both lists are always added to and removed from together.
	/// </summary>
	private ArrayList creditScriptTime = new ArrayList();
	/// <summary>
	/// Scratch value reused by every Script* helper; being a struct, each Add stores a boxed copy,
	/// so later edits never change queued entries, but fields set by an earlier call carry over
	/// into kinds that don't overwrite them.
	/// </summary>
	CreditScript2 creditScript2;
	ArrayList creditScriptArray = new ArrayList();
	/// <summary>
	/// Images currently drawn, in the order they were shown; SCREENDELETE commands address them by
	/// 1-based position.
	/// </summary>
	ArrayList grEdPicArray = new ArrayList();

	/// <summary>
	/// a is the draw alpha, rising while disp is true and falling once a delete clears it.
	/// </summary>
	private struct TextureDisp
	{
	  public Texture2D tex;	  
	  public float x;
	  public float y;
	  public float a;
	  public bool disp;
	}
	//クレジット文字情報
	private struct TextDisp
	{
	  public string text;
	  public float x;
	  public float y;
	  public float a;
	  public bool disp;
	}
	private struct WordsDisp
	{
	  public string text;
	  public float a;
	  public bool disp;
	}
	
	/// <summary>
	/// Credit text lines currently drawn, addressed by 1-based position like grEdPicArray.
	/// </summary>
	ArrayList textArray = new ArrayList();

	/// <summary>
	/// Only one lyric line exists; each WORDS command overwrites it.
	/// </summary>
	WordsDisp wordsDisp;
	
	/// <summary>
	/// Index of an entry whose fade-out reached zero during OnGUI, or -1; Update removes it and
	/// resets the value.
	/// </summary>
	int texDeleteIndex = -1;
	int textDeleteIndex = -1;
	enum CREDITKIND
	{
		  SCREENDISP
		, SCREENDELETE
		, SCREENTEXT
		, TEXTDELETE
		, END
		, WORDS
		, WORDSDELETE
	}
	float totalTime;
	// Use this for initialization
	void Start ()
	{
		// selectFileNo chooses which per-slot clear flag to set; any other value sets only the
		// general flag below.
		switch(GameSystemScript.selectFileNo )
		{
		case 0:
				SystemScript.clearFlg1 = true;
			break;
		case 1:
				SystemScript.clearFlg2 = true;
			break;
		case 2:
				SystemScript.clearFlg3 = true;
			break;
		}
		SystemScript.clearFlg = true;
		GameSystemScript.SystemSaveData();

		fadeoutAudio = GameObject.FindWithTag( "MainCamera" ).audio;
		fadeControlScript = GameObject.Find ("FadeControl").GetComponent<FadeControlScript>();
		fadeControlScript.fade(1.0f, new Color (0, 0, 0, 1), new Color (0, 0, 0, 0));

		// Slot numbers in delete calls are positions at the moment the delete runs, counting
		// entries not yet removed: e.g. the image deleted as slot 2 at 14 s fades out in 2 s and
		// is gone by about 16 s, so the slot-2 delete at 20 s hits the image shown at 15 s.
		ScriptText ( 1.0f, 450, 300, "シャンハイと謎の魔導書");
		ScriptText ( 5.0f, 550, 400, "ＳＴＡＦＦ");
		ScriptTextDelete ( 7.0f, 1);
		ScriptTextDelete ( 7.0f, 2);
		ScriptTexDisp( 8.0f, 128, 72, "ss1");
		ScriptTexDisp( 9.0f, 650, 0, "Character/Chirno_Smile");
		ScriptTexDelete( 14.0f, 2);
		ScriptTexDisp( 15.0f, 650, 0, "Character/Chirno_Cry");
		ScriptTexDelete( 20.0f, 2);
		ScriptTexDelete( 21.0f, 1);

		ScriptText ( 22.0f, 460, 280, "キャラクター原画・着色");
		ScriptText ( 23.0f, 430, 380, "さくらい（ほしぞら工房）");
		ScriptTextDelete ( 28.0f, 1);
		ScriptTextDelete ( 28.0f, 2);
		ScriptTexDisp( 29.0f, 128, 72, "ss2");
		ScriptTexDisp( 30.0f, 650, 0, "Character/Suika");
		ScriptTexDelete( 35.0f, 2);
		ScriptTexDelete( 36.0f, 1);

		ScriptText ( 37.0f, 590, 280, "音楽アレンジ");
		ScriptText ( 38.0f, 450, 380, "青木ソラ（blue pebble）");
		ScriptTextDelete ( 43.0f, 1);
		ScriptTextDelete ( 43.0f, 2);
		ScriptTexDisp( 44.0f, 128, 72, "ss3");
		ScriptTexDisp( 45.5f, 650, 0, "Character/Satori");
		ScriptTexDelete( 50.5f, 2);
		ScriptTexDelete( 51.5f, 1);

		ScriptText ( 52.0f, 450, 280, "キャラクターモデリング");
		ScriptText ( 53.0f, 420, 380, "みなと（velleRen）");
		ScriptTextDelete ( 58.0f, 1);
		ScriptTextDelete ( 58.0f, 2);
		ScriptTexDisp( 59.0f, 128, 72, "ss4");
		ScriptTexDisp( 60.0f, 650, 0, "Character/Sanae_Smile");
		ScriptTexDelete( 65.0f, 2);
		ScriptTexDisp( 66.0f, 650, 0, "Character/Sanae_Ero");
		ScriptTexDelete( 71.0f, 2);
		ScriptTexDelete( 72.0f, 1);

		ScriptText ( 73.0f, 450, 280, "背景・アイテムモデリング");
		ScriptText ( 74.0f, 450, 380, "緑川KEN（velleRen）");
		ScriptTextDelete ( 79.0f, 1);
		ScriptTextDelete ( 79.0f, 2);
		ScriptTexDisp( 80.0f, 128, 72, "ss5");
		ScriptTexDisp( 81.0f, 650, 0, "Character/Yuyuko");
		ScriptTexDelete( 86.0f, 2);
		ScriptTexDelete( 87.0f, 1);

		ScriptText ( 88.0f, 550, 280, "シナリオ");
		ScriptText ( 89.0f, 560, 380, "ハヤマ");
		ScriptTextDelete ( 94.0f, 1);
		ScriptTextDelete ( 94.0f, 2);
		ScriptTexDisp( 95.0f, 128, 72, "ss6");
		ScriptTexDisp( 96.0f, 650, 0, "Character/Yukari");
		ScriptTexDelete( 101.0f, 2);
		ScriptTexDelete( 102.0f, 1);

		ScriptText ( 103.0f, 510, 280, "キャラクターボイス");
		ScriptText ( 104.0f, 460, 380, "ゆき（きらきら日和）");
		ScriptText ( 104.0f, 460, 420, "つばさK（velleRen）");
		ScriptTextDelete ( 109.0f, 1);
		ScriptTextDelete ( 109.0f, 2);
		ScriptTextDelete ( 109.0f, 3);
		ScriptTexDisp( 110.0f, 128, 72, "ss7");
		ScriptTexDisp( 111.0f, 650, 0, "Character/Marisa_Smile");
		ScriptTexDelete( 114.0f, 2);
		ScriptTexDisp( 115.0f, 650, 0, "Character/Marisa_Happy");
		ScriptTexDelete( 118.0f, 2);
		ScriptTexDisp( 119.0f, 650, 0, "Character/Marisa_Angry");
		ScriptTexDelete( 122.0f, 2);
		ScriptTexDisp( 123.0f, 650, 0, "Character/Marisa_Sad1");
		ScriptTexDelete( 126.0f, 2);
		ScriptTexDisp( 127.0f, 650, 0, "Character/Marisa_Sad2");
		ScriptTexDelete( 129.0f, 2);
		ScriptTexDelete( 130.0f, 1);
		
		ScriptText ( 131.0f, 500, 280, "エンディング曲");
		ScriptText ( 132.0f, 440, 380, "シャンハイあいのうた");
		ScriptText ( 132.0f, 400, 420, "音楽アレンジ・作詞  青木ソラ（blue pebble）");
		ScriptText ( 132.0f, 400, 460, "ボーカル  ゆき（きらきら日和）");
		ScriptTextDelete ( 135.0f, 1);
		ScriptTextDelete ( 135.0f, 2);
		ScriptTextDelete ( 135.0f, 3);
		ScriptTextDelete ( 135.0f, 4);
		ScriptTexDisp( 136.0f, 128, 72, "ss8");
		ScriptTexDisp( 137.0f, 650, 0, "Character/Alice_Angry_L");
		ScriptTexDelete( 140.0f, 2);
		ScriptTexDisp( 141.0f, 650, 0, "Character/Alice_Sad_L");
		ScriptTexDelete( 144.0f, 2);
		ScriptTexDisp( 145.0f, 650, 0, "Character/Alice_Smile_L");
		ScriptTexDelete( 148.0f, 2);
		ScriptTexDisp( 149.0f, 650, 0, "Character/Alice_Happy_L");
		ScriptTexDelete( 157.0f, 2);
		ScriptTexDelete( 158.0f, 1);

		ScriptText ( 159.0f, 500, 280, "ジャケット・ロゴデザイン");
		ScriptText ( 160.0f, 500, 380, "3kit（blue pebble）");
		ScriptTextDelete ( 165.0f, 1);
		ScriptTextDelete ( 165.0f, 2);

		ScriptText ( 166.0f, 550, 280, "プログラム");
		ScriptText ( 167.0f, 490, 380, "Rook（velleRen）");
		ScriptTextDelete ( 171.0f, 1);
		ScriptTextDelete ( 171.0f, 2);

		ScriptText ( 173.0f, 460, 280, "スペシャルサンクス");
		ScriptText ( 174.0f, 430, 380, "白瀬りん（まるこ屋）");
		ScriptText ( 174.0f, 430, 420, "ポポタン（月刊ポポタ通信）");
		ScriptText ( 174.0f, 430, 460, "ミズノヒカリ（step+bird）");
		ScriptTextDelete ( 179.0f, 1);
		ScriptTextDelete ( 179.0f, 2);
		ScriptTextDelete ( 179.0f, 3);
		ScriptTextDelete ( 179.0f, 4);

		ScriptText ( 180.0f, 530, 280, "企画・制作");
		ScriptText ( 181.0f, 520, 380, "velleRen");
		ScriptTextDelete ( 186.0f, 1);
		ScriptTextDelete ( 186.0f, 2);
		
		
		ScriptTexDisp( 188.0f, 0, 0, "endimage");		
		
		// The end command only enables the exit input; the final image stays on screen.
		ScriptEnd( 189.0f );
		 
		ScriptWords(  6.0f, "ぬいあげられて");		
		ScriptWordsDelete(  9.0f );
		ScriptWords(  9.5f, "なげとばされて");		
		ScriptWordsDelete( 12.0f );
		ScriptWords( 12.0f, "それでもいちずに　ついていきます");		
		ScriptWordsDelete( 18.0f );

		ScriptWords( 18.5f, "たたかったり　はこばされたり");		
		ScriptWordsDelete( 25.0f );
		ScriptWords( 25.0f, "さいごにはみんな　しばかれる");		
		ScriptWordsDelete( 31.0f );
		ScriptWords( 32.0f, "あなただけ　ずっとずっとついていきます");		
		ScriptWordsDelete( 44.0f );

		ScriptWords( 44.0f, "そらをみて　つよくつよくおもう");		
		ScriptWordsDelete( 58.0f );
		ScriptWords( 61.0f, "みんなみんな　くらしてるばしょ");		
		ScriptWordsDelete( 68.2f );
		ScriptWords( 68.5f, "あなたのこえだけ　むねにのこる");		
		ScriptWordsDelete( 76.5f );

		ScriptWords( 88.0f, "ぬいあげられて");		
		ScriptWordsDelete( 91.5f );
		ScriptWords( 92.0f, "うまれたばかり");		
		ScriptWordsDelete( 94.0f );
		ScriptWords( 94.5f, "それでもあなたと　たたかいます");		
		ScriptWordsDelete( 100.5f );

		ScriptWords( 101.0f, "あなただけ　もっともっとそばにいます");		
		ScriptWordsDelete( 113.0f );
		ScriptWords( 113.5f, "ゆめのなか　ねむりながらおもう");		
		ScriptWordsDelete( 127.0f );
		ScriptWords( 133.0f, "あなただけ　ずっとずっとついていきます");		
		ScriptWordsDelete( 145.0f );

		ScriptWords( 145.5f, "そらをみて　つよくつよくおもう");		
		ScriptWordsDelete( 160.0f );		

		totalTime = 0;
		GameSystemScript.BGM( GameSystemScript.RECORD.AINOUTA, audio );
	}
	
	// Update is called once per frame
	void Update () {
		// Commands that share a time run on consecutive frames in queue order, since each Update
		// runs at most one.
		totalTime += Time.deltaTime;
		int scriptIndex = 0;
		// Picks the first due entry in list order, not the earliest time; returning right after
		// the RemoveAt calls also stops the foreach before its enumerator sees the changed list,
		// which would throw.
		foreach ( float scriptTime in creditScriptTime){
			if (totalTime >= scriptTime ) {
				ScriptRun(scriptIndex);
				creditScriptTime.RemoveAt(scriptIndex);
				creditScriptArray.RemoveAt(scriptIndex);
				// A frame that runs a command also skips exit handling and pending removals.
				return;
			}
			scriptIndex++;
		}

		// Once the exit fade is started, waits for FadeControl to finish; clearing the flag keeps
		// LoadLevel from being called again.
		if( toEndFlg )
		{
			if ( fadeControlScript.isActive() == false ) {
				Application.LoadLevel("Result");
				toEndFlg = false;
			}
			return;
		}
		else
		{
			if (endFlg) {
				// Edge detection against the shared oldButton1: only a press that starts this
				// frame counts, so a button already held when the credits end does not skip them.
				if ( GameSystemScript.oldButton1 == false && Input.GetButton("Fire1") ) {
					toEndFlg = true;
					fadeControlScript.fade(1.0f, new Color (0, 0, 0, 0), new Color (0, 0, 0, 1));
					fadeControlScript.AudioFadeout(audio, 1.0f);
				}
				GameSystemScript.oldButton1 = Input.GetButton("Fire1");
			}
		}
		// Removal is done here rather than inside OnGUI's loops, which only record the index, so
		// those loops never see the list shift under them.
		if (texDeleteIndex != -1) {
			grEdPicArray.RemoveAt(texDeleteIndex);
			texDeleteIndex = -1;
		}
		if (textDeleteIndex != -1) {
			textArray.RemoveAt(textDeleteIndex);
			textDeleteIndex = -1;
		}
	}
	
	private void ScriptEnd( float time )
	{
		// Each Script* helper appends the time and a command copy to the two parallel lists.
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.END;	
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptWords( float time , string text )
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.WORDS;	
		creditScript2.item1 = text;
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptWordsDelete( float time )
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.WORDSDELETE;
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptText( float time , float x , float y, string text )
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.SCREENTEXT;	
		// Coordinates are stored as strings and turned back into floats by float.Parse when the
		// command runs.
		creditScript2.item1 = x.ToString();
		creditScript2.item2 = y.ToString();
		creditScript2.item3 = text;
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptTextDelete( float time , int no)
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.TEXTDELETE;	
		creditScript2.item1 = no.ToString();
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptTexDisp( float time , float x , float y, string picName)
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.SCREENDISP;	
		creditScript2.item1 = x.ToString();
		creditScript2.item2 = y.ToString();
		creditScript2.item3 = picName;
		creditScriptArray.Add( creditScript2 );
	}
	private void ScriptTexDelete( float time , int no)
	{
		creditScriptTime.Add( time );
		creditScript2.kind = CREDITKIND.SCREENDELETE;	
		creditScript2.item1 = no.ToString(); //texture取得用
		creditScriptArray.Add( creditScript2 );
	}

	/// <summary>
	/// i is the command's shared index in both queue lists; dispatches on kind to the matching
	/// handler.
	/// </summary>
	private void ScriptRun( int i)
	{
		CreditScript2 creditScript3 = (CreditScript2)creditScriptArray[i];
		switch(creditScript3.kind)
		{
			case CREDITKIND.SCREENDISP:
				ScreenDispRun( creditScript3 );
				break;
			case CREDITKIND.SCREENDELETE:
				ScreenDeleteRun( creditScript3 );
				break;
			case CREDITKIND.SCREENTEXT:
				ScreenTextRun( creditScript3 );
				break;
			case CREDITKIND.TEXTDELETE:
				ScreenTextDeleteRun( creditScript3 );
				break;
			case CREDITKIND.WORDS:
				ScreenWordsRun( creditScript3 );
				break;
			case CREDITKIND.WORDSDELETE:
				ScreenWordsDeleteRun();
				break;
			case CREDITKIND.END:
				ScreenEnd();
				break;				
		}
		
	}

	private void ScreenEnd()
	{
		// Only enables the Fire1 check in Update.
		endFlg = true;
	}


	private void ScreenWordsRun( CreditScript2 creditScript3 )
	{
		wordsDisp.text = creditScript3.item1;
		// Alpha restarts at 0, so a new lyric fades in even if the previous one was still visible.
		wordsDisp.a = 0;
		wordsDisp.disp = true;
	}
	private void ScreenWordsDeleteRun()
	{
		wordsDisp.disp = false;
	}

	private void ScreenTextRun( CreditScript2 creditScript3 )
	{
		TextDisp textDisp2;
		textDisp2.x = float.Parse(creditScript3.item1);
		textDisp2.y = float.Parse(creditScript3.item2);
		textDisp2.text = creditScript3.item3;
		textDisp2.a = 0;
		textDisp2.disp = true;
		textArray.Add( textDisp2 );
	}
	private void ScreenTextDeleteRun( CreditScript2 creditScript3 )
	{
		// Converts the 1-based slot to an index; a slot past the current list length makes the
		// indexer throw.
		int texIndex = int.Parse(creditScript3.item1) - 1;

		TextDisp textDisp = (TextDisp)textArray[texIndex];
		textDisp.disp = false;
		// The struct was modified as a copy, so it must be written back into the list.
		textArray[texIndex] = textDisp;
	}
	private void ScreenDispRun( CreditScript2 creditScript3 )
	{
		string picName = creditScript3.item3;

		TextureDisp grEdPicDisp2;
		grEdPicDisp2.x = float.Parse(creditScript3.item1);
		grEdPicDisp2.y = float.Parse(creditScript3.item2);
		// e.g. picName "ss1" loads the Texture2D resource at Graphics/ss1.
		string picObjName = "Graphics/" + picName;
		grEdPicDisp2.tex = (Texture2D)Resources.Load(picObjName, typeof(Texture2D));
		grEdPicDisp2.a = 0;
		grEdPicDisp2.disp = true;
		grEdPicArray.Add( grEdPicDisp2 );
	}
	private void ScreenDeleteRun( CreditScript2 creditScript3 )
	{
		int texIndex = int.Parse(creditScript3.item1) - 1;

		TextureDisp grEdPicDisp = (TextureDisp)grEdPicArray[texIndex];
		grEdPicDisp.disp = false;
		// Writes the modified copy back; OnGUI then fades the image out.
		grEdPicArray[texIndex] = grEdPicDisp;
	}
	void OnGUI() {
		// OnGUI runs for several events per frame, so advancing only on Repaint keeps the fade
		// speed tied to real time.
		float deltaTime = Event.current.type == EventType.Repaint ? Time.deltaTime : 0;	// フェードは描画の時だけ進める
		GUI.skin = guiSkin;
		// Scales the fixed 1280x720 layout to the screen: at 1920x1080 the factor is 1.5, so an
		// image at x=650 lands at 975.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/720.0f, 1f));
		GUI.color = Color.white;
	    for (int i = 0; i < text.Count; i++){
	        float yy2 = i * 400 + 720 + yy;
	        GUI.Label(new Rect(100, yy2, 1280, 500), text[i].ToString());
	    }
		// Images are drawn with their current alpha, then faded at half of deltaTime, so a full
		// fade in or out takes 2 s.
		for (int i = 0; grEdPicArray.Count > i; i++){
			TextureDisp tempTextureDisp = (TextureDisp)grEdPicArray[i];
			GUI.color = new Color (1, 1, 1, tempTextureDisp.a);
			GUI.DrawTexture( new Rect(tempTextureDisp.x, tempTextureDisp.y, tempTextureDisp.tex.width, tempTextureDisp.tex.height) , tempTextureDisp.tex);
			if (tempTextureDisp.disp) {
				tempTextureDisp.a += deltaTime / 2.0f;
				if (tempTextureDisp.a > 1.0f) {
					tempTextureDisp.a = 1.0f;
				}
			} else {
				tempTextureDisp.a -= deltaTime / 2.0f;
				if (tempTextureDisp.a <= 0.0f) {
					// The item stays in the list, drawn invisible, until Update removes it; only
					// one index is held, and any other item that faded out in the same pass is
					// recorded again on a later pass.
					texDeleteIndex = i;
				}				
			}
			grEdPicArray[i] = tempTextureDisp;
		}
		GUI.color = Color.white;
		// Text lines use the same 2 s fade and deferred removal as the images.
		for (int i = 0; textArray.Count > i; i++){
			TextDisp tempTextDisp = (TextDisp)textArray[i];
			GUI.color = new Color (1, 1, 1, tempTextDisp.a);
			GUI.Label(new Rect(tempTextDisp.x, tempTextDisp.y, 1000, 500), tempTextDisp.text);
			if (tempTextDisp.disp) {
				tempTextDisp.a += deltaTime / 2.0f;
				if (tempTextDisp.a > 1.0f) {
					tempTextDisp.a = 1.0f;
				}
			} else {
				tempTextDisp.a -= deltaTime / 2.0f;
				if (tempTextDisp.a <= 0.0f) {
					textDeleteIndex = i;
				}				
			}
			textArray[i] = tempTextDisp;
		}
		GUI.color = Color.white;
		if (wordsDisp.text != string.Empty && wordsDisp.text != null) {
			// Estimates half the label width at 16 px per character to centre it on x=640: a
			// 7-character lyric gives 112, so the label starts at 528.
			int wordsLen = wordsDisp.text.Length * 32/2;
			// A black copy offset one pixel right and down is drawn first as a shadow under the
			// white text.
			GUI.color = new Color (0, 0, 0, wordsDisp.a);
			GUI.Label(new Rect(640 - wordsLen + 1, 11, 1000, 500), wordsDisp.text);
			GUI.color = new Color (1, 1, 1, wordsDisp.a);
			GUI.Label(new Rect(640 - wordsLen, 10, 1000, 500), wordsDisp.text);
			if (wordsDisp.disp) {
				// Lyrics fade at full deltaTime, so they take 1 s rather than 2.
				wordsDisp.a += deltaTime;
				if (wordsDisp.a > 1.0f) {
					wordsDisp.a = 1.0f;
				}
			} else {
				wordsDisp.a -= deltaTime;
				if (wordsDisp.a <= 0.0f) {
					// Emptying the text stops both drawing and fading until the next WORDS
					// command.
					wordsDisp.text = string.Empty;
				}
			}
		}
	}
}
