using UnityEngine;
using System.Collections;

/// <summary>
/// サヨナラエフェクト回転スクリプト
/// </summary>

public class EffectRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Time1(0.5f));		//0.5秒待つ
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation *= Quaternion.Euler (270f * Time.deltaTime, 0, 0);
	}
	
	#region Time1
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
	#endregion
}
