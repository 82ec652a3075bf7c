/*
 * Shared base for bosses: a subclass calls Initialize with its model child's name, sets hp and
 * hpMax itself, and drives its AI through the cached player, target, NavMeshAgent and Animation.
 * The HP readout shows hp/hpMax above the boss on a 1280x720 GUI layout for four seconds after
 * HpDspTimeStart is set to the current time.
 */
using UnityEngine;


public class BossBasicScript : MonoBehaviour {

   public GUISkin guiSkin16;

	protected float hpDspTimeStart;

	protected GameObject player;
	protected GameObject target;
	protected GameObject model;
	protected Animation _animation;
	protected NavMeshAgent navMeshAgent;

    protected int hpMax;
    protected int hp;

    Texture2D background1;
    Texture2D background2;
    Texture2D foreground;

    protected bool deadFlg;

	protected float damegeTimeCount;

	protected float hpDspTimeInterval = 4.0f;

	/// <summary>
	/// Must run before the other members are used; it fills player and target from
	/// GameSystemScript.player and finds the model child by name, which throws if that child is
	/// missing.
	/// </summary>
	protected void Initialize(string strModel){

		player = GameSystemScript.player;
		target = player;
		navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
		model = this.gameObject.transform.Find(strModel).gameObject;
		_animation = model.GetComponent<Animation>();

		// Backdated by one interval so the readout starts hidden.
		hpDspTimeStart = Time.time - hpDspTimeInterval;


        background1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        background2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        foreground = new Texture2D(1, 1, TextureFormat.RGB24, false);

        background1.SetPixel(0, 0, Color.white);
        background2.SetPixel(0, 0, Color.black);
        foreground.SetPixel(0, 0, new Color32(253, 64, 64, 255));

        background1.Apply();
        background2.Apply();
        foreground.Apply();

		// Reset here; CirnoScript adds Time.deltaTime to it each controllable frame.
		damegeTimeCount = 0;
	}

    public bool DeadFlg
    {
        get { return deadFlg; }
        set { deadFlg = value; }
    }

    public float HpDspTimeStart
    {
        get { return hpDspTimeStart; }
		set { hpDspTimeStart = value; }
    }
	public int Hp
	{
		get { return hp; }
		set { hp = value; }
	}

	public float DamegeTimeCount
	{
		get { return damegeTimeCount; }
		set { damegeTimeCount = value; }
	}

	void OnGUI()
	{ // Guiの表示を行う
		
		//カメラが見つかっていない時はreturn
		if (Camera.main == null) return;
		
		
		if(hpDspTimeStart + hpDspTimeInterval > Time.time){
			
			GUI.skin = guiSkin16;
			
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3((float)Screen.width / 1280, (float)Screen.height / 720, 1)); 
			
			
			
			Vector3 bossPosition = transform.position;
			Vector3 worldPosition = new Vector3(0, 0, 0) + bossPosition;
			Vector3 dspPosition = Camera.main.WorldToScreenPoint(worldPosition);
			
			// Converts bottom-left pixel coordinates to the top-left 1280x720 layout; on a
			// 1280x720 screen, (100, 700) becomes (100, 20).
			dspPosition = new Vector3((dspPosition.x / (Screen.width / 1280.0f)), 720.0f - (dspPosition.y / (Screen.height / 720.0f)), dspPosition.z);
			
			
			//hp表示
			GUI.color = Color.black;
			GUI.Label(new Rect(dspPosition.x - 50 + 1, dspPosition.y - 100 + 1 , 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
			GUI.color = Color.white;
			GUI.Label(new Rect(dspPosition.x - 50, dspPosition.y - 100, 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
			//メーター
			var pos = new Rect(dspPosition.x - 50 + 21, dspPosition.y - 100 - 10, 27, 7);
			GUI.BeginGroup(pos);
			GUI.DrawTexture(new Rect(0, 0, pos.width, pos.height), background1);
			GUI.DrawTexture(new Rect(1, 1, pos.width - 2, pos.height - 2), background2);
			// Fill width is 25 * hp / hpMax pixels, so hpMax must be set before the readout shows;
			// hp 25 of 100 gives 6.25.
			GUI.DrawTexture(new Rect(1, 1, (pos.width - 2) * hp / hpMax, pos.height - 2), foreground);
			GUI.EndGroup();
			
			
			
		}
	}
}
