/*
 * A trigger zone that, when the player enters, loads a stored action list keyed by its number into
 * the shared run list. It starts either on entry, or when Fire1 is pressed while inside if
 * buttonFlg is set. Zones with endFlg record their number and destroy themselves, so they run only
 * once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MessageAreaScript : MonoBehaviour
{
	public int no;
	public bool buttonFlg;
	public bool endFlg;
	public Message[] message;
	
	void Start ()
	{
		ActionScript.ActionScriptLoad();
	}
	
	void Update ()
	{
	}
	//----
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && !buttonFlg)
		{
			// Zones already recorded as finished never start again, including ones whose object
			// was recreated.
			if(!GameDataScript.messagetEndList.Contains(no))
			{
				SetMessageStore();
			}
		}
	}
	//----
	void OnTriggerStay(Collider other)
	{
		if(GameSystemScript.isControllable &&other.tag == "Player" && buttonFlg)
		{
			// Starts only on the frame the button goes from released to held, tracked through the
			// shared oldButton1 flag, so holding the button does not restart the messages.
			if(!GameSystemScript.oldButton1 && Input.GetButton("Fire1") && !GameDataScript.messagetEndList.Contains(no))
			{
				print("xxx");
				SetMessageStore();
			}
			
			GameSystemScript.oldButton1 = Input.GetButton ("Fire1");

		}
	}
	//------
	void SetMessageStore()
	{
		string key = no.ToString();
		// The number is converted to a string because the stored lists are keyed by string.
		GameSystemScript.actionRunList = (ArrayList)GameSystemScript.actionAllList[key];

		if(endFlg)
		{
			if(!GameDataScript.messagetEndList.Contains(no))
			{
				GameDataScript.messagetEndList.Add(no);
			}
			Destroy(gameObject);
		}
	}
}
