/*
 * Drives a boss as a state machine that Update steps once per frame, with the coroutines Time1 to
 * Time4 moving it out of timed waiting states. Fight starts the entrance, and after 4 s Time4
 * switches to INITIALIZE3, where the boss grows to full scale. MOVE_PLAYER then chases the target
 * through the NavMeshAgent. After every 3 s of chasing the boss crouches, waits 7 s, leaps while
 * steering toward the target for 2 s, stamps down, shakes for 1 s and goes back to chasing. Below
 * 80% HP each jump can also spawn small copies. Once bossList contains 2, Update shrinks the boss
 * and skips everything else.
 */
using UnityEngine;
using System.Collections;
using System;//型情報


public class SuikaScript : BossBasicScript
{
    /* 定数 */
    //行動状態
    private enum ACTIONSTATUS
    {
        INITIALIZE,     //初期化済み
        INITIALIZE2,    //SE鳴り始め
        INITIALIZE3,    //登場

        /// <summary>
        /// MOVE_PLAYER through JUMP3_AFTER4 form one attack cycle that loops back to MOVE_PLAYER.
        /// JUMP1_AFTER2, JUMP2_AFTER and JUMP3_AFTER3 are left only when the Time1, Time2 and Time3
        /// coroutines finish.
        /// </summary>
        MOVE_PLAYER,    //プレイヤー移動ルーチン
        JUMP1,          //ジャンプの溜め
        JUMP1_AFTER,    //溜めが終わってから

        JUMP1_AFTER2,   //タイム待ち中
        JUMP2,          //ジャンプの溜め
        JUMP2_AFTER,    //溜めが終わってから
        JUMP3,          //のぼった状態
        JUMP3_AFTER,    //スタンプのために下る状態
        JUMP3_AFTER2,   //スタンプした直後
        JUMP3_AFTER3,   //クェイクし終わったあと
        JUMP3_AFTER4,   //移動ルーチンに戻す

        DOWN,       //討伐後
    }


    /* メンバ */
    //行動状態
    private ACTIONSTATUS actionStatus;
    /// <summary>
    /// The foot trigger is off during the crouch and the shake, and on while walking and near the
    /// end of the stamp.
    /// </summary>
    private GameObject foot;    //足元
    private SuikaFootScript suikaFootScript;
    //アニメーション
    public AnimationClip idleAnimation;     //立ち止まり
    public AnimationClip moveAnimation;     //歩き
    public AnimationClip jump1Animation;    //溜め
    public AnimationClip jump2Animation;    //ジャンプ
    public AnimationClip jump3Animation;    //スタンプ

    /// <summary>
    /// Saved in JUMP2 before the speed is forced to 10, and restored in JUMP3_AFTER4.
    /// </summary>
    private float navSpeedBk;   //スピードの保存場所
    /// <summary>
    /// Grows by 3 per second while rising and while falling. The rise speed is 8 - g, so when Time2
    /// ends the rise after 2 s, g is about 6 and the model has climbed roughly 10 units. Falling at
    /// 8 + g from g = 0 covers those 10 units in about 1.07 s.
    /// </summary>
    private float g;    //落下時間

    /// <summary>
    /// Time stamp for the jump timer: MOVE_PLAYER starts a jump once 3 s have passed since it.
    /// </summary>
    private float jumpInterval;  //ジャンプ処理をする間隔
    private ArrayList chibiSuikaArray = new ArrayList();   //チビのインスタンス配列

    private int chibiSuikaCount;    //チビスイカの倍率
    public GameObject chibiSuika;    //チビスイカのプレハブ
    private float chibiSuikaTime = 99;      //チビスイカを出すまでの時間
    /// <summary>
    /// Spawn cap: ChibiSuika stops adding copies once the list holds 15 entries.
    /// </summary>
    private int chibiSuikaCnt = 15;       //チビスイカの最大数
    /// <summary>
    /// Raised once HP falls to 80% of max (200 of 250), and never cleared in this class.
    /// </summary>
    private bool chibiSuikaFlg = false;

    private CapsuleCollider capsuleCollider;    //コライダー

    public GameObject itemSuika;

    /// <summary>
    /// Throttles the footstep sound to one play per second while chasing.
    /// </summary>
    private float ashiotoStartTime;     //足音ルーチンが始まった時間

