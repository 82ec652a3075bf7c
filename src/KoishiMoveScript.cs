/*
 * exitFlg turns false when BossKoishi(Clone) enters this trigger and true when it leaves; ExitFlg
 * exposes it.
 */
using UnityEngine;

public class KoishiMoveScript : MonoBehaviour {

  //フラグ
  private bool exitFlg;

  void OnTriggerEnter( Collider other ){
    if(other.gameObject.name=="BossKoishi(Clone)"){
      exitFlg = false;
    }
  }

  void OnTriggerExit( Collider other ){
    if(other.gameObject.name=="BossKoishi(Clone)"){
      exitFlg = true;
    }
  }

  public bool ExitFlg
  {
    get { return exitFlg; }
    set { exitFlg = value; }
  }
}
