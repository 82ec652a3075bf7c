using UnityEngine;

public class MapSystemEnableScript : MonoBehaviour {

  // Use this for initialization
  void Start () {
    Effect();
  }
  
  // Update is called once per frame
  void Update () {
  }

  void Effect()
  {
    switch(SystemScript.minimap)
    {
    case 0:
      break;
    case 1:
      this.GetComponent<KGFMapSystem>().itsDataModuleMinimap.itsPhoto.itsTakePhoto = false;
      break;
    case 2:
      this.gameObject.SetActive(false);       // マップシステムを無効にする
      break;
    }
  }
}
