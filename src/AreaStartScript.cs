/*
 * On scene start, plays the NINGYOSAIBAN track through this object's audio, then deactivates
 * Saku3_4 when shinarioEndList holds 24 and Saku5 when it holds 39; each of those objects must
 * exist in the scene.
 */
using UnityEngine;

public class AreaStartScript : MonoBehaviour {


    GameObject kikanObject;
    GameObject player;
    GameObject gamePrefab;
    GamePrefabScript gamePrefabScript;

    // Use this for initialization
    void Start () {
		GameSystemScript.BGM(GameSystemScript.RECORD.NINGYOSAIBAN,audio);

        if( GameDataScript.shinarioEndList.Contains(24)){

            GameObject saku = GameObject.Find("Saku3_4");
            saku.SetActive(false);
        }

        if (GameDataScript.shinarioEndList.Contains(39))
        {
            GameObject saku = GameObject.Find("Saku5");
            saku.SetActive(false);
        }


    }
}
