using UnityEngine;

/// <summary>
/// ライン(上海人形と自分のラインをつなげる)
/// </summary>
public class LineScript : MonoBehaviour {

  // Use this for initialization
  void Start () {
	}
  
  // Update is called once per frame
  void Update () {
    int unitNum = GameSystemScript.dollPlayerArray.Count;
    LineRenderer line = GetComponent<LineRenderer>();
    
    if(unitNum>0){
      for ( int i = 0; i <unitNum; i++)
      {
        line.enabled = true;
        print(i);
        GameObject unit = (GameObject)GameSystemScript.dollPlayerArray[i];
        line.SetPosition (0, this.transform.position);
        line.SetPosition (1, unit.transform.position);
      }
    }else{
      line.enabled = false;
    }
  }
}
