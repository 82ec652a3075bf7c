/*
 * Shows the results screen. Start fades in and fixes the totals once: the clear time (saved play
 * time plus time since this session began), the day count, and the counts of two kinds of mark
 * items. OnGUI draws these, along with item, archive and doll counters, on a 1280x720 virtual
 * canvas. A fresh Fire1 press fades out, and when the fade finishes Update grants two records,
 * saves system data and loads the StartLogo scene.
 */
using System;
using UnityEngine;

public class ResultScript : MonoBehaviour
{
    public GUISkin guiSkin;
    private float clearTime;
    private string gameTime = string.Empty;
    private int day;
    private int oedoMark;
    private int golyatMark;
    private bool toEndFlg;

    private FadeControlScript fadeControlScript;

    void Start()
    {
        // フェードイン
        fadeControlScript = GameObject.Find("FadeControl").GetComponent<FadeControlScript>();
        fadeControlScript.fade(1, new Color(0, 0, 0, 1), new Color(0, 0, 0, 0));

        clearTime = GameDataScript.gameTime + Time.time - GameSystemScript.gameStartTime;

        // The cast truncates fractions first. Example: 3725.8 s becomes 3725, which is 1 hour, 2
        // minutes and 5 seconds, shown as "  1:02:05".
        int clearTimeHour = (int)clearTime / 3600;
        int clearTimeMinute = ((int)clearTime % 3600) / 60;
        int clearTimeSecond = ((int)clearTime % 3600) % 60;

        gameTime = clearTimeHour.ToString("0").PadLeft(3) + ":" + clearTimeMinute.ToString("00").PadLeft(2) + ":" + clearTimeSecond.ToString("00");
        
        day = GameDataScript.day - 1;
        
        // These are substring matches, so a name counts once for each pattern it contains.
        foreach (string name in GameDataScript.markPlus)
        {
            if (name.Contains("B_MarkUp"))
            {
                oedoMark++;
            }
            if (name.Contains("Ten_MarkUp"))
            {
                golyatMark++;
            }
        }
    }

    void Update()
    {
        // During the fade-out nothing else runs and further presses are ignored; the scene loads
        // only after the fade reports inactive.
        if (toEndFlg)
        {
            if (!fadeControlScript.isActive())
            {
                // Each record is added only if absent, so repeated clears never duplicate entries.
                if(!SystemScript.recordGetList.Contains(GameSystemScript.RECORD.MIND))
                {
                    SystemScript.recordGetList.Add(GameSystemScript.RECORD.MIND);
                    print("lastbattle");
                }

                if (!SystemScript.recordGetList.Contains(GameSystemScript.RECORD.AINOUTA))
                {
                    SystemScript.recordGetList.Add(GameSystemScript.RECORD.AINOUTA);
                    print("ainouta");
                }

                GameSystemScript.SystemSaveData();

                Application.LoadLevel("StartLogo");
                toEndFlg = false;
            }

            return;
        }

        // Edge detection: oldButton1 holds the previous frame's Fire1 state, so a button still
        // held from the previous scene does not skip this screen.
        if (!GameSystemScript.oldButton1 && Input.GetButton("Fire1"))
        {
            toEndFlg = true;
            fadeControlScript.fade(1, new Color(0, 0, 0, 0), new Color(0, 0, 0, 1));
        }

        GameSystemScript.oldButton1 = Input.GetButton("Fire1");
    }

    void OnGUI()
    {
        // 1280x720基準の座標を実際の解像度に変換する
        GUI.skin = guiSkin;
        // Scales 1280x720 coordinates to the screen; at 1920x1080 both axes scale by 1.5.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1.0f));


        GUI.Label(new Rect(600, 70, 1280, 500), "Result");

        GUI.Label(new Rect(450, 130, 1280, 500), "クリアタイム    " + gameTime);
        GUI.Label(new Rect(450, 170, 1280, 500), "日数                 " + day.ToString().PadLeft(4));
        GUI.Label(new Rect(450, 210, 1280, 500), "アイテム回収        " + GameDataScript.itemGetList.Count.ToString().PadLeft(2) + "/40");
        GUI.Label(new Rect(450, 250, 1280, 500), "メモアーカイブ      " + GameDataScript.archiveItemList.Count.ToString().PadLeft(2) + "/27");
        // dollBornNum and dollLostNum are read only at indices 0 to 2, one per doll type shown.
        GUI.Label(new Rect(450, 300, 1280, 500), "作成した上海人形    " + GameDataScript.dollBornNum[0].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 340, 1280, 500), "作成した蓬莱人形    " + GameDataScript.dollBornNum[1].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 380, 1280, 500), "作成した倫敦人形    " + GameDataScript.dollBornNum[2].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 430, 1280, 500), "失った上海人形      " + GameDataScript.dollLostNum[0].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 470, 1280, 500), "失った蓬莱人形      " + GameDataScript.dollLostNum[1].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 510, 1280, 500), "失った倫敦人形      " + GameDataScript.dollLostNum[2].ToString().PadLeft(5));
        GUI.Label(new Rect(450, 560, 1280, 500), "大江戸追加アイテム    " + oedoMark.ToString("0") + "/3");
        GUI.Label(new Rect(450, 600, 1280, 500), "ゴリアテ追加アイテム  " + golyatMark.ToString("0") + "/3");
    }        
}
