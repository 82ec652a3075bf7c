/*
 * Runs a boss that does nothing until Fight is called, which switches the music and starts the
 * spawner. From then on only objects tagged Enemy entering its trigger damage it, with 10 passed
 * to GameSystemScript.EnemyDamage, and it turns to face the player. Down switches music, clears
 * the spawner, shows Hanrei and disables the collider. DOWN is final: a later Fight still changes
 * the music but not the state.
 */
using UnityEngine;
using System.Collections;

public class YuyukoScript : BossBasicScript {

	public AnimationClip idleAnimation;

	//アリーナのスポナー
	public EnemyYuyukoSpawnScript enemyYuyukoSpawnScript;

	//半霊(討伐後のアイテム)
	public GameObject Hanrei;

	private enum ACTIONSTATUS
	{
		START,
		FIGHT,
		DOWN
	};

	private ACTIONSTATUS actionStatus;
	private CapsuleCollider capsuleCollider;
	private AudioSource audio;

	//呼び出した敵がぶつかった時のダメージ
	private int enemyHitDamage = 10;

	// Use this for initialization
	void Start () {

		GameObject stageStart = GameObject.Find("StageStart");
		audio = stageStart.GetComponent<AudioSource>();

		Initialize("Yuyuko_Model");

		capsuleCollider = this.gameObject.GetComponent<CapsuleCollider>();

		hp = 100;
		hpMax = hp;

		actionStatus = ACTIONSTATUS.START;

		// With 5 already in GameDataScript.bossList the collider starts disabled, so no trigger
		// reaches it.
		if(GameDataScript.bossList.Contains(5)){
			capsuleCollider.enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {

		// The idle crossfade runs every frame, before the controllable check, so it continues
		// during pauses.
		_animation.CrossFade(idleAnimation.name);

		if(!GameSystemScript.isControllable){
			return;
		}

		damegeTimeCount += Time.deltaTime;

		if(actionStatus == ACTIONSTATUS.FIGHT){
			//プレイヤーのほうを見る
			Vector3 p = player.transform.position;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(p.x, transform.position.y, p.z) - transform.position), 0.1f);
		}
	}

	//人形の攻撃は効かない、呼び出した敵がぶつかるとダメージ
	void OnTriggerEnter(Collider other) {
		if(actionStatus == ACTIONSTATUS.FIGHT && other.gameObject.tag == "Enemy"){
			GameSystemScript.EnemyDamage(this.gameObject, enemyHitDamage, other.gameObject, other.transform.position, GameSystemScript.ATTACKTYPE.ENEMY);
		}
	}

	public void Fight() {
		GameSystemScript.BGM(GameSystemScript.RECORD.GRIMOIRE, audio);

		if(actionStatus != ACTIONSTATUS.DOWN){
			actionStatus = ACTIONSTATUS.FIGHT;
			//敵の出現開始
			enemyYuyukoSpawnScript.SpawntState = 1;
		}
	}

	public void Down() {
		GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI, audio);

		//敵を消す
		enemyYuyukoSpawnScript.SpawntState = 2;

		Hanrei.SetActive(true);

		actionStatus = ACTIONSTATUS.DOWN;
		capsuleCollider.enabled = false;
	}
}
