/*
 * fade() records the colours and start time, Update moves nowColor by Color.Lerp over the elapsed
 * share of fadeTime, and OnGUI tints a 1×1 white texture with nowColor across the screen. After
 * the end nowColor stays at the target, so a fade to opaque keeps covering the screen.
 * AudioFadeout runs separately in the same Update.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// フェード制御スクリプト
/// 画面全体を色で覆い、fromからtoへ変化させる。フェードアウト後はシーンが変わるまで最後の色を描き続ける
/// </summary>
public class FadeControlScript : MonoBehaviour {

	private Color fromColor = new Color(0,0,0,0);
	private Color toColor = new Color(0,0,0,0);
	private Color nowColor = new Color(0,0,0,0);
	private float fadeTime;
	private float fadeStartTime;
	private bool activeFlg;

	private Texture2D fadeTexture;

	//音のフェードアウト
	private AudioSource fadeAudio;
	private AudioClip fadeClip;
	private float audioVolume;
	private float audioTime;
	private float audioStartTime;

	void Awake () {
		fadeTexture = new Texture2D(1, 1, TextureFormat.RGB24, false);
		fadeTexture.SetPixel(0, 0, Color.white);
		fadeTexture.Apply();
	}

	//フェード開始
	public void fade(float time, Color from, Color to){
		fadeTime = time;
		fromColor = from;
		toColor = to;
		nowColor = from;
		fadeStartTime = Time.time;
		activeFlg = true;
	}

	//フェード中ならtrue
	public bool isActive(){
		return activeFlg;
	}

	//音を無音まで下げる
	public void AudioFadeout(AudioSource audioSource, float time){
		if(audioSource == null){
			return;
		}
		fadeAudio = audioSource;
		fadeClip = audioSource.clip;
		audioVolume = audioSource.volume;
		audioTime = time;
		audioStartTime = Time.time;
	}

	void Update () {
		if(activeFlg){
			// With fadeTime 2 and one second gone, rate 0.5 gives the colour halfway, while a time
			// of 0 or less jumps to the target on the next Update.
			float rate = fadeTime <= 0 ? 1 : (Time.time - fadeStartTime) / fadeTime;
			nowColor = Color.Lerp(fromColor, toColor, rate);
			if(rate >= 1){
				activeFlg = false;
			}
		}

		//別の曲に替わったらフェードアウトをやめる
		if(fadeAudio != null && fadeAudio.clip != fadeClip){
			fadeAudio = null;
		}
		if(fadeAudio != null){
			float rate = audioTime <= 0 ? 1 : (Time.time - audioStartTime) / audioTime;
			// Volume scales from its value at the call down to 0, so 0.8 becomes 0.4 halfway, and
			// at the end the source is stopped and left at volume 0.
			fadeAudio.volume = audioVolume * Mathf.Clamp01(1 - rate);
			if(rate >= 1){
				fadeAudio.Stop();
				fadeAudio = null;
			}
		}
	}

	void OnGUI () {
		//他のGUIより手前に描く
		GUI.depth = -100;
		if(nowColor.a > 0){
			GUI.color = nowColor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
}
