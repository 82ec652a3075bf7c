/*
 * Measures frames per real-time second and, when the settings flag is on, draws the rate near the
 * top centre as white text over a black shadow offset by one pixel.
 */
using UnityEngine;

public class FpsScript : MonoBehaviour {

	const float interval = 1f;
	public GUISkin guiSkin;

	float oldTime;
	int frame;
	float frameRate;
	string fps;
	string gameTime;

	bool fpsFlg;


	// Use this for initialization
	void Start () {
		Start2();
	}

	/// <summary>
	/// Re-reads fpsFlg and restarts the timing window, so a changed flag takes effect only after
	/// this runs.
	/// </summary>
	public void Start2(){
		oldTime = Time.realtimeSinceStartup;
		fpsFlg = SystemScript.fpsFlg;
	}

	// Update is called once per frame
	void Update () {
		if(fpsFlg){
			frame++;

			float timeRangeDif = Time.realtimeSinceStartup - oldTime;

			if( timeRangeDif >= interval) {
				frameRate = frame / timeRangeDif;
				fps = frameRate.ToString();
				oldTime = Time.realtimeSinceStartup;
				frame = 0;
			}

			float t = GameDataScript.gameTime + Time.time - GameSystemScript.gameStartTime;
			// Splits the seconds into hours, minutes and seconds: 3725 gives 1, 2 and 5, which
			// formats as "  1:02:05".
			int hours = (int)t / 3600;
			int minutes = (int)t % 3600 / 60;
			int seconds = (int)t % 3600 % 60;
			gameTime = hours.ToString("0").PadLeft(3) + ":" + minutes.ToString("00").PadLeft(2) + ":" + seconds.ToString("00");
		}
	}

	void OnGUI(){
		if(fpsFlg){
			// Scales a 1280x720 layout to the real screen, so the label rects below are given in
			// those units.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));

			GUI.skin = guiSkin;

			GUI.color = Color.black;
			GUI.Label(new Rect (621.0f, 6.0f, 100.0f, 100.0f), fps);
			
			GUI.color = Color.white;
			GUI.Label(new Rect (620.0f, 5.0f, 100.0f, 100.0f), fps);
		}
	}
}
