/*
 * Flies a bullet along its own forward axis once StartFlg is set. It is destroyed after travelling
 * BulletDistance from its Awake position, or on hits. ComTime seconds after Awake it switches once
 * to status ComNo, a single 90-degree yaw, and then resumes straight flight. DestroyCount sets how
 * many doll or player hits it survives.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {

	//スタートポイント
	private	Vector3		startPosition;
	//スピード
	private	float		bulletSpeed;
	//消えるまでの距離
	private	float		bulletDistance = -1;
	
	//状態
	private	int			status = 1;
	//指定時間後の状態
	private	bool		comFlg;
	/// <summary>
	/// With these defaults the bullet yaws by -90 degrees once, 900.5 s after Awake, unless ComTime
	/// is set lower.
	/// </summary>
	private	float		comTime = 900.5f;
	private	int			comNo = 2;
	//damage
	private	int			damage = 1;
	//破壊する前に何回ダメージを受けるか
	private	int			destroyCount = -1;
	
	//遅延発射
	private	float		bulletTime;
	private	bool		startFlg;
	public	GameObject	enemyDamageEffectPrefab;
	
	void Awake () {
		startPosition = transform.position;
		bulletTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		//スタートフラグが立っていない場合
		if (!startFlg) return;
		if (!GameSystemScript.isControllable) {
			return;
		}
		
		// Statuses 2 and 3 rotate for a single frame and fall back to 1.
		switch(status) {
		case 1:
			transform.Translate(Vector3.forward * Time.deltaTime * bulletSpeed, Space.Self);
			break;
		case 2:
			transform.rotation *= Quaternion.Euler(0, -90, 0);
			status = 1;
			break;
		case 3:
			transform.rotation *= Quaternion.Euler(0, 90, 0);
			status = 1;
			break;
		}
		
		//スタート地点からの距離が一定値になったら弾消す
		if (Vector3.Distance(transform.position, startPosition) >= bulletDistance && bulletDistance != -1) {
			// The default BulletDistance of -1 means there is no range limit.
			Destroy (gameObject);
		}
		// The timer counts from Awake but is only checked while the game is controllable.
		if (!comFlg && comTime + bulletTime <= Time.time) {
			comFlg = true;
			status = comNo;
		}
	}
	
	public	float			BulletDistance {
		get { return bulletDistance; }
		set { bulletDistance = value; }
	}
	
	public	float			BulletSpeed {
		get { return bulletSpeed; }
		set { bulletSpeed = value; }
	}
	
	public	float			ComTime {
		get { return comTime; }
		set { comTime = value; }
	}
	
	public	int			ComNo {
		get { return comNo; }
		set { comNo = value; }
	}
	
	public	int			Damage {
		set { damage = value; }
	}
	
	public	int			DestroyCount {
		set { destroyCount = value; }
	}
	
	public	bool			StartFlg {
		set { startFlg = value; }
	}
	
	void OnTriggerEnter(Collider other) {
		if (!startFlg) return;
		
		//敵とダメージを受ける
		if (other.gameObject.tag == "Doll") {
			//敵ダメージ呼出
			GameSystemScript.DollDamage(other.gameObject, damage, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);
			
			//よけられる攻撃
			if (destroyCount == -1) {
				// -1 destroys the bullet on the first hit. Otherwise each hit decrements the
				// count, so 2 survives one hit and is destroyed on the second.
				Destroy(gameObject);
			} else {
				--destroyCount;
				if (destroyCount <= 0) {
					Destroy(gameObject);
				}
			}
			return;
		} else if (other.gameObject.tag == "Player") {
			GameSystemScript.PlayerDamage(other.gameObject, damage, GameSystemScript.seShotHit, enemyDamageEffectPrefab, other.transform);
			
			if (destroyCount == -1) {
				Destroy(gameObject);
			} else {
				--destroyCount;
				if (destroyCount <= 0) {
					Destroy(gameObject);
				}
			}
			return;
		}
		
		// Hits on layers 13 or 15 destroy the bullet with sound and effect; other colliders are
		// ignored.
		if (other.gameObject.layer == 13 || other.gameObject.layer == 15) {
			AudioSource.PlayClipAtPoint(GameSystemScript.seShotHit, transform.position, SystemScript.volumeSE);
			Instantiate(enemyDamageEffectPrefab, transform.position, transform.rotation);
			
			Destroy(gameObject);
		}
	}
}
