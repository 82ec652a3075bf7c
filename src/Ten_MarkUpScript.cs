/*
 * Pickup that raises golyatNumMax by one, up to 5, when the player enters it. It records a
 * scene-and-name key so it stays hidden afterwards, and it moves toward the player while Gather is
 * set. At the cap it is still destroyed but not recorded.
 */
using UnityEngine;
using System;

public class Ten_MarkUpScript : MonoBehaviour
{
    /* メンバ */
    private bool gather;
    private GameObject player;
    private String name;

    /// <summary>
    /// Unlike Ten_MarkScript, no defaults to 1 and the key is built in every place kind.
    /// </summary>
    public int no = 1;

    void Start()
    {
        name = Application.loadedLevelName + "_" + this.gameObject.name + "_" + no;

        if (GameDataScript.markPlus.Contains(name) == true)
        {
            this.gameObject.SetActiveRecursively(false);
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
    /// トリガー 進入時
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //プレイヤー
        if (other.gameObject.tag == "Player")
        {
            //上限に達していなければ
            if (GameDataScript.golyatNumMax < 5)
            {
                //SE
                AudioSource.PlayClipAtPoint(GameSystemScript.seP_Mark, transform.position, SystemScript.volumeSE);

                //増やす
                ShinarioScript.TutorialAdd(20);
                GameDataScript.golyatNumMax++;

                GameDataScript.markPlus.Add(name);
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
