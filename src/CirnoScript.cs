/*
 * A boss state machine built on BossBasicScript. It idles until Fight is called, then loops: walk
 * to a random one of four waypoints, pause a second facing the player, fire paired side bullets
 * whose angle sweeps in and out, then chase the target chosen by TargetSelect and swing once.
 * Update first plays animation-only states, stops if control is off or hp is at or below 0, then
 * advances combat. SuikaBar and Down hold it in a fixed animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CirnoScript : BossBasicScript {

    public AnimationClip suikaBarAnimation;
    public AnimationClip idleAnimation;
    public AnimationClip moveAnimation;
    public AnimationClip slashAnimation;
    public AnimationClip shotAnimation;
    public AnimationClip downAnimation;

    public GameObject suikaBarEffect;

    private int cirnoPointIndexBk;

    public GameObject enemyBullet;


    public GameObject itemSuikaBar;
    GameObject suikaBarDamageBar;


    float shotStartTime;
    float bulletStartTime;

    enum ACTIONSTATUS
    {
        START , MOVE_POINT_PREV, MOVE_POINT_PREV2,MOVE_POINT, MOVE_PLAYER, SWORD_ATTACK0, SWORD_ATTACK, SHOT_PREV1, SHOT_PREV2, SHOT, SUIKABAR, DOWN, DOWN2
    };

    ACTIONSTATUS actionStatus;

    int danmakuNo;

    float kakudo;

    GameObject[] cirnoPoint = new GameObject[4];
    int cirnoPointIndex = -1;

    int kaitenIchi = 5; //角度を変えるまでの残り発射数

    int shotPrevHp;

    StageStartScript stageStartScript;
    AudioSource audio;

	void  Awake (){


        // Disabled before Start runs when bossList already holds 1.
        if (GameDataScript.bossList.Contains(1))
        {
            gameObject.SetActive(false);
        }
	}

    // Use this for initialization
    void Start () {

        // A StageStart object with an AudioSource must exist; that source plays the boss tracks.
        GameObject stageStart = GameObject.Find("StageStart");
        stageStartScript = stageStart.GetComponent<StageStartScript>();
        audio = stageStart.GetComponent<AudioSource>();



		Initialize("Cirno_Model");
        cirnoPoint[0] = GameObject.Find("CirnoPoint1");
        cirnoPoint[1] = GameObject.Find("CirnoPoint2");
        cirnoPoint[2] = GameObject.Find("CirnoPoint3");
        cirnoPoint[3] = GameObject.Find("CirnoPoint4");


		suikaBarDamageBar  = this.transform.Find("SuikaBarDamageBar").gameObject;
		suikaBarDamageBar.SetActive(false);

		hp = 100;
		hpMax = hp;

		// The two clips are loaded once into static fields and shared by later instances.
		if(GameSystemScript.seSlash == null){
			GameSystemScript.seSlash = (AudioClip)Resources.Load("Se/35213__abyssmal__slashkut", typeof(AudioClip));
		}
		if(GameSystemScript.seShot2 == null){
			GameSystemScript.seShot2 = (AudioClip)Resources.Load("Se/111047__cyberkineticfilms__gunshot-2-laser", typeof(AudioClip));
		}




        actionStatus = CirnoScript.ACTIONSTATUS.START;

	}



    // Update is called once per frame
    void Update()
    {


        // Runs before the control check, so these animations play even while control is off; DOWN
        // starts its clip once and hands over to DOWN2, which does nothing further.
        switch (actionStatus)
        {
            case CirnoScript.ACTIONSTATUS.START:
                _animation.CrossFade(idleAnimation.name);
                break;
            case CirnoScript.ACTIONSTATUS.SUIKABAR:
                _animation.CrossFade(suikaBarAnimation.name);
                break;
            case CirnoScript.ACTIONSTATUS.DOWN:
                _animation.CrossFade(downAnimation.name);
                actionStatus = CirnoScript.ACTIONSTATUS.DOWN2;
                break;
            case CirnoScript.ACTIONSTATUS.DOWN2:
                break;
        }


		// While control is off the agent is disabled; the MOVE cases enable it again.
		if(!GameSystemScript.isControllable){
			navMeshAgent.enabled = false;
			return;
		}

		damegeTimeCount += Time.deltaTime;


        // Once hp is at or below 0 no combat state advances, though damegeTimeCount still grows.
        if (hp <= 0)
        {
            return;
        }


		switch (actionStatus)
        {
            case CirnoScript.ACTIONSTATUS.MOVE_PLAYER:

			float rng;
			// TargetSelect updates target by ref and returns its range; within 1.5, excluding 0,
			// Cirno stops, spawns the effect 1 unit up and turns on SuikaBarDamageBar for the
			// swing.
			rng = GameSystemScript.TargetSelect(ref target,transform,player);

				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position),0.1f);

				
			if (rng < 1.5f && rng != 0){
                navMeshAgent.Stop();

				Instantiate(suikaBarEffect,new Vector3(transform.position.x,transform.position.y + 1,transform.position.z),transform.rotation);


				_animation.CrossFade(slashAnimation.name);
                actionStatus = CirnoScript.ACTIONSTATUS.SWORD_ATTACK0;
				suikaBarDamageBar.SetActive(true);
				return;
            }

            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(target.transform.position);
			_animation.CrossFade(moveAnimation.name);
		
			break;

			// The slash sound plays on the frame after the slash starts, and only once.
			case CirnoScript.ACTIONSTATUS.SWORD_ATTACK0:
			AudioSource.PlayClipAtPoint(GameSystemScript.seSlash, transform.position,SystemScript.volumeSE);
			actionStatus = CirnoScript.ACTIONSTATUS.SWORD_ATTACK;
			break;
            case CirnoScript.ACTIONSTATUS.SWORD_ATTACK:
                // The damage bar stays on until the slash animation stops playing.
                if (!_animation.isPlaying)
                {
					suikaBarDamageBar.SetActive(false);
					actionStatus = CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV;
					return;
				}
				break;

            case CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV:
			//ジャンプポイントに移動
			cirnoPointIndexBk = cirnoPointIndex;
			actionStatus = CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV2;
			break;


			
            case CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV2:
			//ジャンプポイントに移動前に乱数
			cirnoPointIndex = Random.Range(0,4);
			
			
			// Random.Range(0, 4) gives 0 to 3; a repeat of the last point goes back to
			// MOVE_POINT_PREV to draw again next frame, so the same point never comes twice in a
			// row, and the first draw, compared with -1, always passes.
			if(cirnoPointIndex != cirnoPointIndexBk){
				actionStatus = CirnoScript.ACTIONSTATUS.MOVE_POINT;
			}else{
				actionStatus = CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV;
			}
			
			break;



            case CirnoScript.ACTIONSTATUS.MOVE_POINT:
			//ジャンプポイントに移動
            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(cirnoPoint[cirnoPointIndex].transform.position);

			Vector3 toPoint = cirnoPoint[cirnoPointIndex].transform.position - transform.position;
			rng = toPoint.magnitude;
			// Uses straight-line distance rather than path distance, and needs arrival within 1
			// unit.
			if (rng < 1){
				navMeshAgent.Stop();
                actionStatus = CirnoScript.ACTIONSTATUS.SHOT_PREV1;
				return;
            }

			_animation.CrossFade(moveAnimation.name);
			break;




            case CirnoScript.ACTIONSTATUS.SHOT_PREV1:
			//射撃前 ポーズ
            StartCoroutine(Time2(1));
            actionStatus = CirnoScript.ACTIONSTATUS.SHOT_PREV2;
            break;

            case CirnoScript.ACTIONSTATUS.SHOT_PREV2:
			//射撃前 ポーズ プレイヤーのほうを見る
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position),0.1f);
			break;

            case CirnoScript.ACTIONSTATUS.SHOT:
			//射撃

            for (int i = 0; i < 2; i++)
            {

                // bulletStartTime changes only in the i == 1 branch, so both loop passes pass this
                // test together and a right and a left bullet fire as a pair, at most once per 0.1
                // seconds.
                if (bulletStartTime + 0.1f < Time.time)
                {

                    AudioSource.PlayClipAtPoint(GameSystemScript.seShot2, transform.position, SystemScript.volumeSE);

                    kaitenIchi--;

                    // kaitenIchi drops once per bullet, so the angle changes every five bullets,
                    // which can fall between the two of a pair; kakudo steps 5, 10, 15, 20, 15,
                    // 10, 5, then danmakuNo 8 resets to 0 leaving kakudo at 5, and the next step
                    // sets 5 again before climbing.
                    if (kaitenIchi < 1)
                    {

                        kaitenIchi = 5;

                        danmakuNo++;

                        switch (danmakuNo)
                        {
                            case -1:
                                break;
                            case 0:
                                kakudo = 0;
                                break;
                            case 1:
                                kakudo = 5;
                                break;
                            case 2:
                                kakudo = 10;
                                break;
                            case 3:
                                kakudo = 15;
                                break;
                            case 4:
                                kakudo = 20;
                                break;
                            case 5:
                                kakudo = 15;
                                break;
                            case 6:
                                kakudo = 10;
                                break;
                            case 7:
                                kakudo = 5;
                                break;
                            case 8:
                                danmakuNo = 0;
                                break;
                        }
                    }
                    float dis = 10;
                    float bulletSpeed = 5;

                    GameObject _enemyBullet;

                    // Bullets leave 1 unit to each side, 0.85 up and 0.5 ahead; the right one
                    // turns 90 - kakudo degrees and the left -90 + kakudo, so at kakudo 20 they
                    // aim 70 degrees either side of forward.
                    Vector3 eightyfivePlus = transform.TransformPoint(1.0f, 0.85f, 0.5f);
                    Vector3 eightyfiveMinus = transform.TransformPoint(-1.0f, 0.85f, 0.5f);


                    if (i == 0)
                    {
                        _enemyBullet = Instantiate(enemyBullet, eightyfivePlus, transform.rotation * Quaternion.Euler(0, 90 - kakudo, 0)) as GameObject;
                    }
                    else
                    {
                        _enemyBullet = Instantiate(enemyBullet, eightyfiveMinus, transform.rotation * Quaternion.Euler(0, -90 + kakudo, 0)) as GameObject;
                        bulletStartTime = Time.time;
                    }

                    EnemyBulletScript enemyBulletScript = _enemyBullet.GetComponent<EnemyBulletScript>();
                    enemyBulletScript.BulletDistance = dis;
                    enemyBulletScript.BulletSpeed = bulletSpeed;
                    // kaitenIchi is 1 to 5 here, so ComTime runs from 0.6 to 1.8 seconds, with 4
                    // giving 1.5.
                    enemyBulletScript.ComTime = (kaitenIchi + 1) * 0.3f;

                    if (i == 0)
                    {
                        enemyBulletScript.ComNo = 2;
                    }
                    else
                    {
                        enemyBulletScript.ComNo = 3;
                    }
                    enemyBulletScript.StartFlg = true;
                }
            }
			//射撃　10秒か、ダメージを20受けるまで射撃を続ける
            if (shotStartTime + 10 < Time.time || shotPrevHp -20 > hp )
            {
                // Firing ends after 10 seconds or once hp falls more than 20 below its value at
                // the start; from 80 that means 59 or lower.
                actionStatus = CirnoScript.ACTIONSTATUS.MOVE_PLAYER;
            }

			_animation.CrossFade(shotAnimation.name);
			break;
		}


   }

    private IEnumerator Time2(float time)
    {
        yield return new WaitForSeconds(time);
        // If Fight, SuikaBar or Down changed the state during the wait, the shot phase is dropped.
        if (actionStatus != CirnoScript.ACTIONSTATUS.SHOT_PREV2) yield break;
        actionStatus = CirnoScript.ACTIONSTATUS.SHOT;

        shotStartTime = Time.time;
        // Backdating by a second lets the first pair fire on the next frame.
        bulletStartTime = Time.time - 1;
        shotPrevHp = hp;
    }
    private IEnumerator Time3(float time)
    {
        yield return new WaitForSeconds(time);
        danmakuNo++;
    }

    public void Fight()
    {
        // Starts the loop at waypoint selection and switches the music.
        actionStatus = CirnoScript.ACTIONSTATUS.MOVE_POINT_PREV;
				GameSystemScript.BGM(GameSystemScript.RECORD.GRIMOIRE,audio);
    }

    public void SuikaBar()
    {
        
        // SUIKABAR has no combat case, so Cirno stays in that animation until another state is
        // set.
        actionStatus = CirnoScript.ACTIONSTATUS.SUIKABAR;
    }



    public void Down()
    {

		GameSystemScript.BGM(GameSystemScript.RECORD.FUSHIGIALICE,audio);
        // DOWN starts the down clip once, then DOWN2 keeps Cirno doing nothing.
        actionStatus = CirnoScript.ACTIONSTATUS.DOWN;
    }


}
