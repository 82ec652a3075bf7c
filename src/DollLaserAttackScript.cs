/*
 * Plays the laser sound on Start, lives one second and then destroys its parent object, so it must
 * sit under a parent. It is not removed on a hit, so within that second every enemy, boss or
 * barricade that enters takes the fixed damage of 6. The hit effect is placed on the target rather
 * than on the laser.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 人形のレーザー（DollScript.LaserAttackで GameSystemScript.dollLaser の子 "DollLaserAttack" として出る当たり判定）
/// 触れた敵・ボス・バリケードにダメージを与え、時間がたつとレーザーごと消える
/// </summary>
public class DollLaserAttackScript : MonoBehaviour {

	public GameSystemScript.DOLLKIND DollKind;

	//ダメージ（弾２発分）
	private int damage = 6;
	//表示時間
	private float laserTime = 1.0f;

	void Start () {
		AudioSource.PlayClipAtPoint(GameSystemScript.seLaser, transform.position, SystemScript.volumeSE);
		StartCoroutine(Time1(laserTime));
	}

	void OnTriggerEnter(Collider other) {
		//敵に当たった時
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss") {
			Instantiate(GameSystemScript.enemyDamageEffect, other.transform.position, other.transform.rotation);
			GameSystemScript.EnemyDamage(other.gameObject, damage, gameObject, transform.position, GameSystemScript.ATTACKTYPE.LASER);
		}

		//バリケードに当たった時
		if (other.gameObject.tag == "Barricade") {
			Instantiate(GameSystemScript.enemyDamageEffect, other.transform.position, other.transform.rotation);
			GameSystemScript.BarricadeDamage(other.gameObject, damage);
		}
	}

	private IEnumerator Time1(float time) {
		yield return new WaitForSeconds(time);
		Destroy(transform.parent.gameObject);
	}
}
