/*
 * Trigger hazard that damages whatever stays inside it. The player takes 5 damage, a hit effect
 * spawns at them and the bar disables itself. For a doll, and only while the sub camera is
 * inactive, GameSystemScript.IceAttack decides the outcome: an unfrozen doll in NORMAL state is
 * set to FREE and ICE0, and a frozen doll takes 1 damage before the bar disables itself.
 */
using UnityEngine;


public class SuikaBarScript : MonoBehaviour
{
    /* 定数 */
    public GameObject damageEffectPrefab;

    /// <summary>
    /// トリガー 滞在
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        /* プレイヤー */
        if (other.tag == "Player")
        {
            Instantiate(damageEffectPrefab, other.transform.position, other.transform.rotation);
            GameSystemScript.PlayerDamage(other.gameObject, 5, null, null, other.transform);
            // A deactivated object gets no further trigger callbacks, so each bar hits the player
            // once.
            this.gameObject.SetActive(false);
        }

        //キューピーまたはドール
        if (other.tag == "Doll" && !GameSystemScript.subCamera.gameObject.activeSelf)
        {
            DollScript dollScript = other.gameObject.GetComponent<DollScript>();

            //水着の場合
            bool flg = GameSystemScript.IceAttack(dollScript);

            if (flg == false)
            { //凍ってない
                //通常状態
                if (dollScript.ActionStatus4 == GameSystemScript.DOLLACTIONSTATUS4.NORMAL)
                {
                    dollScript.ActionStatus = GameSystemScript.DOLLACTIONSTATUS.FREE;
                    dollScript.ActionStatus4 = GameSystemScript.DOLLACTIONSTATUS4.ICE0;
                }
            }
            else
            {//凍っている
                GameSystemScript.DollDamage(other.gameObject, 1, null, damageEffectPrefab, other.transform);
                this.gameObject.SetActive(false);
            }
        }
    }
}
