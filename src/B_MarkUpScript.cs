/*
 * A pickup that raises oedoNumMax by one, up to 5, plays a sound, adds tutorial entry 19 and saves
 * its level_object_no key in markPlus so Start hides it on later loads; Gather makes it home in on
 * the player.
 */
using UnityEngine;

public class B_MarkUpScript : MonoBehaviour {
	bool gather;


	GameObject player;

    public int no = 1;
    string name;


	// Use this for initialization
	void Start () {
        name = Application.loadedLevelName + "_" + gameObject.name + "_" + no;

        if (GameDataScript.markPlus.Contains(name))
        {
            gameObject.SetActive(false);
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
	
	void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player")
        {

			// At the cap of 5 the pickup is still destroyed, but its key is not saved, so it
			// appears again on the next load.
			if(GameDataScript.oedoNumMax < 5){
				AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, transform.position,SystemScript.volumeSE);

                ShinarioScript.TutorialAdd(19);
				GameDataScript.oedoNumMax++;

                GameDataScript.markPlus.Add(name);
			}

			Destroy(gameObject);
		}
   }


    public bool Gather
    {
        set { gather = value; }
    }
}
