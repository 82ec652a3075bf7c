/*
 * Runs a boss as a state machine in Update, with coroutines advancing the timed states. Fight
 * starts the chase. In MOVE she follows the target chosen by TargetSelect and starts either a
 * close-range burst or a ranged throw, and Down leaves her idle. Each time DamageCount reaches 10
 * she runs to the next of two points in sanaePoint. The timers never overwrite DOWN or MOVE_POINT,
 * so those interrupts win over pending attack steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SanaeScript : BossBasicScript
{
	private StageStartScript stageStartScript;

	public GameObject throwItem;
	public GameObject throwMeron;
	public GameObject throwIchigo;
	public AnimationClip idleAnimation;
	public AnimationClip throwAnimation;
	public AnimationClip moveAnimation;

	private GameObject te;

    /// <summary>
    /// States that end in a wait (ATTACK0, ATTACK4, MERONATTACK2, MERONATTACK4) do nothing until a
    /// coroutine moves them on.
    /// </summary>
    private enum ACTIONSTATUS
    {
        START,
        ATTACK_prev,
		ATTACK0,
		ATTACK1,
		ATTACK2,
		ATTACK3,
		ATTACK4,

		MOVE,
		DOWN,

		// 投げ物攻撃
		MERONATTACK,
		MERONATTACK2,
		MERONATTACK3,
		MERONATTACK4,

		MOVE_POINT,
    }
    
	private SanaeScript sanaeScript;
	GameObject[] throwItem2 = new GameObject[4];
	GameObject oharaibousanae;
	private ACTIONSTATUS actionStatus = ACTIONSTATUS.START;

	private AudioSource audio;

	// サナエ攻撃カウンター
	private int damageCount = 0;

	private bool bombFlg; 

	public GameObject[] sanaePoint;
	/// <summary>
	/// Starts at -1 so the first relocation goes to index 0; after that it alternates 0, 1, 0.
	/// </summary>
	private int pointMoveIndex = -1;
	/// <summary>
	/// Number of close-range bursts finished in the current cycle: 0 during the first burst, 1
	/// during the second.
	/// </summary>
	private int count;
    private int hpHalf;

	void Start()
	{
		GameObject stageStart = GameObject.Find("StageStart");
		stageStartScript = stageStart.GetComponent<StageStartScript>();
        audio = stageStart.GetComponent<AudioSource>();
		 
		sanaeScript = gameObject.GetComponent<SanaeScript>();

		player = GameObject.FindGameObjectWithTag("Player");
		target = player;

		model = gameObject.transform.Find("Sanae_Model").gameObject;
		te = gameObject.transform.Find("Sanae_Model/zKijun/zSenaka/zKata_R_/zNinoude_R_/zUde_R_/zTekou_R_").gameObject;

		_animation = model.GetComponent<Animation>();
		navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
		
		Initialize("Sanae_Model");
		
		navMeshAgent.speed = 5f;
        hp = 300;
        hpMax = hp;
	    hpHalf = hpMax / 2;
		hpDspTimeStart = Time.time - hpDspTimeInterval;

		actionStatus = ACTIONSTATUS.START;

        if (GameDataScript.bossList.Contains((int)GameSystemScript.BOSS.NITORI))
        {
            collider.enabled = false;
        }

	}

	public void Fight()
	{
        // ボスでは場合は上書き再生する
        GameSystemScript.BGM(GameSystemScript.RECORD.GRIMOIRE, audio);

		// Once she is down the state is kept, though the BGM still switches.
		if (actionStatus != ACTIONSTATUS.DOWN)
		{
			actionStatus = ACTIONSTATUS.MOVE;
		}
	}

	public void Down()
	{
        GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSHI, audio);

		// oharaibousanae must be assigned through the Oharaibousanae property before Down is
		// called.
		oharaibousanae.SetActive(true);

		actionStatus = ACTIONSTATUS.DOWN;

        collider.enabled = false;
	}

	void Update()
	{
        // ミスティアからのメッセージでポーズ必要
        if (!GameSystemScript.isControllable)
        {
            // Stops the agent so she halts while paused; the coroutine timers keep running.
            navMeshAgent.enabled = false;
            return;
        }

		// DamageCount is written from outside. At 10 or more the current action is abandoned for a
		// relocation and the burst cycle restarts.
		if (damageCount >= 10)
		{
			pointMoveIndex++;
			if (pointMoveIndex > 1)
			{
				pointMoveIndex = 0;
			}

			if (actionStatus != ACTIONSTATUS.DOWN)
			{
				actionStatus = ACTIONSTATUS.MOVE_POINT;
			}
			damageCount = 0;
			count = 0;
		}

		damegeTimeCount += Time.deltaTime;

		switch (actionStatus)
		{
			case ACTIONSTATUS.START:
                _animation.CrossFade(idleAnimation.name);
				break;
			
			case ACTIONSTATUS.MOVE_POINT:
				navMeshAgent.speed = 15f;
				navMeshAgent.enabled = true;
				navMeshAgent.SetDestination(sanaePoint[pointMoveIndex].transform.position);

				Vector3 distance = sanaePoint[pointMoveIndex].transform.position - transform.position;

				// Within 1 unit of the point she stops and resumes chasing.
				if (distance.magnitude < 1)
				{
				 	navMeshAgent.Stop();
					actionStatus = ACTIONSTATUS.MOVE;
					break;
				}

				 _animation.CrossFade(moveAnimation.name);

				 break;

			case ACTIONSTATUS.ATTACK_prev:

				navMeshAgent.enabled = true;
				navMeshAgent.Stop();

				// 効果音再生
				AudioSource.PlayClipAtPoint(GameSystemScript.seGather, transform.position, SystemScript.volumeSE);

				// ターゲット向かせ
				Vector3 tpos = new Vector3(target.transform.position.x, this.transform.position.y, target.transform.position.z);
				transform.LookAt(tpos);

				_animation.CrossFade(throwAnimation.name);

				actionStatus = ACTIONSTATUS.ATTACK0;
				// After 1 s, Time1 moves on to ATTACK1 unless she was interrupted.
				StartCoroutine(Time1(1f));

				break;
			
			case ACTIONSTATUS.ATTACK0:
				break;

            case ACTIONSTATUS.ATTACK1:

				Vector3 pos = this.gameObject.transform.TransformPoint(new Vector3(0, 2, 0));

				float rota = 0;
				// Fires four items 90 degrees apart, with the second burst turned 45 degrees.
				// Example: count 0 gives 0, 90, 180 and 270 degrees; count 1 gives 45, 135, 225
				// and 315.
				if (count == 1)
				{
					rota = 45;
				}

                throwItem2[0] = Instantiate(throwItem, pos, Quaternion.Euler(0, rota, 0)) as GameObject;
                throwItem2[1] = Instantiate(throwItem, pos, Quaternion.Euler(0, rota + 90, 0)) as GameObject;
                throwItem2[2] = Instantiate(throwItem, pos, Quaternion.Euler(0, rota + 180, 0)) as GameObject;
                throwItem2[3] = Instantiate(throwItem, pos, Quaternion.Euler(0, rota + 270, 0)) as GameObject;


				// ２回目は移動する
				if (count == 1)
				{
					// Only the second burst sets Dis to 2 on each thrown item's SanaeThrowItem.
					SanaeThrowItem[] script = new SanaeThrowItem[4];

					for (int i = 0; i < 4; i++)
					{
						script[i] = throwItem2[i].GetComponent<SanaeThrowItem>();
						script[i].Dis = 2f;
					}
				}

				actionStatus = ACTIONSTATUS.ATTACK3;
				break;
			
			// Passes straight through for one frame, so Time2 is started only once.
			case ACTIONSTATUS.ATTACK3:
				actionStatus = ACTIONSTATUS.ATTACK4;
				StartCoroutine(Time2(3f));
				break;
			
			case ACTIONSTATUS.ATTACK4:
				break;
			
            case ACTIONSTATUS.MOVE:
                navMeshAgent.enabled = true;
				navMeshAgent.speed = 5f;

				// target is passed by ref, so TargetSelect may switch it; its return value is
				// compared as a distance below.
				float targetDistance = GameSystemScript.TargetSelect(ref target, transform, player);
			
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z) - transform.position), 0.5f);
                navMeshAgent.SetDestination(target.transform.position);

				if (targetDistance < 2.5f)
				{
					Vector3 targetPos = new Vector3(target.transform.position.x, this.transform.position.y, target.transform.position.z);
					transform.LookAt(targetPos);

					actionStatus = ACTIONSTATUS.ATTACK_prev;
				}
				else
				{
					Vector3 dis = target.transform.position - transform.position;
					RaycastHit hit;
					// If the first collider hit on the line to the target is the player or a doll,
					// the ranged throw starts instead.
					Physics.Raycast(transform.position, dis, out hit);

					if (hit.collider.tag == "Player" || hit.collider.tag == "Doll")
					{
						actionStatus = ACTIONSTATUS.MERONATTACK;
					}
				}

				_animation.CrossFade(moveAnimation.name);
				Vector3 fwd = target.transform.position - transform.position;
				Debug.DrawRay(transform.position, fwd, Color.green);
				break;

			case ACTIONSTATUS.DOWN:
				_animation.CrossFade(idleAnimation.name);
				break;

			// 投げ物攻撃
			case ACTIONSTATUS.MERONATTACK:
				navMeshAgent.enabled = false;

				_animation.CrossFade(throwAnimation.name);

				actionStatus = ACTIONSTATUS.MERONATTACK2;
				// Time3 moves on to MERONATTACK3 after 1.1 s of the throw animation.
				StartCoroutine(Time3(1.1f));
				break;

			case ACTIONSTATUS.MERONATTACK2:
				break;

			case ACTIONSTATUS.MERONATTACK3:
				pos = this.gameObject.transform.TransformPoint(new Vector3(0, 1, 0));

				// The integer Range excludes its upper bound, so rnd is 0 or 1, giving throwMeron
				// or throwIchigo with even odds.
				int rnd = UnityEngine.Random.Range(0, 2);
				switch (rnd)
				{
					case 0:
						Instantiate(throwMeron, pos, transform.rotation);
						break;
					case 1:
						Instantiate(throwIchigo, pos, transform.rotation);
						break;
					default:
						break;
				}
				
				StartCoroutine(Time4(2f));
				actionStatus = ACTIONSTATUS.MERONATTACK4;
				break;

			case ACTIONSTATUS.MERONATTACK4:
				break;
		}
	}

	IEnumerator Time1(float time)
	{
		yield return new WaitForSeconds(time);

		// This guard stops a pending timer from undoing a Down or a relocation that happened
		// during the wait.
		if (actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.MOVE_POINT)
		{
			actionStatus = ACTIONSTATUS.ATTACK1;
		}
	}

	IEnumerator Time2(float time)
	{
		yield return new WaitForSeconds(time);

		if (actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.MOVE_POINT)
		{
			// Counts finished bursts: after the first she fires again, and after the second the
			// count resets and she returns to chasing.
			count++;
			if (count < 2)
			{
				actionStatus = ACTIONSTATUS.ATTACK_prev;
			}
			else
			{
				count = 0;
				actionStatus = ACTIONSTATUS.MOVE;
			}
		}
	}

	IEnumerator Time3(float time)
	{
		yield return new WaitForSeconds(time);

		if (actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.MOVE_POINT)
		{
			actionStatus = ACTIONSTATUS.MERONATTACK3;
		}
	}

	IEnumerator Time4(float time)
	{
		yield return new WaitForSeconds(time);

		if (actionStatus != ACTIONSTATUS.DOWN && actionStatus != ACTIONSTATUS.MOVE_POINT)
		{
			actionStatus = ACTIONSTATUS.MOVE;
		}
	}

	public GameObject Oharaibousanae
	{
		set
		{
			oharaibousanae = value;
		}
	}

	/// <summary>
	/// Read and written from outside; reaching 10 triggers a relocation in Update.
	/// </summary>
	public int DamageCount
	{
		get { return damageCount; }
		set { damageCount = value; }
	}	
}
