/*
 * A barricade with 300 HP, seven child anchor points and an HP readout. Start hides it when its
 * per-scene key is in barricadeEndList and builds the meter textures. Other code reads and writes
 * Hp, Position and HpDspTimeStart, and setting HpDspTimeStart to the current time shows the
 * readout above it for four seconds.
 */
using UnityEngine;


public class BarricadeScript : MonoBehaviour {

    public GUISkin guiSkin16;

    int hp, hpMax;
    bool destoroyFlg;

	public int no;
	private float hpDspTimeStart;

	public GameSystemScript.BARRICADETYPE type;

    GameObject[] position = new GameObject[7];

    Texture2D background1;
    Texture2D background2;
    Texture2D foreground;

    public GameObject barricadeCrash;

    private float hpDspTimeInterval = 4.0f;


	// Use this for initialization
	void Start () {


		// Assigning name renames the GameObject to level_object_no, such as "Stage1_Barricade_2",
		// and that key is what barricadeEndList is checked against.
		this.name = Application.loadedLevelName + "_" + this.gameObject.name + "_" + no;


		// A barricade with no 0, or one in a STAGE scene, is never hidden by this check.
		if(GameDataScript.barricadeEndList.Contains(this.name) 
		   && no != 0 
		   && GameDataScript.placeKind != GameSystemScript.PLACEKIND.STAGE){
			UnityEngine.MonoBehaviour.print("kjh");
			gameObject.SetActive(false);
		}


        hpMax = 300;
        hp = hpMax;

        // All seven children Position/Position1 to Position7 must exist; a missing one makes Find
        // return null and .gameObject throw.
        position[0] = this.gameObject.transform.Find("Position/Position1").gameObject;
        position[1] = this.gameObject.transform.Find("Position/Position2").gameObject;
        position[2] = this.gameObject.transform.Find("Position/Position3").gameObject;
        position[3] = this.gameObject.transform.Find("Position/Position4").gameObject;
        position[4] = this.gameObject.transform.Find("Position/Position5").gameObject;
        position[5] = this.gameObject.transform.Find("Position/Position6").gameObject;
        position[6] = this.gameObject.transform.Find("Position/Position7").gameObject;


        background1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        background2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        foreground = new Texture2D(1, 1, TextureFormat.RGB24, false);

        background1.SetPixel(0, 0, Color.white);
        background2.SetPixel(0, 0, Color.black);
        foreground.SetPixel(0, 0, new Color32(253, 64, 64, 255));

        background1.Apply();
        background2.Apply();
        foreground.Apply();

        // Starting one interval in the past keeps the readout hidden until HpDspTimeStart is set.
        hpDspTimeStart = Time.time - hpDspTimeInterval;
	}



    public GameObject[] Position
    {
        get { return position; }
        set { position = value; }
    }

    public int Hp
    {
        get { return hp; }
        set { hp = value; }
    }

    public int HpMax
    {
        get { return hpMax; }
        set { hpMax = value; }
    }

	public float HpDspTimeStart
	{
		get { return hpDspTimeStart; }
		set { hpDspTimeStart = value; }
	}

    void OnGUI()
    { // Guiの表示を行う

        //カメラが見つかっていない時はreturn
        if (Camera.main == null) return;


		if(hpDspTimeStart + hpDspTimeInterval > Time.time){

        GUI.skin = guiSkin16;

        // Scales a fixed 1280x720 layout to the real screen, so every Rect below is in 1280x720
        // units.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3((float)Screen.width / 1280, (float)Screen.height / 720, 1)); 


        Vector3 yy = transform.position;
        Vector3 xx = new Vector3(0, 0, 0) + yy;
        Vector3 dspPosition = Camera.main.WorldToScreenPoint(xx);

        // WorldToScreenPoint gives pixels from the bottom left; this divides out the scale and
        // flips y for the GUI's top-left origin, so on 1920x1080 the point (960, 540) becomes
        // (640, 360).
        dspPosition = new Vector3((dspPosition.x / (Screen.width / 1280.0f)), 720.0f - (dspPosition.y / (Screen.height / 720.0f)), dspPosition.z);



        //hp表示
        GUI.color = Color.black;
        // The black label one pixel under the white one acts as a shadow; PadLeft(3) makes hp 50
        // of 300 read " 50/300".
        GUI.Label(new Rect(dspPosition.x - 50 + 1, dspPosition.y - 100 + 1 , 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
        GUI.color = Color.white;
        GUI.Label(new Rect(dspPosition.x - 50, dspPosition.y - 100, 120, 40), hp.ToString().PadLeft(3) + "/" + hpMax.ToString().PadLeft(3));
        //メーター
        var pos = new Rect(dspPosition.x - 50 + 21, dspPosition.y - 100 - 10, 27, 7);
        GUI.BeginGroup(pos);
        GUI.DrawTexture(new Rect(0, 0, pos.width, pos.height), background1);
        GUI.DrawTexture(new Rect(1, 1, pos.width - 2, pos.height - 2), background2);
        // The red fill spans the 25-pixel inner width times hp/hpMax, so hp 150 of 300 gives 12.5
        // pixels.
        GUI.DrawTexture(new Rect(1, 1, (pos.width - 2) * hp / hpMax, pos.height - 2), foreground);
        GUI.EndGroup();



		}
    }


}
