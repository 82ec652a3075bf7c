/*
 * Builds the promotion action list once: if any actions are already stored it returns, otherwise
 * it queues a message action and files the pending list under key "1".
 */
using UnityEngine;

public class ActionScript : MonoBehaviour
{


	//プロモーションアクション読み込み
	public static void ActionScriptLoad ()
	{
		if (GameSystemScript.actionAllList.Count != 0) {
			return;
		}

		MessageDsp ("TEST");
		ActionSet (1);
	}


	//アクションセット
	static void ActionSet (int no)
	{

		// The list's Clone() result is stored before Clear(), so the next set starts from an empty
		// pending list.
		GameSystemScript.actionAllList [no.ToString ()] = GameSystemScript.actionList.Clone ();

		//Actionリストをからに
		GameSystemScript.actionList.Clear ();

	}

	static void MessageDsp(string message)
	{
		GameSystemScript.action.actionStatus = GameSystemScript.ACTIONSTATUS.MESSAGE;
		GameSystemScript.action.text1 = message;
		GameSystemScript.actionList.Add (GameSystemScript.action);

	}






}
