/*
 * Acts as an exit trigger. When the player walks in, Alice's control is locked and a fade to black
 * starts together with a fade-out of the audio on the RoomStart object. Once the fade ends, Update
 * hands over to GameSystemScript.RoomToArea.
 */
using UnityEngine;

public class RoomExit : MonoBehaviour
{
    public GameObject movePoint;

    private FadeControlScript fadeControlScript;
    private bool fadeoutFlg;
    private RoomStartScript roomStartScript;
    private AudioSource fadeoutAudio;
    
	void Start ()
    {
        fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
        fadeoutAudio = GameObject.Find("RoomStart").audio;
	}
	
    void Update ()
    {
	    if(fadeoutFlg)
        {
            if (!fadeControlScript.isActive())
            {
                GameSystemScript.RoomToArea();
            }

            // While fading out, Update does nothing else and waits for the fade to finish.
            return;
        }
	}

	void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameSystemScript.isAliceControllable = false;

            fadeControlScript.fade(1, new Color(0, 0, 0, 0), new Color(0, 0, 0, 1));
            fadeoutFlg = true;
            fadeControlScript.AudioFadeout(fadeoutAudio, 1f);
        }
    }

    void OnTriggerExit (Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameSystemScript.enterFlg = false;
        }
    }

    void  OnDrawGizmos ()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 0.1f);
    }

}
