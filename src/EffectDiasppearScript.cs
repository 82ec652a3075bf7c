using UnityEngine;
using System.Collections;

/// <summary>
/// サヨナラエフェクト削除用スクリプト
/// 一定時間経ったらエフェクトを削除する
/// </summary>

public class EffectDiasppearScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Time1(1.0f));		//１秒待つ
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	#region Time1
	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
	#endregion
}
