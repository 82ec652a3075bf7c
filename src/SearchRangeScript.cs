/*
 * Sets a detection flag while a Player- or Doll-tagged collider stays inside this trigger; under a
 * parent named EnemyCrow only Doll counts. Nothing here clears the flag; only the SearchFlg setter
 * can.
 */
using UnityEngine;

public class SearchRangeScript : MonoBehaviour
{

  // Use this for initialization
  void Start()
  {
    SphereCollider collider =
      gameObject.GetComponent<SphereCollider>();
  }

 
// 探知範囲に入ってる間
  void OnTriggerStay(Collider other)
  {
	  if (other.gameObject.tag == "Player"
	      || other.gameObject.tag == "Doll")
	  {
		  	if( this.gameObject.transform.parent.name == "EnemyCrow" && other.gameObject.tag == "Doll")
				this.searchFlg = true;
		  	else if( this.gameObject.transform.parent.name != "EnemyCrow")
				searchFlg = true;
	  }
  }
	
	public bool SearchFlg
	{
		set{ this.searchFlg = value; }
		get { return this.searchFlg; }
	}

  // 探知範囲から出る
  void OnTriggerExit(Collider other)
  {
  }
	
	private bool searchFlg = false; // サーチしてる間だけ処理をする

}
