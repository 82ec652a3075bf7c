/*
 * Holds an inspector-edited array of dialogue entries and, when SetMessage is called, passes each
 * one in array order to GameSystemScript before setting its display flag.
 */
using UnityEngine;

[System.Serializable]
public class Message
{
	public GameSystemScript.MESSAGEMODE messageMode;
	public GameObject character;

	public Texture2D chaTex;
	public Texture2D chaTex2;
	public GameSystemScript.CHATEXDIRECTION chaTexDirection;

	public string name;
	public string text;

}

public class MessageScript : MonoBehaviour {
	public Message[] message;

	GameObject house;
	// Use this for initialization
	void Start () {
		// Looked up once in Start, so SetMessage called before Start passes a null house.
		house = GameObject.FindGameObjectWithTag ("House");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetMessage()
	{
		for (int i = 0; i < message.Length; i++) {
			GameSystemScript.SetChacterMessage (message [i].messageMode, house, message [i].chaTex, message [i].chaTex2, message [i].chaTexDirection, message [i].name, message [i].text);
		}
		// Set only after the loop, so every entry is queued before display begins.
		GameSystemScript.messageFlg = true; 
	}
}
