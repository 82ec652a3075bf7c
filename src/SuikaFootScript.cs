using UnityEngine;


public class SuikaFootScript : MonoBehaviour
{
    /* 定数 */
    public GameObject damageEffectPrefab;

    /* メンバ */
    private float effectTime;


    // Use this for initialization
    void Start()
    {
        effectTime = Time.time;
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    /// <summary>
    /// トリガー 滞在
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        /* プレイヤー */
        if (other.tag == "Player")
        {
            if (effectTime + 0.01f < Time.time)
            {   //エフェクトを出す間隔
                effectTime = Time.time;
            }

            GameSystemScript.PlayerDamage(other.gameObject, 5, null, null, other.transform);
        }

        //キューピーまたはドール
        if (other.tag == "Doll")
        {
            if (effectTime + 1.0f < Time.time)
            {   //エフェクトを出す間隔
                effectTime = Time.time;
            }

            GameSystemScript.DollDamage(other.gameObject, 5, null, damageEffectPrefab, other.transform);
        }
    }
}
