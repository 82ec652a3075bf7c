/*
 * Applies a fixed 4 damage through GameSystemScript on trigger contact, with a sound and two
 * effect instances. Enemy and Boss tags go to EnemyDamage with the LANCE type, with effects at the
 * target. Barricade tags go to BarricadeDamage, with effects at the lance's owner.
 */
using UnityEngine;

/// <summary>
/// 槍攻撃スクリプト
/// </summary>
public class LanceAttackScript : MonoBehaviour {

  public GUISkin guiSkin;

  public GameObject enemyDamageEffectPrefab;

  //20131221 ここから
  private BoxCollider lanceCollider;
  private GameObject shanghaiLance;
  //20131221 ここまで

  // Damage
  private int damage = 4;

  // Use this for initialization
  void Start () {
    lanceCollider = this.gameObject.GetComponent<BoxCollider>();
    // The owner is the sixth ancestor, so the prefab must keep that depth; otherwise a null parent
    // makes Start throw.
    shanghaiLance = this.gameObject.transform.parent.parent.parent.parent.parent.parent.gameObject;
  }

  void OnTriggerEnter( Collider other ){
    if(other.gameObject.tag=="Enemy" || other.gameObject.tag=="Boss"){
      AudioSource.PlayClipAtPoint(GameSystemScript.seLance,this.transform.position,SystemScript.volumeSE);
      Instantiate(enemyDamageEffectPrefab,other.transform.position,other.transform.rotation);
      Instantiate(enemyDamageEffectPrefab,other.transform.position,other.transform.rotation);
      GameSystemScript.EnemyDamage(other.gameObject,damage,this.gameObject,this.gameObject.transform.position,GameSystemScript.ATTACKTYPE.LANCE);
    }
    if(other.gameObject.tag=="Barricade"){
      AudioSource.PlayClipAtPoint(GameSystemScript.seLance,this.transform.position,SystemScript.volumeSE);
      Instantiate(enemyDamageEffectPrefab,shanghaiLance.transform.position,shanghaiLance.transform.rotation);
      Instantiate(enemyDamageEffectPrefab,shanghaiLance.transform.position,shanghaiLance.transform.rotation);
      GameSystemScript.BarricadeDamage(other.gameObject,damage);
    }
  }
}
