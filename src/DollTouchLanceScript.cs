using UnityEngine;

/// <summary>
/// 人形スクリプト（衝突判定だけ）
/// </summary>
public class DollTouchLanceScript : MonoBehaviour {
	private bool lanceAttackFlg;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void OnTriggerStay(Collider other) {
		if (lanceAttackFlg == false) {
			//１フレームのみ攻撃を与えるようにする

			if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss") {
				lanceAttackFlg = true;
			}

			if (other.gameObject.tag == "Barricade") {
				lanceAttackFlg = true;
			}
		}
	}
	
	public bool LanceAttackFlg {
		get {
			return lanceAttackFlg;
		}
		set {
			lanceAttackFlg = value;
		}
	}
}
