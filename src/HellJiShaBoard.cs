/*
 * Shows the kill summary and the run-progress readout for a hell run. Awake registers the board
 * with HellJiShaManager, takes the manager's HellData and caches the widgets; Start applies the
 * font and background colours. ShowChuangGuanInfo and ShowJiShaTiShi toggle the two views and both
 * refresh their labels through SetData. Continue closes the summary. NewGame opens a popup whose
 * confirm button moves the player to scene 8100 and whose cancel button reopens the summary.
 */
using UnityEngine;
using System;

public class HellJiShaBoard : MonoBehaviour {

    GameObject m_goJiShaTishi = null;
    GameObject m_goChuangGuanInfo = null;

    UILabel m_lblCurBossCnt = null;
    UILabel m_lblExp = null;
    UILabel m_lblTime = null;

    UILabel m_lblBtNewGame = null;
    UILabel m_lblBtContinue = null;
    UILabel m_lblCurGuanCnt = null;
    UILabel m_lblShengYuGuanCnt = null;

    public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();

    /// <summary>
    /// Shared with HellJiShaManager. SetData writes the level totals into it as well as reading
    /// from it.
    /// </summary>
    HellData m_data;
    Table m_GlobalTable;

    UIPanel m_JiShaPanel;

    void Awake()
    {
        HellJiShaManager.Get().m_Broad = this;
        m_data = HellJiShaManager.Get().m_data;
        GameUI.Get().m_GameList.Add(HellJiShaManager.Get());
        InitValue();
        m_GlobalTable = TableManager.Get().GetTableFrom("globalconf");
    }

    void Start()
    {
        m_goJiShaTishi.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.RequireReceiver);
        m_goJiShaTishi.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.RequireReceiver);

        foreach (UISprite tmp in m_PubList)
        {
            tmp.atlas = GameUI.Get().m_PubBGAtlas;
        }
        // The list needs at least three sprites: the first gets background colour 1, the next two
        // get colour 2.
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor2;
        m_PubList[2].color = GameUI.Get().m_BGColor2;

        m_goChuangGuanInfo.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Reset()
    {

    }

    void InitValue()
    {
        m_goJiShaTishi = transform.FindChild("JiSha").gameObject;
        m_goChuangGuanInfo = transform.FindChild("ChuangGuanInfo").gameObject;
        m_JiShaPanel = m_goJiShaTishi.GetComponent<UIPanel>();

        m_lblCurBossCnt = transform.FindChild("JiSha/Label(cnt)").GetComponent<UILabel>();
        m_lblExp = transform.FindChild("JiSha/Label(exp)").GetComponent<UILabel>();
        m_lblTime = transform.FindChild("JiSha/Label(yongshi)").GetComponent<UILabel>();
        m_lblCurGuanCnt = transform.FindChild("ChuangGuanInfo/Label(chuangguo)").GetComponent<UILabel>();
        m_lblShengYuGuanCnt = transform.FindChild("ChuangGuanInfo/Label(shengyu)").GetComponent<UILabel>();

        m_lblBtNewGame = transform.FindChild("JiSha/Button(newgame)/Label").GetComponent<UILabel>();
        m_lblBtNewGame.text = GameUI.Get().GetDicText(50162);
        m_lblBtContinue = transform.FindChild("JiSha/Button(continue)/Label").GetComponent<UILabel>();
        m_lblBtContinue.text = GameUI.Get().GetDicText(50164);
    }

    /// <summary>
    /// Hiding only deactivates the object; m_isOpen is set on showing and left unchanged when
    /// hiding.
    /// </summary>
    public void ShowChuangGuanInfo(bool IsShow)
    {
        if (m_goChuangGuanInfo != null)
        {
            m_goChuangGuanInfo.SetActiveRecursively(IsShow);
            if (IsShow)
            {
                HellJiShaManager.Get().m_isOpen = true;
                SetData();
            }
        }
    }

    public void ShowJiShaTiShi(bool IsShow)
    {
        if (m_goJiShaTishi != null)
        {
            if (IsShow)
            {
                HellJiShaManager.Get().m_isOpen = true;
                // The board itself is activated first. Deactivating and then reactivating the
                // summary re-runs activation on its children, and scale and panel are restored
                // because the hide path shrinks and disables instead of deactivating.
                base.gameObject.active = true;
                m_goJiShaTishi.SetActiveRecursively(false);
                m_goJiShaTishi.SetActiveRecursively(true);
                m_goJiShaTishi.transform.localScale = Vector3.one;
                m_JiShaPanel.enabled = true;
                SetData();
            }
            else
            {
                HellJiShaManager.Get().m_isOpen = false;
                m_goJiShaTishi.transform.localScale = Vector3.zero;
                m_JiShaPanel.enabled = false;
            }
        }
    }
    //设置数据
    void SetData()
    {
        // Scene 9008 uses the layer-two total. Level and boss totals are set to the same value, so
        // with a total of 10 and 3 levels cleared, the remaining label reads 7.
        if(GameMain.m_sGameMain.m_CurSceneID == 9008)
        {
            m_data.m_iTotalGuanCnt = m_data.m_iTotalBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFu2GuanShu", "Value"));
        }
        else
        {
            m_data.m_iTotalGuanCnt = m_data.m_iTotalBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFuGuanShu", "Value"));
        }
        m_lblCurBossCnt.text = m_data.m_iSkillBossCnt + "/" + m_data.m_iTotalBossCnt;
        m_lblExp.text = m_data.m_iExp.ToString();
        // The run time is in seconds and is scaled to the milliseconds TimeFormat is given.
        m_lblTime.text = BufferBroad.Get().TimeFormat(m_data.m_iTime * 1000);
        m_lblCurGuanCnt.text = m_data.m_iCurGuanCnt.ToString();
        m_lblShengYuGuanCnt.text = m_data.m_iTotalGuanCnt - m_data.m_iCurGuanCnt + "";
    }

    void Close()
    {
        HellJiShaManager.Get().ShowJiShaTiShi(false);
    }

    /// <summary>
    /// The player is stopped only when auto-fight is off, and the auto-fight task id is cleared
    /// either way.
    /// </summary>
    void Continue()
    {
        Close();

        if (!GuajiManager.Get().m_bGuaji)
        {
            GameMain.m_sGameMain.m_Me.StopMoving();
        }
        WindowTaskManager.Get().m_guajiTaskId = 0;
    }

    void CancelExit(bool s)
    {
        Popbox2Manager.Get().Show(false);
        HellJiShaManager.Get().ShowJiShaTiShi(true);
    }

    /// <summary>
    /// The scene change is requested before the popup is closed, and the popup is closed only if
    /// its board exists.
    /// </summary>
    void Exits(bool s)
    {
        GameMain.m_sGameMain.RequestChangeScene(8100, true);
        if (Popbox2Manager.Get().m_broad != null)
        {
            Popbox2Manager.Get().Show(false);
        }
    }

    /// <summary>
    /// The summary is closed before the confirm popup opens. CancelExit reopens it, and Exits
    /// leaves the scene.
    /// </summary>
    void NewGame()
    {
        Close();

        Deploy deploy = new Deploy();
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_Function1 = new Func1(CancelExit);
        deploy.m_Function2 = new Func2(Exits);
        deploy.m_iButtonWordCnt = 2;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(10078);
        deploy.m_sCenterNotice = GameUI.Get().GetDicText(41032);

        Popbox2Manager.Get().Show(deploy, true);
    }
}
