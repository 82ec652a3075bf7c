/*
 * Shared base for enemy behaviours. Subclasses call Initialize0 from Awake to build a per-level
 * identity and to deactivate enemies already recorded as destroyed. They then set model and hp and
 * call Initialize from Start, which looks up components, fixes the starting point and builds the
 * health-bar textures. Each frame subclasses call Update2 first and skip their own logic while it
 * returns true, which happens when the player is beyond startingRange. Setting HpDspTimeStart from
 * outside makes OnGUI show the hit-point text and bar for hpDspTimeInterval seconds, and OnDestroy
 * frees the runtime textures and effect objects.
 */
using UnityEngine;

public class EnemyBasicClass : MonoBehaviour {

	//GUIのスキン
	protected	GUISkin		guiSkin16;
	//HP
	protected	int			hp;
	protected	int			hp2;
	protected	int			hpMax;
	//HP表示時間
	protected	float		hpDspTimeStart;
	/// <summary>
	/// OnGUI draws the health display while hpDspTimeStart plus this many seconds is still later
	/// than Time.time.
	/// </summary>
	protected	float		hpDspTimeInterval = 4.0f;
	//アニメーション
	protected	Animation   _animation;
	protected	GameObject  target;
	//プレイヤー
	protected	GameObject	player;
	//ナビゲーションメッシュ
	protected	NavMeshAgent navMeshAgent;
	protected	GameObject	model;
	protected	SearchRangeScript searchRangeScript;
	protected	CharacterController characterController;
	/// <summary>
	/// searchTime, searchTimeMax, qua, searchStop and searchSpeed hold a subclass's wandering leg:
	/// when it began, how long it lasts, the heading it eases toward, whether it moves, and how
	/// fast.
	/// </summary>
	protected	float		searchTime;
	protected	float		searchTimeMax;
	protected	Quaternion	qua;
	protected	int			searchStop;
	protected	float		searchSpeed;
	//始まりのポイント
	protected	Vector3		startPosition;
	//名前
	protected	string		name;
	//番号
	public	int			no;
	//プレイヤー情報
	protected	PlayerScript	playerScript;
	
	protected	GameObject enemyEffect2;
	protected GameObject enemyShadow;
	//アーカイブファイル
	public		int			archiveItemNo = -1;
	public		int			archiveGroupNo = -1;

	//出現範囲
	protected	float		startingRange = 30;
	
