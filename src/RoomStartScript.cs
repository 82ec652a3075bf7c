/*
 * Sets up a room on load. It fades in, starts the room BGM on this object's AudioSource, makes
 * sure the player owns at least one doll, and queues scenario entries that depend on collected
 * items and defeated bosses. Control is unlocked only at the end.
 */
using System;
using UnityEngine;

public class RoomStartScript : MonoBehaviour
{
    private FadeControlScript fadeControlScript;

	void Start ()
    {
        // フェードイン
        fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
        fadeControlScript.fade(1, new Color(0, 0, 0, 1), new Color(0, 0, 0, 0));

        GameSystemScript.BGM(GameSystemScript.RECORD.ROMANTICCHILDREN, audio);

        // タイトルからドール所持数ゼロで来たら追加する
        int dollNum = GameDataScript.dollStoreNum[0] + GameDataScript.dollStoreNum[1] + GameDataScript.dollStoreNum[2] +
                  GameDataScript.dollStoreNum[3] + GameDataScript.dollStoreNum[4] +
                  GameSystemScript.dollExistArray.Count;
        if (dollNum <= 0)
        {
            GameDataScript.dollStoreNum[0] = 5;
        }


        if (GameDataScript.itemGetList.Contains(GameSystemScript.ITEMKIND.SUIKABAR) && GameDataScript.itemGetList.Contains(GameSystemScript.ITEMKIND.OHARAIBOU))
        {

            ShinarioScript.ShinarioAdd(24);
        }

        if (GameDataScript.itemGetList.Contains(GameSystemScript.ITEMKIND.MAHOUNOHON) && GameDataScript.itemGetList.Contains(GameSystemScript.ITEMKIND.OHARAIBOUSANAE))
        {

            ShinarioScript.ShinarioAdd(39);
        }

        if (GameDataScript.bossList.Contains((int)GameSystemScript.BOSS.KISUME))
        {

            ShinarioScript.ShinarioAdd(37);
        }

        // The control flags are set last, after all of the setup above.
        GameSystemScript.isAliceControllable = true;
        GameSystemScript.isControllable = true;
        GameSystemScript.isAliceControllableKick = false;
    }
}