    /// <summary>
    /// 0 means alive, 1 means shrinking and 2 means fully shrunk. Any nonzero value makes Update
    /// return before the state machine runs.
    /// </summary>
    private int yarareState;    //やっつけた時の状態
    /// <summary>
    /// Throttles the shake to one iTween.ShakePosition call every 0.1 s.
    /// </summary>
    private float quakeStartTime;   //クェイクが始まった時間
    private StageStartScript stageStartScript;
    private AudioSource audio;
    /// <summary>
    /// Set through the Oharaibou property and activated in Down, so it must be assigned before Down
    /// runs.
    /// </summary>
    private GameObject oharaibou;   //お祓い棒


    /// <summary>
    /// チビスイカの持つ配列のゲッター
    /// </summary>
    public ArrayList ChibiSuikaArray
    {
        // ChibiSuika compares this list's Count with the cap, so other code that removes entries
        // from it makes room for more copies.
        get
        {
            return chibiSuikaArray;
        }
        set
        {
            chibiSuikaArray = value;
        }
    }
    // Use this for initialization
    void Start()
    {
        //イベント
        if (Application.loadedLevelName == "Floor5HakureiJinjya")
        {
            // In the tutorial scene the boss is shown only while scenario 9 is unfinished. In
            // other scenes its active state is left unchanged.
            if (!GameDataScript.shinarioEndList.Contains(9))
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        //モデル
        Initialize("Suika_Model");

        //コライダー
        capsuleCollider = transform.GetComponent<CapsuleCollider>();
        // The collider stays off until the entrance growth in INITIALIZE3 finishes, so the boss
        // cannot be hit while it appears.
        capsuleCollider.enabled = false;

        //足元
        foot = gameObject.transform.Find("Foot").gameObject;
        suikaFootScript = foot.GetComponent<SuikaFootScript>(); ;

        //ビヘイビア
        actionStatus = ACTIONSTATUS.INITIALIZE; //初期状態

        // With 250 HP, the 80% threshold for spawning copies is 200.
        hp = 250;   //HPのセット
        hpMax = hp;  //最大値のセット

        //SE初期化
        if (GameSystemScript.seKyodai == null)
        {
            // Clips are cached in static fields on GameSystemScript, so each is loaded from
            // Resources only the first time a script finds the field null.
            GameSystemScript.seKyodai = (AudioClip)Resources.Load("Se/47251__soundauthor1__rocket_2D", typeof(AudioClip));
        }
        if (GameSystemScript.seAshiotoJyari == null)
        {
            GameSystemScript.seAshiotoJyari = (AudioClip)Resources.Load("Se/117956__soundauthor2__hobnails-1step-00_2D", typeof(AudioClip));
        }
        if (GameSystemScript.seSyagamu == null)
        {
            GameSystemScript.seSyagamu = (AudioClip)Resources.Load("Se/144159__soundauthor3__breakingneck_2D", typeof(AudioClip));
        }
        if (GameSystemScript.seCyakuchi == null)
        {
            GameSystemScript.seCyakuchi = (AudioClip)Resources.Load("Se/49966__soundauthor4__studs-moln-v4_2D", typeof(AudioClip));
        }
        if (GameSystemScript.sePyon2D == null)
        {
            GameSystemScript.sePyon2D = (AudioClip)Resources.Load("Se/146726__soundauthor5__jumping_2D", typeof(AudioClip));
        }

        //SE
        ashiotoStartTime = Time.time;

        //BGM
        var stageStartObject = GameObject.Find("StageStart");
        // Needs an object named StageStart in the scene. Its AudioSource is the one that Fight and
        // Down pass to GameSystemScript.BGM.
        stageStartScript = stageStartObject.GetComponent<StageStartScript>();
        audio = stageStartObject.GetComponent<AudioSource>();

        navMeshAgent.speed = 10;
    }
	
	// Update is called once per frame
	void Update ()
    {
        //やっつけたとき
        if (GameDataScript.bossList.Contains(2) && yarareState == 0)
        {
            // yarareState becomes 1 in this block, so the defeat setup runs once.
            ShinarioScript.ShinarioAdd(10);
            capsuleCollider.enabled = false;
            foot.SetActive(false);
            yarareState = 1;
            navMeshAgent.enabled = false;
        }

        //やっつけた時の状態1
        if (yarareState == 1)
        {
            //小さくなっていく
            this.transform.localScale -= new Vector3(0.3f, 0.3f, 0.3f) * Time.deltaTime;
            // Shrinking by 0.3 per second from scale 1 to the 0.2 floor takes about 2.7 s, and the
            // boss rises about 0.41 units over that time.
            this.transform.position += new Vector3(0, 0.1555f, 0) * Time.deltaTime;

            //小さくなりきった時
            if (this.transform.localScale.x <= 0.2f)
            {
                this.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                yarareState = 2;
            }

            _animation.CrossFade(idleAnimation.name);

            return;
        }

        //やっつけた時の状態2
        if (yarareState == 2)
        {
            _animation.CrossFade(idleAnimation.name);

            return;
        }

        //チュートリアルの時
        if (Application.loadedLevelName == "Floor5HakureiJinjya")
        {
            // In the tutorial scene the boss only idles and never enters the state machine.
            _animation.CrossFade(idleAnimation.name);
            return;
        }

        //動けない状態
        if (!GameSystemScript.isControllable)
        {
            // The agent is disabled while control is locked. MOVE_PLAYER, JUMP2 and JUMP2_AFTER
            // enable it again the next time they run.
            navMeshAgent.enabled = false;
            return;
        }

        //ダメージ時間加算
        damegeTimeCount += Time.deltaTime;

        //80％以下ならチビを出す
        if (hp <= hpMax * 0.80f)
        {
            chibiSuikaFlg = true;
        }

        chibiSuikaTime += Time.deltaTime;

        switch (actionStatus)
        {
            // INITIALIZE and INITIALIZE2 only play the idle animation. Fight and then Time4 move
            // the boss on from them.
            case ACTIONSTATUS.INITIALIZE:
                _animation.CrossFade(idleAnimation.name);
                break;

            case ACTIONSTATUS.INITIALIZE2:
                _animation.CrossFade(idleAnimation.name);
                break;

            case ACTIONSTATUS.INITIALIZE3:
                _animation.CrossFade(idleAnimation.name);
                this.transform.localScale += new Vector3(0.3f, 0.3f, 0.3f) * Time.deltaTime;

                // At full size the jump timer and the spawn timer restart, so the first jump comes
                // 3 s after the entrance. The collider and the foot become active at the same
                // point.
                if (this.transform.localScale.x >= 1)
                {
                    jumpInterval = Time.time;
                    chibiSuikaTime = 0;
                    this.transform.localScale = new Vector3(1, 1, 1);
                    capsuleCollider.enabled = true;
                    foot.SetActive(true);
                    actionStatus = ACTIONSTATUS.MOVE_PLAYER;
                }

                break;

            //プレイヤー移動時
            case ACTIONSTATUS.MOVE_PLAYER:
                //ターゲット
                float range = GameSystemScript.TargetSelect(ref target, this.transform, player);
                //一定の時間が経ったらジャンプする
                if (jumpInterval + 3 < Time.time)
                {
                    // Each cycle calls ChibiSuika here and again in Time2, so one jump can add up
                    // to two copies.
                    navMeshAgent.Stop();
                    actionStatus = ACTIONSTATUS.JUMP1;
                    ChibiSuika();
                    return;
                }

                //足音のSE
                if (ashiotoStartTime + 1.0f < Time.time)
                {
                    AudioSource.PlayClipAtPoint(GameSystemScript.seAshiotoJyari, transform.position, SystemScript.volumeSE);
                    ashiotoStartTime = Time.time;
                }

                //近距離の場合
                if (range <= 1.5f)
                {
                    // Within 1.5 units the agent halts instead of pushing into the target. Stop is
                    // called only on an enabled agent.
                    if (navMeshAgent.enabled == true)
                    {
                        navMeshAgent.Stop();
                    }
                }
                else
                {
                    navMeshAgent.enabled = true;
                    navMeshAgent.SetDestination(target.transform.position);
                }

                _animation.CrossFade(moveAnimation.name);

                break;

            case ACTIONSTATUS.JUMP1:
                // JUMP1 lasts a single frame: it plays the sound, turns the foot off, crossfades
                // to the crouch and moves to JUMP1_AFTER.
                AudioSource.PlayClipAtPoint(GameSystemScript.seSyagamu, transform.position, SystemScript.volumeSE);

                //足を使えなくする
                foot.SetActive(false);

                _animation.CrossFade(jump1Animation.name);
                actionStatus = ACTIONSTATUS.JUMP1_AFTER;
                break;

            case ACTIONSTATUS.JUMP1_AFTER:
                // This state also lasts one frame, so the coroutine starts only once. JUMP1_AFTER2
                // then waits until Time1 sets JUMP2 after 7 s.
                StartCoroutine(Time1(7.0f));
                actionStatus = ACTIONSTATUS.JUMP1_AFTER2;
                break;

            case ACTIONSTATUS.JUMP1_AFTER2:
                break;

            case ACTIONSTATUS.JUMP2:
                AudioSource.PlayClipAtPoint(GameSystemScript.sePyon2D, transform.position, SystemScript.volumeSE);
                //ターゲット
                range = GameSystemScript.TargetSelect(ref target, this.transform, player);

                //移動速度の保存とセット
                navSpeedBk = navMeshAgent.speed;
                // The leap always moves at speed 10. The speed used for chasing was kept in
                // navSpeedBk.
                navMeshAgent.speed = 10;
                navMeshAgent.enabled = true;
                navMeshAgent.SetDestination(target.transform.position);

                //モーション
                _animation.CrossFade(jump2Animation.name);

                //コライダー
                capsuleCollider.enabled = false;

                // Time2 ends the 2 s rise. Meanwhile JUMP2_AFTER retargets every frame, so the
                // boss drifts toward the target's current position.
                StartCoroutine(Time2(2.0f));
                actionStatus = ACTIONSTATUS.JUMP2_AFTER;

                break;

            case ACTIONSTATUS.JUMP2_AFTER:
                //ターゲット
                range = GameSystemScript.TargetSelect(ref target, this.transform, player);
                navMeshAgent.enabled = true;
                navMeshAgent.SetDestination(target.transform.position);

                g += 3 * Time.deltaTime;
                // Only the child model is lifted. The root stays on the NavMesh while the agent
                // moves it sideways.
                model.transform.Translate(Vector3.up * (8.0f - g) * Time.deltaTime);
                break;

            case ACTIONSTATUS.JUMP3:
                _animation.CrossFade(jump3Animation.name);
                actionStatus = ACTIONSTATUS.JUMP3_AFTER;
                break;

            case ACTIONSTATUS.JUMP3_AFTER:
                g += 3 * Time.deltaTime;
                // The fall speed starts at 8, because Time2 reset g, and grows as g builds up
                // again.
                model.transform.Translate(-Vector3.up * (8 + g) * Time.deltaTime);

                //足を戻す
                if (model.transform.localPosition.y <= 1.5f)
                {
                    // The foot trigger comes back 1.5 units above the ground, before touchdown.
                    foot.SetActive(true);
                }

                //着地
                if (model.transform.localPosition.y <= 0.0f)
                {
                    AudioSource.PlayClipAtPoint(GameSystemScript.seCyakuchi, transform.position, SystemScript.volumeSE);

                    //エフェクト生成
                    Instantiate(suikaFootScript.damageEffectPrefab, foot.transform.position, foot.transform.rotation);

                    if (navMeshAgent.enabled == true)
                    {
                        navMeshAgent.Stop();                        
                    }

                    navMeshAgent.enabled = false;
                    g = 0;
                    // Height is clamped to exactly 0 because the last frame's step usually goes
                    // below the ground.
                    model.transform.localPosition = new Vector3(model.transform.localPosition.x, 0.0f, model.transform.localPosition.z);
                    actionStatus = ACTIONSTATUS.JUMP3_AFTER2;

                    //コライダーを戻す
                    capsuleCollider.enabled = true;
                }

                break;

            // A one-frame state that starts the shake window, which Time3 ends after 1 s.
            case ACTIONSTATUS.JUMP3_AFTER2:
                actionStatus = ACTIONSTATUS.JUMP3_AFTER3;
                quakeStartTime = Time.time;
                navMeshAgent.enabled = false;
                //足を使えなくする
                foot.SetActive(false);
                StartCoroutine(Time3(1.0f));
                break;

            case ACTIONSTATUS.JUMP3_AFTER3:
                if (quakeStartTime + 0.1f < Time.time)
                {
                    iTween.ShakePosition(this.gameObject, iTween.Hash("x", -0.1));
                    quakeStartTime = Time.time;
                }

                _animation.CrossFade(idleAnimation.name);
                break;

            case ACTIONSTATUS.JUMP3_AFTER4:
                // Restores the chasing speed and resets the jump timer, so the next jump comes 3 s
                // later.
                navMeshAgent.speed = navSpeedBk;
                navMeshAgent.enabled = true;

                //足を使えるようにする
                foot.SetActive(true);

                jumpInterval = Time.time;//間隔リセット
                actionStatus = ACTIONSTATUS.MOVE_PLAYER;
                break;

            // DOWN has no exit in this class and only idles.
            case ACTIONSTATUS.DOWN:
                _animation.CrossFade(idleAnimation.name);
                break;
        }
    }

    /// <summary>
    /// チビスイカを発生させる
    /// </summary>
    private void ChibiSuika()
    {
        //終了かチェック
        if (chibiSuikaFlg == false || chibiSuikaArray.Count >= chibiSuikaCnt)
        {
            // Nothing spawns before HP falls to 80% or once 15 copies are in the list.
            return;
        }

        chibiSuikaTime = 0;

        var suika = Instantiate(chibiSuika, transform.position, transform.rotation) as GameObject;
        // Copies spawn at the boss's position and are tracked here. This class never removes them
        // from the list.
        chibiSuikaArray.Add(suika);
    }

    /// <summary>
    /// 汎用的なタイマー処理
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator Time1(float time)
    {
        yield return new WaitForSeconds(time);

        // Sets JUMP2 after the wait regardless of the state the boss is in at that moment.
        actionStatus = ACTIONSTATUS.JUMP2;
    }

    /// <summary>
    /// 汎用的なタイマー処理
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator Time2(float time)
    {
        yield return new WaitForSeconds(time);

        g = 0;
        //チビスイカを出す
        ChibiSuika();
        // g is zeroed just before this, so the stamp's fall starts at speed 8.
        actionStatus = ACTIONSTATUS.JUMP3;
    }

    /// <summary>
    /// 汎用的なタイマー処理
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator Time3(float time)
    {
        yield return new WaitForSeconds(time);

        actionStatus = ACTIONSTATUS.JUMP3_AFTER4;
    }

    /// <summary>
    /// 汎用的なタイマー処理
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator Time4(float time)
    {
        yield return new WaitForSeconds(time);
        AudioSource.PlayClipAtPoint(GameSystemScript.seKyodai, transform.position, SystemScript.volumeSE);
        // Started by Fight: after the 4 s delay it plays the sound and begins the growth in
        // INITIALIZE3.
        actionStatus = ACTIONSTATUS.INITIALIZE3;
    }

    /// <summary>
    /// スイカが落ちた時
    /// </summary>
    public void Down()
    {
        GameSystemScript.BGM(GameSystemScript.RECORD.FUSHIGIALICE, audio);
        oharaibou.SetActive(true);

        // Parks the boss in DOWN with its collider off, after switching the music and showing the
        // oharaibou object.
        actionStatus = ACTIONSTATUS.DOWN;
        capsuleCollider.enabled = false;
    }

    /// <summary>
    /// 登場時に呼ぶ
    /// </summary>
    public void Fight()
    {
        GameSystemScript.BGM(GameSystemScript.RECORD.GRIMOIRE, audio);
        capsuleCollider.enabled = false;
        foot.SetActive(false);
        StartCoroutine(Time4(4.0f));

        // A boss already in DOWN keeps that state here.
        if (actionStatus != ACTIONSTATUS.DOWN)
        {
            actionStatus = ACTIONSTATUS.INITIALIZE2;
        }
    }

    /// <summary>
    /// お祓い棒
    /// </summary>
    public GameObject Oharaibou
    {
        set
        {
            oharaibou = value;
        }
    }

}
