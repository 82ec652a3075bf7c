/*
 * A collectible that, on player contact, adds one to oedoNum while it is below oedoNumMax, with an
 * effect, a sound and tutorial entry 17, then destroys itself. In an AREA scene with no set, its
 * key goes into markList even when the count was already full, and Start hides any mark whose key
 * is already there. Setting Gather makes it fly at the player at 7 units per second.
 */
using UnityEngine;

public class B_MarkScript : MonoBehaviour {
	bool gather;
	bool getFlg;


	GameObject player;

    public int no = -1;
    string name;


	// Use this for initialization
	void Start () {
        if (no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA)
        {
            // The key joins level, object name and no; level "Town", object "Mark" and no 3 give
            // "Town_Mark_3".
            name = Application.loadedLevelName + "_" + gameObject.name + "_" + no;

            if (GameDataScript.markList.Contains(name))
            {
                gameObject.SetActive(false);
            }
        }

		player = GameSystemScript.player;
	}
	
	// Update is called once per frame
	void Update () {
		if(gather){
			transform.LookAt(player.transform.position);
			transform.Translate(Vector3.forward * Time.deltaTime * 7);
		}
	}
	
	void OnTriggerStay(Collider other) {
        // getFlg blocks repeat pickups, because OnTriggerStay keeps firing each physics step until
        // Destroy takes effect.
        if (other.gameObject.tag == "Player" && !getFlg)
        {
            getFlg = true;

			if(GameDataScript.oedoNum < GameDataScript.oedoNumMax){
            Instantiate(GameSystemScript.itemGetEffect,transform.position,Quaternion.identity);
			AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, transform.position,SystemScript.volumeSE);


            GameDataScript.oedoNum++;
			GameSystemScript.OedoAdd();

			

            ShinarioScript.TutorialAdd(17);
			}

            if (no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA)
            {
                GameDataScript.markList.Add(name);
            }

			Destroy(gameObject);
		}
   }


    public bool Gather
    {
        set { gather = value; }
    }
}
