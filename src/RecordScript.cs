/*
 * Collectible record that hides itself if its kind is already collected. On player contact it
 * plays a sound and effect, records its kind, saves system data and destroys itself.
 */
using UnityEngine;

public class RecordScript : MonoBehaviour
{
	
	public GameSystemScript.RECORD recordKind;
	
	// Use this for initialization
	void Start ()
	{

		if (SystemScript.recordGetList.Contains (recordKind)) {
			gameObject.SetActive (false);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			AudioSource.PlayClipAtPoint (GameSystemScript.seP_Mark, transform.position, SystemScript.volumeSE);

			Instantiate (GameSystemScript.itemGetEffect, transform.position, Quaternion.identity);
			// Checked before the Add below, so tutorial 22 fires only when the first record ever
			// is collected.
			if (SystemScript.recordGetList.Count == 0) {
				ShinarioScript.TutorialAdd (22);
			}
			SystemScript.recordGetList.Add (recordKind);
			print ("save");
			// Saves right after adding, so the new record is stored before the object is gone.
			GameSystemScript.SystemSaveData ();

			Destroy (gameObject);
		}
	}
}
