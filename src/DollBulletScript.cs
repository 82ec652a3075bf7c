/*
 * Moves a fired bullet along its own forward axis at Speed units per second while play is
 * controllable, and removes it five seconds of game time after Start. That check uses Time.time
 * and is skipped while play is paused, so a bullet older than five seconds vanishes on the first
 * frame after a pause. On a trigger it tests enemy or boss tags first, then barricade, then layer
 * 13, and the first match ends it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 人形の弾（DollScript.ShotAttackで撃たれる）
/// 前へ飛び、敵・ボスにはEnemyDamage、バリケードにはBarricadeDamageでダメージを与えて消える
/// </summary>
public class DollBulletScript : MonoBehaviour {

	public float Speed;
	public int Damage;
	public GameSystemScript.DOLLKIND DollKind;

	//消えるまでの時間
	private float lifeTime = 5.0f;
	private float startTime;

	void Start () {
		startTime = Time.time;
	}

	void Update () {
		if (!GameSystemScript.isControllable) {
			return;
		}
		transform.Translate(Vector3.forward * Time.deltaTime * Speed, Space.Self);

		if (startTime + lifeTime <= Time.time) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other) {
		//敵に当たった時
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss") {
			AudioSource.PlayClipAtPoint(GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			Instantiate(GameSystemScript.enemyDamageEffect, transform.position, transform.rotation);
			GameSystemScript.EnemyDamage(other.gameObject, Damage, gameObject, transform.position, GameSystemScript.ATTACKTYPE.BULLET);
			Destroy(gameObject);
			return;
		}

		//バリケードに当たった時
		if (other.gameObject.tag == "Barricade") {
			AudioSource.PlayClipAtPoint(GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			Instantiate(GameSystemScript.enemyDamageEffect, transform.position, transform.rotation);
			GameSystemScript.BarricadeDamage(other.gameObject, Damage);
			Destroy(gameObject);
			return;
		}

		//壁に当たった時
		if (other.gameObject.layer == 13) {
			Destroy(gameObject);
		}
	}
}
