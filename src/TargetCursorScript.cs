/*
 * Lets the player recruit dolls and pull in collectible marks through a cursor trigger. When
 * playerScript.TargetFlg turns on, Update spawns an effect 0.8 units below the cursor and opens a
 * 0.5 s window by setting existFlg. When the window ends, both flags are cleared. During the
 * window, OnTriggerStay adds each touched doll (except GOLYAT and OEDO kinds) to the player's
 * parallel lists, takes it off any item it was carrying and sets it to FOLLOW. It also sets Gather
 * on overlapping mark objects.
 */
using UnityEngine;
using System;//型情報


public class TargetCursorScript : MonoBehaviour
{   
    /* 定数 */
    public GameObject effect;
    private float speed = 12.0f;
    private float distance = 10.0f;
    
    /* メンバ */
    private GameObject player;
    private Vector3 startPosition;
    private PlayerScript playerScript;
    private bool existFlg;
    private GameObject targetCursorEffect;
    private float startTime;
    private GameObject effect2;

    // Use this for initialization
    void Start()
    {
        // Player references are read once in Start, so GameSystemScript must already hold them.
        player = GameSystemScript.player;
        playerScript = GameSystemScript.playerScript;

        //エフェクトを最初は消す
        GetComponent<Renderer>().enabled = false;
    }
	
	// Update is called once per frame
	void Update()
    {
        //ターゲット状態なら
        if (playerScript.TargetFlg == true)
        {
            //存在フラグ
            if (existFlg == false)
            {
                Vector3 effectPosition = new Vector3(this.transform.position.x, this.transform.position.y - 0.8f, this.transform.position.z);
                effect2 = Instantiate(effect, effectPosition, this.transform.rotation) as GameObject;

                // The window starts here. With the 0.5 s check below, each targeting pulse lasts a
                // little over half a second.
                startTime = Time.time;
                startPosition = this.transform.position;
                existFlg = true;
            }

            //一定時間経過でエフェクトを消す
            if (existFlg == true && startTime + 0.5f < Time.time)
            {
                // Clearing TargetFlg ends the pulse. A new pulse needs TargetFlg set again, and it
                // spawns a fresh effect.
                existFlg = false;
                playerScript.TargetFlg = false;
            }        
        }	
    }

    /// <summary>
    /// トリガー 滞在
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        //存在フラグが立っている場合は
        if (existFlg == true)
        {
            //キューピーなら
            if (other.gameObject.tag == "Doll2" && playerScript.TargetFlg == true)
            {
                // Doll2 colliders sit on a child object, so the doll is its parent. The doll's
                // index in dollExistArray locates its script and ID in the matching arrays.
                GameObject doll = other.gameObject.transform.parent.gameObject;
                int index = GameSystemScript.dollExistArray.IndexOf(doll);

                if (index != -1)
                {
                    var kyupi = (DollScript)GameSystemScript.dollExistDollScriptArray[index];

                    if (kyupi.dollKind == GameSystemScript.DOLLKIND.GOLYAT || kyupi.dollKind == GameSystemScript.DOLLKIND.OEDO)
                    {
                        return;
                    }

                    //プレイヤーのキューピー達のリストになければ、なるようにする
                    if (GameSystemScript.dollPlayerArray.Contains(doll) == false)
                    {
                        // The three player arrays stay parallel because one entry is added to each
                        // from the same index.
                        GameSystemScript.dollPlayerArray.Add(GameSystemScript.dollExistArray[index]);
                        GameSystemScript.dollPlayerDollScriptArray.Add(GameSystemScript.dollExistDollScriptArray[index]);
                        GameSystemScript.dollPlayerIDArray.Add(GameSystemScript.dollExistIDArray[index]);
                    }

                    //運搬状態の場合は運ぶのをやめる
                    if (kyupi.ActionStatus == GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE)
                    {
                        GameObject item = kyupi.TargetItem;
                        var itemScript = item.GetComponent<ItemScript>();
                        // The doll is removed at the same index from both of the item's unit
                        // lists, so the two lists stay aligned.
                        int indexItem = itemScript.UnitArray.IndexOf(doll);

                        if (indexItem >= 0)
                        {
                            itemScript.UnitArray.RemoveAt(indexItem);
                            itemScript.UnitScriptArray.RemoveAt(indexItem);
                        }
                    }
                    //状態追従に入る
                    kyupi.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FOLLOW;
                }                
            }

            //赤の10が集まるようにする
            if (playerScript.TargetFlg == true)
            {
                // Ten, B and P marks are matched by tag, but the Up variants are matched by object
                // name.
                if (other.gameObject.tag == "Ten_Mark")
                {
                    var mark = other.GetComponent<Ten_MarkScript>();
                    mark.Gather = true;
                }
                if (other.gameObject.tag == "B_Mark")
                {
                    var mark = other.GetComponent<B_MarkScript>();
                    mark.Gather = true;
                }
                if (other.gameObject.tag == "P_Mark")
                {
                    var mark = other.GetComponent<P_MarkScript>();
                    mark.Gather = true;
                }
                if (other.gameObject.name == "B_MarkUp")
                {
                    var mark = other.GetComponent<B_MarkUpScript>();
                    mark.Gather = true;
                }
                if (other.gameObject.name == "Ten_MarkUp")
                {
                    var mark = other.GetComponent<Ten_MarkUpScript>();
                    mark.Gather = true;
                }
            }
        }
    }
}
