/*
 * Collectible counter item. While Gather is set it homes in on the player at 7 units per second.
 * On first contact with the player it adds one to ten_MarkNum, spawns a pickup effect and destroys
 * itself. When the count reaches 100 it resets the count and grants one golyat if below the
 * maximum, or holds the count at 99 if at the maximum. Numbered marks in AREA places are
 * remembered by a key, so they stay hidden after collection.
 */
using UnityEngine;
using System;

public class Ten_MarkScript : MonoBehaviour
{
    /* メンバ */
    private bool gather;
    /// <summary>
    /// Prevents a second count if OnTriggerStay fires again before the deferred Destroy takes
    /// effect.
    /// </summary>
    private bool getFlg;
    private GameObject player;
    private String name;

    public int no = -1;

    void Start()
    {


        if (no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA)
        {
            // The key joins the scene name, the object name and no with underscores, so marks with
            // the same object name need distinct numbers.
            name = Application.loadedLevelName + "_" + this.gameObject.name + "_" + no;

            if (GameDataScript.markList.Contains(name) == true)
            {
                this.gameObject.SetActive(false);
            }
        }

        player = GameSystemScript.player;
    }

    void Update()
    {
        if (gather == true)
        {
            this.transform.LookAt(player.transform.position);
            this.transform.Translate(Vector3.forward * Time.deltaTime * 7f);
        }
    }

    /// <summary>
    /// トリガー 滞在
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        //プレイヤー
        if (other.gameObject.tag == "Player" && !getFlg)
        {
            getFlg = true;
            GameDataScript.ten_MarkNum++;

            if (no != -1 && GameDataScript.placeKind == GameSystemScript.PLACEKIND.AREA)
            {
                GameDataScript.markList.Add(name);
            }

            //エフェクト
            Instantiate(GameSystemScript.itemGetEffect, transform.position, Quaternion.identity);

            //10が100になったら
            if (GameDataScript.ten_MarkNum >= 100 && GameDataScript.golyatNumMax > GameDataScript.golyatNum)
            {
                AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, transform.position, SystemScript.volumeSE);
                GameDataScript.ten_MarkNum = 0;
                GameDataScript.golyatNum++;

                //ゴーリャ増やす
                GameSystemScript.GolyatAdd();
            }
            else if (GameDataScript.ten_MarkNum >= 100 && GameDataScript.golyatNumMax == GameDataScript.golyatNum)
            {
                //制限いっぱいならカウントストップ
                GameDataScript.ten_MarkNum = 99;
            }
            else
            {
                //10を持った時のSEを再生
                AudioSource.PlayClipAtPoint(GameSystemScript.seTenSe, transform.position, SystemScript.volumeSE);

                ShinarioScript.TutorialAdd(16);
            }

            //削除
            Destroy(this.gameObject);
        }
    }
    public bool Gather
    {
        set
        {
            gather = value;
        }
    }
}