	protected	void		Initialize0() {
		guiSkin16 = GameSystemScript.guiSkin16;
		//名前
		name =	Application.loadedLevelName + "_" + gameObject.name + "_" + no;
		// For example, level Forest, object Crow and no 3 give Forest_Crow_3. Enemies with no 0,
		// or in STAGE places, stay active even when their key is listed.
		if (GameDataScript.areaEnemyDestroyList.Contains(name) && no != 0&& GameDataScript.placeKind != GameSystemScript.PLACEKIND.STAGE) {
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Must run after the subclass assigns model and hp, because the Animation is read from model
	/// and hpMax and hp2 copy hp here.
	/// </summary>
	protected	void		Initialize() {
		player	=	GameSystemScript.player;
		//NavMeshAgentの取得
		navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
		// The SearchRange child is only looked up for enemies with a NavMeshAgent, so without one
		// searchRangeScript stays null.
		if (navMeshAgent != null) {
			Transform t = gameObject.transform.Find("SearchRange");
			if (t != null) {
				GameObject go = t.gameObject;
				searchRangeScript = go.GetComponent<SearchRangeScript>();
			}
		}
		//アニメーションの取得
		if (model != null) {
			_animation = model.GetComponent<Animation>();
		}
		//characterControllerの取得
		characterController = gameObject.GetComponent<CharacterController>();
		if (characterController != null) {
			// Starts disabled; subclasses switch between it and the NavMeshAgent to choose which
			// one drives movement.
			characterController.enabled = false;
		}
		//始まりのポイントの取得
		if (navMeshAgent != null) {
			// Subtracting baseOffset puts startPosition at the agent's navigation height rather
			// than at the raised transform. A path to it that is not complete only prints a
			// message.
			startPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - navMeshAgent.baseOffset, gameObject.transform.position.z);
			NavMeshPath path = new NavMeshPath();
			navMeshAgent.CalculatePath(startPosition, path);
			if (path.status != NavMeshPathStatus.PathComplete) {
				print("error - PathNotComplete " + gameObject.name);
			}
		}
		searchTime = Time.time;
		// Backdating by one interval keeps the health display hidden until HpDspTimeStart is set
		// again.
		hpDspTimeStart = Time.time - hpDspTimeInterval;
		target = player;
		playerScript = GameSystemScript.playerScript;
		
		hpMax = hp;
		hp2 = hp;
		
		// The bar texture is loaded once and kept on GameSystemScript for every enemy.
		if (GameSystemScript.grHelphBar == null) {
			string	str = "Graphics/innergradient";
			GameSystemScript.grHelphBar = Resources.Load(str, typeof(Texture2D)) as Texture2D;
		}
		
		enemyShadow = transform.Find("EnemyShadow").gameObject;
		if (enemyShadow == null) {
			print(gameObject.name + " " + enemyShadow);
		}
		enemyShadow.SetActive(false);
		
		//HPバーのテクスチャ
		background1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
		background2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
		foreground = new Texture2D(1, 1, TextureFormat.RGB24, false);
		// One-pixel textures that OnGUI stretches into a white border, a black background and a
		// red fill. They are created at runtime, so OnDestroy destroys them.
		background1.SetPixel(0, 0, Color.white);
		background2.SetPixel(0, 0, Color.black);
		foreground.SetPixel(0, 0, new Color32(253, 64, 64, 255));
		background1.Apply();
		background2.Apply();
		foreground.Apply();
	}
	
	/// <summary>
	/// Example: with range 30, a player 31 units away hides the shadow and returns true; at 30
	/// units the shadow is shown and it returns false.
	/// </summary>
	protected	bool	Update2() {
		//プレイヤーとの距離
		float dist = (player.transform.position - transform.position).magnitude;
		if (dist <= startingRange) {
			if (!enemyShadow.activeSelf) {
				enemyShadow.SetActive(true);
			}
		} else {
			if (enemyShadow.activeSelf) {
				enemyShadow.SetActive(false);
			}
			return	true;
		}
		return	false;
	}
	
	/// <summary>
	/// Spawns the archive memo only when an item number is assigned (not -1) and that item is not
	/// yet in GameDataScript.archiveItemList.
	/// </summary>
	public	void	ArchiveDrop() {
		if(archiveItemNo != -1 && !GameDataScript.archiveItemList.Contains(archiveItemNo)) {
			GameObject	go = Instantiate(GameSystemScript.archiveMemo, transform.position, Quaternion.identity) as GameObject;
			ArchiveScript archiveScript = go.GetComponent<ArchiveScript>();
			archiveScript.itemNo = archiveItemNo;
			archiveScript.groupNo = archiveGroupNo;
		}
	}
	
	public	int		Hp {
		get { return hp; }
		set{ hp = value; }
	}
	
	public	bool	DeadFlg {
		get { return deadFlg; }
		set { deadFlg = value; }
	}
	
	public	float		HpDspTimeStart {
		get { return hpDspTimeStart; }
		set { hpDspTimeStart = value; }
	}
	
	public	string	Name {
		get { return name; }
		set { name = value; }
	}

	private	bool		drawFlg;

	/// <summary>
	/// Unity calls these when a renderer on this object becomes visible or invisible to any camera.
	/// </summary>
	void	OnBecameVisible( ) {
		drawFlg = true;
	}

	void	OnBecameInvisible( ) {
		drawFlg = false;
	}
	
	public	float		DamegeTimeCount {
		get { return damegeTimeCount; }
		set { damegeTimeCount = value; }
	}
	protected	float		damegeTimeCount;
	
	protected	void		OnGUI() {
		if (Camera.main == null) {
			return;
		}
		if (hpDspTimeStart + hpDspTimeInterval > Time.time) {
			GUI.skin = guiSkin16;
			// The GUI is laid out on a virtual 1280x720 screen and scaled to the real one.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1));
			
			Vector3	vt1 = transform.position;
			
			Vector3	vt2 = new Vector3(0, 0, 0) + vt1;
			Vector3	vt3 = Camera.main.WorldToScreenPoint(vt2);
			// Converts into that virtual space and flips y, since WorldToScreenPoint counts from
			// the bottom and GUI from the top. For example, on 1920x1080 (scale 1.5) a point at
			// (960, 540) becomes (640, 360).
			vt3 = new Vector3(vt3.x / (Screen.width / 1280.0f), 720 - vt3.y / (Screen.height / 720.0f), vt3.z);
			
			GUI.color = Color.black;
			// A black copy one pixel down and right shadows the white text. PadLeft(3) keeps
			// values aligned, for example "  5/ 12".
			GUI.Label(new Rect(vt3.x - 50 +  1, vt3.y -100 +  1, 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
			GUI.color = Color.white;
			GUI.Label(new Rect(vt3.x - 50, vt3.y -100, 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
			
			Rect	rect = new Rect(vt3.x - 50 + 21, vt3.y -100 - 10, 27, 7);
			GUI.BeginGroup(rect);
			GUI.DrawTexture(new Rect(0, 0, rect.width, rect.height), background1, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(1, 1, rect.width - 2, rect.height - 2), background2, ScaleMode.StretchToFill);
			// The fill scales with hp/hpMax inside the one-pixel border: hp 3 of 4 gives 25 * 3 /
			// 4 = 18.75 pixels.
			GUI.DrawTexture(new Rect(1, 1, (rect.width - 2) * hp / hpMax, rect.height - 2), foreground, ScaleMode.StretchToFill);
			GUI.EndGroup();
		}
	}
	private	Texture2D background1;
	private	Texture2D background2;
	private	Texture2D foreground;
	
	//眠らされる
	public	bool		sleep;
	//眠らされるパーティクル
	public	GameObject	sleepObject;
	protected	GameObject	sleepObject2;
	protected	float		sleepBaseOffset;
	
	protected	float		searchAttack;
	
	protected	float		shotHeight;
	protected	float		shotFoward;
	
 	//アイテム
	public	GameObject	item;
	
	//死亡フラグ
	protected	bool		deadFlg;
	
	/// <summary>
	/// Destroys the effect objects and the three health-bar textures made in Initialize.
	/// </summary>
	protected	void OnDestroy() {
		if (enemyEffect2 != null) {
			Destroy(enemyEffect2);
		}
		if (sleepObject != null) {
			Destroy(sleepObject2);
		}
		Destroy(background1);
		Destroy(background2);
		Destroy(foreground);
	}
}
