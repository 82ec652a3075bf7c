/*
 * Trigger that, on first entry by a Player- or Doll-tagged collider, registers a scenario for the
 * current scene through ShinarioScript.ShinarioAdd and then destroys itself. In six scenes it
 * first calls ShinarioScript2.SystemOn with a scene-specific number, but only when the scene's
 * boss id is absent from GameDataScript.bossList and its scenario id is already in
 * shinarioEndList. The Floor4KirinoMizuumi case runs only while GameSystemScript.HouraiIceEnable()
 * returns false.
 */
using UnityEngine;

public class ShinarioEnterScript : MonoBehaviour
{
  /// <summary>
  /// Set before Destroy, which Unity applies at the end of the frame, so later trigger calls on
  /// this frame do nothing.
  /// </summary>
  private bool delFlg = false; // 処理済みフラグ
 
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
  }

  // ステージ開始操作をし、一定のシンアリオがクリアされていれば他のシンアリオを出す処理
  void OnTriggerEnter( Collider other ){
    if( !delFlg ){
      // プレイヤーかドールを判定
      if( other.gameObject.tag == "Player" || other.gameObject.tag == "Doll" ){
        // 1:4：霧の湖=2:6:博麗=3:5:地霊殿=4:5:守矢=5:5:白玉楼=6:6:白玉楼 珍、憂、香霖堂=4:4:霧の湖:4輝夜紫出現条件用
        if( Application.loadedLevelName == "Floor5KirinoMizuumi" ){
          // Bossリストにまだボスがいてシンアリオ３終了で霧の湖シンアリオ⑥出現
          if( !GameDataScript.bossList.Contains( 1 ) && GameDataScript.shinarioEndList.Contains (3) )
            ShinarioScript2.SystemOn( 1 );
          // 霧の湖に入る
          ShinarioScript.ShinarioAdd( 3 ); // 霧に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        // The scene checks are separate ifs, but a scene has one name, so at most one block runs
        // per entry.
        if( Application.loadedLevelName == "Floor6HakureiJinjya" ){
          // Bossリストにまだボスがいて博麗クリアで博麗シンアリオ④出現
          if( !GameDataScript.bossList.Contains( 2 ) && GameDataScript.shinarioEndList.Contains (9) )
            ShinarioScript2.SystemOn( 5 );
          // 博麗に入る
          ShinarioScript.ShinarioAdd( 9 ); // 博麗に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        if( Application.loadedLevelName == "Floor5Chireiden" ){
          // Bossリストにまだボスがいて地霊殿クリアで地霊殿シンアリオ④出現
          if( !GameDataScript.bossList.Contains( 3 ) && GameDataScript.shinarioEndList.Contains (25) )
            ShinarioScript2.SystemOn( 13 );
          // 地霊殿に入る
          ShinarioScript.ShinarioAdd( 25 ); // 地霊殿に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        if( Application.loadedLevelName == "Floor5Moriya" ){
          // Bossリストにまだボスがいて守矢クリアで守矢シンアリオ出現
          if( !GameDataScript.bossList.Contains( 4 ) && GameDataScript.shinarioEndList.Contains (26) )
            ShinarioScript2.SystemOn( 14 );
          // 守矢に入る
          ShinarioScript.ShinarioAdd( 26 ); // 守矢に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        if( Application.loadedLevelName == "Floor5Hakugyokurou" ){
          // Bossリストにまだボスがいて白玉楼クリアで白玉楼シンアリオ⑤出現
          if( !GameDataScript.bossList.Contains( 5 ) && GameDataScript.shinarioEndList.Contains (31) )
            ShinarioScript2.SystemOn( 16 );
          // 白玉楼に入る
          ShinarioScript.ShinarioAdd( 31 ); // 白玉楼に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        if( Application.loadedLevelName == "Floor6Hakugyokurou" ){
          // Bossリストにまだボスがいて白玉楼クリアで白玉楼シンアリオ出現
          if( !GameDataScript.bossList.Contains( 6 ) && GameDataScript.shinarioEndList.Contains (34) )
            ShinarioScript2.SystemOn( 17 );
          // 白玉楼に入る
          ShinarioScript.ShinarioAdd( 34 ); // 白玉楼に入る
          delFlg = true;
          Destroy( gameObject ); // 削除
        }
        // 霊夢出現条件は凍結湖☆
        if(Application.loadedLevelName == "Floor4KirinoMizuumi" && !GameSystemScript.HouraiIceEnable())
        {
          // This case has no SystemOn call and no scenario-end check; it depends only on the scene
          // name and HouraiIceEnable.
          ShinarioScript.ShinarioAdd( 38 ); // 霧の湖・炬燵
          delFlg = true;
          Destroy( gameObject ); // 削除
        } // if
      } // if
    } // if
  } // OnTriggerEnter

} // class ShinarioEnterScript
