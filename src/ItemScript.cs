/*
 * Drives an item that dolls carry toward GameSystemScript.houseTarget. Start decides whether the
 * item appears at all: boss-gated rewards, unique items already in itemGetList, and doll-plus
 * pickups whose key is in dollPlusItem stay hidden. Start also caches the child carry slots. Other
 * scripts fill the paired unitArray and unitScriptArray lists through the properties. Each Update
 * prunes dolls no longer in CONVEYANCE and weighs the load; once the load reaches baseUnit, a
 * state held in baseCarryStart runs a one-second wait, a lift, then nav-mesh travel. When this
 * item is named houseEnterItem, CarryTime loads the ItemHouseEnter scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// アイテムスクリプト
/// </summary>
public class ItemScript : MonoBehaviour {

  /// <summary>
  /// Skin applied in OnGUI before the carry-count label is drawn.
  /// </summary>
  public GUISkin skin;

  private GamePrefabScript gamePrefabScript;

  private NavMeshAgent navMeshAgent;              // Nav mesh agent component

  //Equal
  public GameSystemScript.ITEMKIND itemKind;          //アイテムの種類

  //Start
  private GameObject house;                         //家
  private GameObject houseArea;
  private GameObject itemPositionCenter;
  private float itemStartY;
  private float itemPositionCenterStartY;

  //Count
  private int nowUnit;
  /// <summary>
  /// Current lift height of the item and the slot center. Update raises it by 1 per second up to
  /// up, and sets it back to 0 when the load drops below baseUnit.
  /// </summary>
  private float up2;

  private GameObject houseTarget;

  /// <summary>
  /// Part of the dollPlusItem key built in Start: level "L", object "ItemA" and no 2 give
  /// "L_ItemA_2".
  /// </summary>
  public int no = -1;                               //番号

  /// <summary>
  /// Load needed before the carry starts, and the denominator in the OnGUI label. A London doll
  /// counts as two toward it.
  /// </summary>
  public int baseUnit = 1;                          //基準人数
  /// <summary>
  /// Number of ItemPositionNN child slots Start looks up, 00 to maxUnit-1. It must not exceed the
  /// 100 entries of itemPosition, and every slot must exist.
  /// </summary>
  public int maxUnit = 1;                          //基準人数
  /// <summary>
  /// When true, Start hides the item once its itemKind is in itemGetList, and Update gives it a
  /// minimap marker.
  /// </summary>
  public bool unique = true;                       //ユニーク

  /// <summary>
  /// Paired by index with unitScriptArray: entry i of each belongs to the same doll, and Update
  /// removes the same index from both.
  /// </summary>
  private System.Collections.ArrayList unitArray = new System.Collections.ArrayList(); //Unit配列
  private System.Collections.ArrayList unitScriptArray = new System.Collections.ArrayList(); //UnitScript配列
  /// <summary>
  /// Carry slots handed to dolls in list order; only the first maxUnit entries are filled.
  /// </summary>
  private GameObject[] itemPosition = new GameObject[100];

  private GameObject item;

  /// <summary>
  /// Carry state. 0 is idle, 1 is waiting on Time1, and 2 is lifting and then travelling. Update
  /// returns it to 0 whenever the load falls below baseUnit.
  /// </summary>
  private int baseCarryStart = 0;

  /// <summary>
  /// Nav speed read from the carrying dolls' agents and applied to this item's own agent, so the
  /// item moves at a doll's pace.
  /// </summary>
  private float speed;

  /// <summary>
  /// Target lift height for up2.
  /// </summary>
  private float up = 0.5f;

  /// <summary>
  /// Set by the visibility callbacks; it gates the distance update and the label.
  /// </summary>
  private bool dispFlg;

  /// <summary>
  /// Distance to the player, refreshed only while visible. OnGUI shows the label only within 25.
  /// </summary>
  private float dis;

  private GameObject player;

  /// <summary>
  /// Load recorded while at or above baseUnit. FixedUpdate uses it to detect a drop to zero, and
  /// resets it to -1 so the impulse fires once.
  /// </summary>
  private int nowUnitBk = -1;

  /// <summary>
  /// Most common doll kind among the carriers, chosen during the lift and exposed through
  /// DollKindTop.
  /// </summary>
  private GameSystemScript.DOLLKIND dollKindTop;

  private GameObject itemStarEffect;
  /// <summary>
  /// Live instance of the star effect prefab, present only while no doll carries the item.
  /// </summary>
  private GameObject itemStarEffect2;

  private GameObject itemMark;
  /// <summary>
  /// Minimap marker instance for unique items, parented to the item.
  /// </summary>
  private GameObject itemMark2;

  private float startY;
  private int jumpState;

  private float cosStart;

  private float baseOffset;

  private BoxCollider boxCollider;
  private float boxSize;

  private float baseOffset2;
  private float baseOffsetBk;

  private SphereCollider sphereCollider;

  private float colliderOffset;

  // Use this for initialization
  void Start () {
    // In ROOM places both Start and Update return at once, so the item does nothing and none of
    // the fields below are set.
    if(GameDataScript.placeKind==GameSystemScript.PLACEKIND.ROOM){
      return;
    }

    // Stored in the static GameSystemScript.gamePrefabScript, which Update later reads for the
    // marker prefab.
    GameSystemScript.gamePrefabScript = GameObject.Find("GamePrefab").GetComponent<GamePrefabScript>();

    itemStarEffect = GameSystemScript.gamePrefabScript.itemStarEffect;

    baseCarryStart = 0;

    //20140609 Start_Updateで処理
    if(this.gameObject.name=="ItemSuikaBar"){
      // Boss-reward item: it stays hidden unless bossList contains 1 and its itemKind has not been
      // obtained yet.
      this.gameObject.SetActive(false);
      if(GameDataScript.bossList.Contains(1)==true && !GameDataScript.itemGetList.Contains(this.itemKind)){
        this.gameObject.SetActive(true);
      }
    }
    //20140609 Start_Updateで処理
    if(this.gameObject.name=="ItemOharaibou"){
      // Hands this object to the boss script, then applies the same bossList and itemGetList gate
      // with 2; the blocks below repeat this pattern with 3, 4 and 5.
      GameObject BossSuika = GameObject.Find("BossSuika");
      if(BossSuika!=null){
        SuikaScript suikaScript = BossSuika.GetComponent<SuikaScript>();
        suikaScript.Oharaibou = this.gameObject;
      }
      this.gameObject.SetActive(false);
      if(GameDataScript.bossList.Contains(2)==true && !GameDataScript.itemGetList.Contains(this.itemKind)){
        this.gameObject.SetActive(true);
      }
    }
    //20140609 Start_Updateで処理
    if(this.gameObject.name=="ItemMahounohon"){
      GameObject BossSatori = GameObject.Find("BossSatori");
      if(BossSatori!=null){
        SatoriScript satoriScript = BossSatori.GetComponent<SatoriScript>();
        satoriScript.Mahounohon = this.gameObject;
      }
      this.gameObject.SetActive(false);
      if(GameDataScript.bossList.Contains(3)==true && !GameDataScript.itemGetList.Contains(this.itemKind)){
        this.gameObject.SetActive(true);
      }
    }
    //20140609 Start_Updateで処理
    if(this.gameObject.name=="ItemOharaibousanae"){
      GameObject BossSanae = GameObject.Find("BossSanae");
      if(BossSanae!=null){
        SanaeScript sanaeScript = BossSanae.GetComponent<SanaeScript>();
        sanaeScript.Oharaibousanae = this.gameObject;
      }
      this.gameObject.SetActive(false);
      if(GameDataScript.bossList.Contains(4)==true && !GameDataScript.itemGetList.Contains(this.itemKind)){
        this.gameObject.SetActive(true);
      }
    }
    //20140609 Start_Updateで処理
    if(this.gameObject.name=="ItemHanrei"){
      GameObject BossYuyuko = GameObject.Find("BossYuyuko");
      if(BossYuyuko!=null){
        YuyukoScript yuyukoScript = BossYuyuko.GetComponent<YuyukoScript>();
        yuyukoScript.Hanrei = this.gameObject;
      }
      this.gameObject.SetActive(false);
      if(GameDataScript.bossList.Contains(5)==true && !GameDataScript.itemGetList.Contains(this.itemKind)){
        this.gameObject.SetActive(true);
      }
    }
    // Runs after the boss checks, so a unique item already obtained stays hidden even if a boss
    // gate just enabled it.
    if(unique == true && GameDataScript.itemGetList.Contains(this.itemKind) == true){
      this.gameObject.SetActive(false);
    }
    if(itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS1 ||
       itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS2 ||
       itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS3 ||
       itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS1 ||
       itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS2 ||
       itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS3 ||
       itemKind == GameSystemScript.ITEMKIND.LONDONPLUS1 ||
       itemKind == GameSystemScript.ITEMKIND.LONDONPLUS2 ||
       itemKind == GameSystemScript.ITEMKIND.LONDONPLUS3){
      // Key for this pickup in this level. If it is present in dollPlusItem, the pickup is hidden.
      string str = Application.loadedLevelName+"_"+this.gameObject.name+"_"+no;
      if(itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS1 ||
         itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS2 ||
         itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS3){
        if(GameDataScript.dollPlusItem.Contains(str)){
          this.gameObject.SetActive(false);
        }else{
          // When HouraiCreateEnable is false, the key is stored so that later Start calls also
          // hide this pickup.
          if(!GameSystemScript.HouraiCreateEnable()){
            GameDataScript.dollPlusItem.Add(str); 
            this.gameObject.SetActive(false);       
          }
        }
      }else{
        if(GameDataScript.dollPlusItem.Contains(str)){
          this.gameObject.SetActive(false);
        }
      }
      // Second test: a London pickup is checked against LondonCreateEnable, while other kinds
      // repeat the plain key test.
      if(itemKind == GameSystemScript.ITEMKIND.LONDONPLUS1 ||
         itemKind == GameSystemScript.ITEMKIND.LONDONPLUS2 ||
         itemKind == GameSystemScript.ITEMKIND.LONDONPLUS3){
        if(GameDataScript.dollPlusItem.Contains(str)){
          this.gameObject.SetActive(false);
        }else{
          if(!GameSystemScript.LondonCreateEnable()){
            GameDataScript.dollPlusItem.Add(str); 
            this.gameObject.SetActive(false);       
          }
        }
      }else{
        if(GameDataScript.dollPlusItem.Contains(str)){
          this.gameObject.SetActive(false);
        }
      }
    }

    // ItemPosition and each ItemPositionNN child must exist, because .gameObject on a null Find
    // result throws.
    itemPositionCenter = this.transform.Find("ItemPosition").gameObject;

    for(int cnt=0;cnt<this.maxUnit;cnt++){
      // Two-digit names: cnt 3 gives ItemPosition03.
      string number = cnt.ToString("00");
      itemPosition[cnt] = this.transform.Find("ItemPosition/ItemPosition"+number).gameObject;
    }

    navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
    up2 = 0;
    // The agent stays off until the carry reaches its travel phase, so the item does not path on
    // its own.
    navMeshAgent.enabled = false;

    item = this.transform.Find("Item").gameObject;
    itemStartY = item.transform.position.y;
    itemPositionCenterStartY = this.itemPositionCenter.transform.position.y;

    player = GameSystemScript.player;

    if(player==null){
      print(player);
    }
  }

  // Update is called once per frame
  void Update () {
    if(GameDataScript.placeKind==GameSystemScript.PLACEKIND.ROOM){
      return;
    }

    //20140609 丸アイテムのマーカー取得処理
    if(unique == true && this.itemMark2==null && GameSystemScript.ItemMiniMapDspEnable()){
      // Created in the first Update where ItemMiniMapDspEnable is true; the null check keeps it to
      // one marker.
      this.itemMark2 = Instantiate (GameSystemScript.gamePrefabScript.itemMark, this.transform.position, this.transform.rotation) as GameObject;
      this.itemMark2.transform.parent = this.gameObject.transform;
    }

    // House hand-off: state 1 with this item chosen sends it to houseTarget and starts CarryTime.
    // Moving to state 2 makes this block run only once.
    if(GameSystemScript.houseEnterItem!=null && GameSystemScript.houseEnterItemState==1 && GameSystemScript.houseEnterItem==this.gameObject){
      navMeshAgent.enabled = true;
      navMeshAgent.SetDestination(GameSystemScript.houseTarget.transform.position);
      StartCoroutine(CarryTime(2.0f));
      GameSystemScript.houseEnterItemState=2;
    }

    // While the sub camera shows another item's house entry, every other item stops its agent and
    // skips the rest of Update.
    if(GameSystemScript.houseEnterItem!=null && GameSystemScript.subCamera.gameObject.activeSelf==true && GameSystemScript.houseEnterItem!=this.gameObject){
      navMeshAgent.enabled = true;
      navMeshAgent.speed = speed;
      navMeshAgent.Stop();
      return;
    }

    // While control is off, an enabled agent is pointed at its own position to hold still.
    if(GameSystemScript.isControllable == false){
      if(navMeshAgent.enabled){
        navMeshAgent.SetDestination(this.transform.position);
      }
      return;
    }

    if(GameSystemScript.cameraEnebled == false){
      return;
    }

    // While hidden, dis keeps its last value.
    if(dispFlg==true){
      dis = (this.transform.position-player.transform.position).magnitude;
    }
    // Walks backward so RemoveAt cannot shift entries not yet visited. Destroyed dolls and dolls
    // no longer in CONVEYANCE are dropped from both lists.
    for(int cnt=unitArray.Count-1;cnt>-1;cnt--){
      GameObject unit = (GameObject)unitArray[cnt];
       
      if(unit == null){
        unitArray.RemoveAt(cnt);
        unitScriptArray.RemoveAt(cnt);        
      }else{
        DollScript unitScript = (DollScript)unitScriptArray[cnt];
        if(unitScript.ActionStatus != GameSystemScript.DOLLACTIONSTATUS.CONVEYANCE){
          unitArray.RemoveAt(cnt);
          unitScriptArray.RemoveAt(cnt);                  
        }
      }
    }

    // Load weighting: a London doll counts 2 and any other doll counts 1, so one Shanghai plus one
    // London gives nowUnit 3.
    int cou = 0;
    for(int cnt=0;cnt<unitScriptArray.Count;cnt++){
      GameObject unit = (GameObject)unitArray[cnt];
      DollScript unitScript = (DollScript)unitScriptArray[cnt];
      if(unitScript!=null){
        if(unitScript.dollKind != GameSystemScript.DOLLKIND.LONDON){
          cou++;
        }else{
          cou += 2;
        }
      }else{
        print("??? "+cnt+" "+unit+" "+unitArray.Count+" "+unitScript+" "+unitScriptArray.Count);
      }
    }
    nowUnit = cou;

    // With no carriers the star effect shows at slot 0. ItemStarEffect creates it only if it does
    // not exist yet.
    if(nowUnit==0){
      ItemStarEffect();
    }

    // Any carrier removes the star effect and raises tutorial id 10, plus 11 for doll-plus kinds
    // and 12 for unique items.
    if(nowUnit >= 1){
      if(itemStarEffect2!=null){
        Destroy(itemStarEffect2);
        itemStarEffect2 = null;
      }

      ShinarioScript.TutorialAdd(10);
      if(itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS1 ||
         itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS2 ||
         itemKind == GameSystemScript.ITEMKIND.SHANGHAIPLUS3 ||
         itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS1 ||
         itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS2 ||
         itemKind == GameSystemScript.ITEMKIND.HOURAIPLUS3 ||
         itemKind == GameSystemScript.ITEMKIND.LONDONPLUS1 ||
         itemKind == GameSystemScript.ITEMKIND.LONDONPLUS2 ||
         itemKind == GameSystemScript.ITEMKIND.LONDONPLUS3){
        ShinarioScript.TutorialAdd(11);
      }
      if(unique == true){
        ShinarioScript.TutorialAdd(12);      
      }
      // Each non-null carrier gets the next slot in list order. The speed read last is the one
      // kept for this item's agent.
      int posCnt = 0;

      foreach(DollScript unit in unitScriptArray){
        if(unit!=null){
          unit.Target = itemPosition[posCnt];

          // If the read throws, the catch logs it and posCnt still advances.
          try{
            speed = unit.naviMeshAgent.speed;
          }catch{
            print("error "+unitScriptArray[posCnt]);
          }

          posCnt++;
        }
      }
    }

    // Full load. State 0 starts the one-second Time1 wait, state 1 does nothing meanwhile, and
    // state 2 lifts and then travels.
    if(nowUnit >= baseUnit){
      nowUnitBk=nowUnit;
      switch(baseCarryStart){
      case 0:
        baseCarryStart=1;
        StartCoroutine(Time1(1.0f));
        break;
      case 2:
        // Level and item pairs that raise a scenario id on every Update spent in state 2.
        if(Application.loadedLevelName == "Floor5KirinoMizuumi" && this.itemKind == GameSystemScript.ITEMKIND.SUIKABAR){
          ShinarioScript.ShinarioAdd(23);
        }
        if(Application.loadedLevelName == "Floor6HakureiJinjya" && this.itemKind == GameSystemScript.ITEMKIND.OHARAIBOU){
          ShinarioScript.ShinarioAdd(40);
        }
        if(Application.loadedLevelName == "Floor5Chireiden" && this.itemKind == GameSystemScript.ITEMKIND.MAHOUNOHON){
          ShinarioScript.ShinarioAdd(28);
        }
        if(Application.loadedLevelName == "Floor5Moriya" && this.itemKind == GameSystemScript.ITEMKIND.OHARAIBOUSANAE){
          ShinarioScript.ShinarioAdd(30);
        }
        // Lift phase: up2 rises 1 per second, so reaching 0.5 takes about half a second. The slot
        // center rises with the item, so dolls' targets stay aligned.
        if(up2 < up){
          up2 += 1.0f * Time.deltaTime;
          item.transform.localPosition = new Vector3(0.0f,up2,0.0f);
          itemPositionCenter.transform.localPosition = new Vector3(0.0f,up2,0.0f);

          // Counts carriers per kind (0 Shanghai, 1 Hourai, 2 London) and takes the largest count.
          // A coin flip breaks ties: ran 0 scans forward and keeps the last match, while ran 1
          // scans backward and keeps the first index. For counts {2,0,2}, ran 0 gives London and
          // ran 1 gives Shanghai.
          int[] dollKind = new int[3];
          for(int cnt=0;cnt<unitScriptArray.Count;cnt++){
            DollScript unit = (DollScript)unitScriptArray[cnt];
            switch(unit.dollKind){
            case GameSystemScript.DOLLKIND.SHANGHAI:
              dollKind[0]++;
              break;
            case GameSystemScript.DOLLKIND.HOURAI:
              dollKind[1]++;
              break;
            case GameSystemScript.DOLLKIND.LONDON:
              dollKind[2]++;
              break;
            }
          }
          int top = 0;
          for(int cnt=0;cnt<3;cnt++){
            if(dollKind[cnt]>top){
              top = dollKind[cnt];
            }
          }
          int ran = Random.Range(0,2);
          int cnt2 = -1;
          if(ran==0){
            for(int cnt=0;cnt<3;cnt++){
              if(top==dollKind[cnt]){
                cnt2=cnt;
              }
            }
          }else{
            for(int cnt=2;cnt>-1;cnt--){
              if(top==dollKind[cnt]){
                cnt2=cnt;
              }
            }            
          }
          switch(cnt2){
          case 0:
            this.dollKindTop = GameSystemScript.DOLLKIND.SHANGHAI;
            break;
          case 1:
            this.dollKindTop = GameSystemScript.DOLLKIND.HOURAI;
            break;
          case 2:
            this.dollKindTop = GameSystemScript.DOLLKIND.LONDON;
            break;
          }
        }else{
          // Travel phase: the agent is enabled each frame at the carriers' speed and sent to
          // houseTarget when one exists.
          navMeshAgent.enabled = true;
          navMeshAgent.speed = speed;
          if(GameSystemScript.houseTarget != null){
            navMeshAgent.SetDestination(GameSystemScript.houseTarget.transform.position);
          }
          break;
        }
        break;
      default:
        break;
      }
    }else{
      // Below baseUnit, the state, lift height and slot heights are all reset and the agent is
      // disabled. A later full load therefore starts again from the one-second wait.
      baseCarryStart=0;
      item.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
      itemPositionCenter.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
      navMeshAgent.enabled = false;
      up2 = 0.0f;
    }
  }

  void FixedUpdate(){
    // Fires when the load falls to zero after having reached baseUnit. Clearing nowUnitBk ensures
    // the upward impulse of 13 is applied only once.
    if(nowUnitBk > 0 && nowUnit == 0){
      nowUnitBk = -1;
      this.rigidbody.AddForce (Vector3.up * 13.0f, ForceMode.Impulse);
    }
  }

  void ItemStarEffect(){
    // Parented to slot 0 so the effect follows the item.
    if(this.itemStarEffect2==null){
      this.itemStarEffect2 = Instantiate (this.itemStarEffect, itemPosition[0].transform.position, itemPosition[0].transform.rotation) as GameObject;
      this.itemStarEffect2.transform.parent = itemPosition[0].transform;      
    }
  }

  /// <summary>
  /// Other scripts register carriers through this and UnitScriptArray. Both lists need matching
  /// entries at the same index, since Update reads them in pairs.
  /// </summary>
  public System.Collections.ArrayList UnitArray
  {
    get { return unitArray; }
    set { unitArray = value; }
  }

  public System.Collections.ArrayList UnitScriptArray
  {
    get { return unitScriptArray; }
    set { unitScriptArray = value; }
  }
  
  public GameObject ItemPositionCenter
  {
    get { return itemPositionCenter; }
  }

  public NavMeshAgent naviMeshAgent
  {
    get { return navMeshAgent; }
    set { navMeshAgent = value; }
  }

  public GameSystemScript.ITEMKIND ItemKind
  {
    get { return itemKind; }
    set { itemKind = value; }
  }

  public GameSystemScript.DOLLKIND DollKindTop
  {
    get { return dollKindTop; }
    set { dollKindTop = value; }
  }

  /// <summary>
  /// Renderer visibility callbacks drive dispFlg.
  /// </summary>
  void OnBecameVisible() {
    this.dispFlg = true;
  }
  
  void OnBecameInvisible() {
    this.dispFlg = false;
  }

  /// <summary>
  /// Ends the one-second wait: it moves the state from 1 to 2 and plays the carry sound at the
  /// item.
  /// </summary>
  IEnumerator Time1(float time){
    yield return new WaitForSeconds(time);
    baseCarryStart=2;

    //音
    AudioSource.PlayClipAtPoint(GameSystemScript.seItemCarry, this.transform.position,SystemScript.volumeSE);
  }

  /// <summary>
  /// Draws "carried/required" above the item. The carried count is capped at baseUnit.
  /// </summary>
  void OnGUI()
  {
    GUI.skin = this.skin;
    // Scales a 1280x720 virtual layout to the real screen.
    GUI.matrix = Matrix4x4.TRS( new Vector3( 0, 0, 0 ), Quaternion.identity, new Vector3( Screen.width  / 1280.0f, Screen.height / 720.0f, 1 ) );

    Camera camera = Camera.main;
    if(camera!=null){
      if(nowUnit >= 1 && dispFlg == true && dis<=25.0f){
        int unitNo;
        if(nowUnit > baseUnit){
          unitNo = baseUnit;
        }else{
          unitNo = nowUnit;
        }

        Vector3 pos = this.transform.position;
        Vector3 sp = new Vector3(0.0f,0.0f,0.0f) + pos;
        Vector3 framePos = camera.WorldToScreenPoint(sp);
        // Converts pixels back to virtual units and flips Y, because screen points count from the
        // bottom and GUI counts from the top. On a 1080-pixel-high screen, y 540 becomes 720-360 =
        // 360.
        framePos = new Vector3(framePos.x/(Screen.width / 1280.0f), 720.0f-framePos.y/(Screen.height / 720.0f), framePos.z);

        if(GameSystemScript.cameraEnebled){
          // Pads both numbers to two characters when baseUnit has two digits, so 3 of 12 shows as
          // " 3/12".
          int len = 1;
          if(baseUnit >= 10){
            len = 2;
          }
          // A black copy offset by one unit is drawn under the white text to give an outline.
          GUI.color=Color.black;
          GUI.Label(new Rect(framePos.x-50+1,framePos.y-100+1,120,40),unitNo.ToString().PadLeft(len)+"/"+baseUnit.ToString().PadLeft(len));
          GUI.color=Color.white;
          GUI.Label(new Rect(framePos.x-50,framePos.y-100,120,40),unitNo.ToString().PadLeft(len)+"/"+baseUnit.ToString().PadLeft(len));
        }
      }
    }
  }

  IEnumerator UnitUp(float time){
    yield return new WaitForSeconds(time);
  }
  /// <summary>
  /// Second half of the house hand-off: after the delay it sets the state to 3 and loads
  /// ItemHouseEnter additively, keeping the current scene.
  /// </summary>
  IEnumerator CarryTime(float time){
    yield return new WaitForSeconds(time);

    GameSystemScript.houseEnterItemState=3;
    Application.LoadLevelAdditive("ItemHouseEnter");
  }
}
