/*
 * Turns the camera's bloom (with HDR) and post-effect antialiasing on or off to match the static
 * SystemScript flags, first at startup.
 */
using UnityEngine;

public class CameraEffectScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Effect ();
	}

	/// <summary>
	/// Reads the flags on each call, so calling it again after they change reapplies them.
	/// </summary>
	public void Effect() {
		//ブルーム
		if (SystemScript.bloom) { //SystemScriptで定義しているほうのbloomに置き換え
			GetComponent<Bloom> ().enabled = true;
			GetComponent<Camera> ().hdr = true;
		} else {
			GetComponent<Bloom> ().enabled = false;
			GetComponent<Camera> ().hdr = false;
		}

		//アンチエイリアス
		if (SystemScript.antialiasing) {
			GetComponent<AntialiasingAsPostEffect> ().enabled = true;
		} else {
			GetComponent<AntialiasingAsPostEffect> ().enabled = false;
		}
	}
}
