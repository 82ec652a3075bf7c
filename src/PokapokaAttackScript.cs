/*
 * Two trigger components for the Pokapoka attack. PokapokaAttackScript deals a damage value set
 * from outside to the first Enemy, Boss or Barricade it touches, plays a sound and spawns a hit
 * effect there, then deactivates its own object. PokapokaAttackScript2 plays sePoko once per
 * second while anything with those tags stays inside its trigger. Neither reacts while
 * GameSystemScript.isControllable is false.
 */
using UnityEngine;

// ポカポカの攻撃
public class PokapokaAttackScript : MonoBehaviour
{
    public GameObject enemyDamageEffectPrefab;
    private GameSystemScript.DOLLKIND dollKind;

    /// <summary>
    /// -1 marks an unset damage, so every hit is ignored until the Damage property assigns a value.
    /// </summary>
    private int damage = -1;
    
    private void OnTriggerEnter(Collider other)
    {
        if (!GameSystemScript.isControllable) return;
        // 敵に当たった場合
        if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss")
        {
            // ダメージ未設定の場合は何もしない
            if (damage == -1)
            {
                return;
            }

            // 効果音再生
            AudioSource.PlayClipAtPoint(GameSystemScript.seAttack, other.gameObject.transform.position, SystemScript.volumeSE);
            // ダメージ発生エフェクト生成
            Instantiate(enemyDamageEffectPrefab, other.gameObject.transform.position, other.gameObject.transform.rotation);
            // 敵にダメージ与える
            GameSystemScript.EnemyDamage(other.gameObject, damage, gameObject, gameObject.transform.position, GameSystemScript.ATTACKTYPE.POKAPOKA);

            // Deactivating the object ends the attack after this hit.
            gameObject.active = false;
        }

        if (other.gameObject.tag == "Barricade")
        {
            // ダメージ未設定の場合は何もしない
            if (damage == -1) return;
            // 効果音再生
            AudioSource.PlayClipAtPoint(GameSystemScript.seAttack, other.gameObject.transform.position, SystemScript.volumeSE);
            // ダメージ発生エフェクト生成
            Instantiate(enemyDamageEffectPrefab, other.gameObject.transform.position, other.gameObject.transform.rotation);
            
            // 敵にダメージ与える
            GameSystemScript.BarricadeDamage(other.gameObject, damage);

            gameObject.active = false;
        }
    }
   
    /// <summary>
    /// Write-only, and callers must set it before the object can hurt anything.
    /// </summary>
    public int Damage
    {
        set
        {
            damage = value;
        }
    }
   
    public GameSystemScript.DOLLKIND DollKind
    {
        get { return dollKind; }
        set { dollKind = value; }
    }
}

// ぽこぽこ音再生
public class PokapokaAttackScript2 : MonoBehaviour
{
    private bool pokopokoFlg;
    /// <summary>
    /// Starts at 9, above the 1-second threshold, so the first sound plays on the first Update
    /// after contact instead of one second later.
    /// </summary>
    private float timeStart = 9f;

    void Start()
    {
       
    }
    
    void Update()
    {
        if (!GameSystemScript.isControllable) return;
        if (pokopokoFlg)
        {
            // The timer advances only while in contact and while control is allowed, so a pause
            // freezes it.
            timeStart += Time.deltaTime;
            if (timeStart >= 1f)
            {
                AudioSource.PlayClipAtPoint(GameSystemScript.sePoko, transform.position, SystemScript.volumeSE);
                timeStart = 0f;
            }
        }
    }

    /// <summary>
    /// Any collider leaving clears the flag and rearms the immediate sound; a target still
    /// overlapping sets the flag again on its next OnTriggerStay.
    /// </summary>
    void  OnTriggerExit()
    {
        pokopokoFlg = false;
        timeStart = 9f;
    }

   void OnTriggerStay (Collider other)
   {
       if (!GameSystemScript.isControllable) return;
       // 敵に当たった場合
       if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss")
       {
           pokopokoFlg = true;
       }

       if (other.gameObject.tag == "Barricade")
       {
           pokopokoFlg = true;
       }
   }
}
