/*
 * Shows an archive title above the player, typed out one letter at a time. Start fetches the title
 * for No, which must be set before Start runs, and works out a half-width for centring. Update
 * reveals one more character every 0.2 s, holds the full text for 2 s, then fades alpha over about
 * a second and destroys the object. OnGUI draws the text with a one-pixel black shadow at a
 * 1280x720 virtual resolution.
 */
using UnityEngine;

public class PlayerPopupMesScript : MonoBehaviour {

	public GUISkin skin;
	
	//指定があればその番号の物を使用
	private int no = -1;
	private float alpha = 1.0f;	//透過度
	
	private const float pixelH = 100;
	private float timeStart;
	
	private string title;	//私の名は・・・
	
	private string title2;	//タイプライター用
	private int len;		//文字数
	private int lenNo;		//表示している文字数
	private int lenPixel;	//文字数修中間点
	private bool allDspFlg;	//全部表示したフラグ
	
	public int No{
		get{
			return no;
		}
		set{
			no = value;
		}
	}

	// Use this for initialization
	void Start () {
		int ruby;
		title = ArchiveShinarioScript.ArchiveTitleGet(no,out ruby);	//私の名は・・・
		
		len = title.Length;	//文字数セットはstart以降に
		
		lenNo = 0;
		
		//文字数修正(中間点)
		lenPixel = len * 32;
		// Half of an estimated width of 32 px per character centres the text; e.g. 5 characters
		// give 160, then 80.
		lenPixel = lenPixel /2;
		
		timeStart = Time.time;
		
		AudioSource.PlayClipAtPoint(GameSystemScript.seTypewriter, this.transform.position,SystemScript.volumeSE );	//効果音
	}
	
	// Update is called once per frame
	void Update () {
		
		// While control is off, the whole animation is frozen, including the fade.
		if(GameSystemScript.isControllable == false) return;
		
		//タイプライター演出は1文字0.2秒
		if(allDspFlg == false){
			title2 = title.Substring(0,lenNo+1);
			if((timeStart + 0.2f) < Time.time){
				lenNo++;
				timeStart = Time.time;
				
				//全部表示したら終わる
				if(lenNo >= title.Length){
					allDspFlg = true;
					
				}else{	//タイプライターの効果音
					AudioSource.PlayClipAtPoint(GameSystemScript.seTypewriter, this.transform.position,SystemScript.volumeSE );	//効果音
				}
			}
		}else{
			title2 = title;	//全部表示
			//2秒表示してから消滅
			if((timeStart + 2.0f) < Time.time){
				alpha -= Time.deltaTime;
				if(alpha <=0 ){
					Destroy(this.gameObject);
				}
			}
		}
	}
	
	
	//表示
	void OnGUI () {
		if(Camera.main == null) return;
		
		//文字
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280.0f, Screen.height / 720.0f , 1));
		
		//プレイヤーの前面になるようにして上に表示
		Vector3 targetPos = GameSystemScript.player.transform.position + new Vector3(0,0,0);
		Vector3 screenPos = Camera.main.WorldToScreenPoint(targetPos);
		// Dividing by the scale gives virtual units, and y is flipped because screen y grows
		// upward while GUI y grows downward.
		screenPos = new Vector3(screenPos.x/(Screen.width / 1280.0f),720 -screenPos.y/(Screen.height / 720.0f),screenPos.z);
		
		if(no != -1){
			GUI.color = new Color(0.0f, 0.0f, 0.0f, alpha);
			GUI.Label(new Rect(screenPos.x - lenPixel+1, screenPos.y - pixelH+1, 600, 40), title2);
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.Label(new Rect(screenPos.x - lenPixel, screenPos.y - pixelH, 600, 40), title2);
		}
	
	}
}
