using UnityEngine;
using System.Collections;

/// <summary>
/// アリス移動
/// </summary>
public class ThirdPersonController : MonoBehaviour {

	//シナリオ移動時の歩きアニメーション
	public void Walk(){
	}

	//シナリオ移動終了時のアニメーション停止
	public void AnimStop(){
	}
}
