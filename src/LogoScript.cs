/*
 * Shows a full-screen logo, then moves to the FileManager scene. Start loads the texture and the
 * voice clip from Resources and fades in over 2 s. Update steps no from 0 to 1 at 2.5 s, playing
 * the voice if voiceFlg is set. It steps from 1 to 2 at 4 s, starting a 1 s fade-out.
 */
using UnityEngine;

/// <summary>
/// ロゴスクリプト
/// </summary>
public class LogoScript : MonoBehaviour {

  public GUISkin guiSkin;
  private Texture2D zalneno_logo;

  //20131225 Update内でロードしていたのをStartで行うよう修正

  private float no;
  private int logoState;

  private float timeCount;

  private AudioClip shanghai;

  private FadeControlScript fadeControlScript;

  private float time;

  private bool fadeoutFlg;

  // Use this for initialization
  void Start () {
    GameSystemScript.titleStartFlg=true;

    //画像
    string zalneno_logoStr = "Graphics/Zalneno_logo";
    zalneno_logo = Resources.Load(zalneno_logoStr, typeof(Texture2D)) as Texture2D;

    fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
    fadeControlScript.fade(2.0f,new Color(0,0,0,1),new Color(0,0,0,0));

    if(shanghai==null){
      string seShanghaiStr = "Voice/shanghai12D";
      shanghai = Resources.Load(seShanghaiStr, typeof(AudioClip)) as AudioClip;
    }
  }
  
  // Update is called once per frame
  void Update () {
    time+=Time.deltaTime;

    if(time>=2.5f && no == 0){
      if(SystemScript.voiceFlg==true){
        AudioSource.PlayClipAtPoint(shanghai,this.transform.position,SystemScript.volumeSE);
      }
      no=1;
    }

    if(time>=4.0f && no == 1){
      fadeoutFlg = true;
      fadeControlScript.fade(1.0f,new Color(0,0,0,0),new Color(0,0,0,1));
      no=2;
    }

    // Checked every frame in state 2, so the scene loads once the fade-out ends, about 5 s after
    // start.
    if(no == 2 && fadeControlScript.isActive()==false){
      Application.LoadLevel("FileManager");
    }
  }

  void OnGUI(){
    GUI.skin = guiSkin;
    GUI.matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ), Quaternion.identity, new Vector3( Screen.width  / 1280.0f, Screen.height / 720.0f, 1 ) );
    GUI.DrawTexture(new Rect(0,0,1280,720), zalneno_logo);
  }
}
