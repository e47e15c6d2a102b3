/*
 * Drives the hell event panel. Awake caches the child widgets, and Start registers the board with
 * HellHuoDongManager, loads the globalconf and difucost tables and fills the static text. Reset,
 * which SetTime calls first, rebuilds the two entry-mode labels from the manager's run count and
 * refreshes the reward marker. It also switches the join button between a fresh start and
 * "continue", based on the player's current hell map and boss count. Update ticks the countdown,
 * and Join checks level and currency before asking HelpfulPartnerManager for a helper list, with
 * SendJoinHellMsg as the callback that sends m_type.
 */
using UnityEngine;
using System;
using StepData;

public class HellHuoDongBoard : MonoBehaviour {

    //活动剩余时间
    UILabel m_lblDes1;
    UILabel m_lblDes2;
    UILabel m_lblDaoJiShi;
    UILabel m_lblStartTime;

    //未开始 进行中 已结束 标志
    UISprite m_sprDaoJiShi;

    //勇闯地狱模式
    UILabel m_lbl_Mode_1;
    UILabel m_lbl_Mode_1_x;
    UILabel m_lbl_Mode_2;
    UILabel m_lbl_Mode_2_x;
    UICheckbox m_Check1;

    /// <summary>
    /// Chosen entry mode: 0 for the first checkbox and 1 for the second. Join uses it to pick the
    /// cost, and SendJoinHellMsg sends it unchanged.
    /// </summary>
    byte m_type = 0;
    

    Table m_GlobalTable;
    Table m_TableHell;
    /// <summary>
    /// Remaining countdown in seconds. SetTime loads it, and Update takes one off per tick while it
    /// is positive.
    /// </summary>
    int m_iTimeSpan = 0;

    ETimer m_Time = new ETimer();

    GameObject m_goJoin = null;//立即前往
    Transform m_TfJoinMode;
    GameObject m_goLookRanking = null;
    UISprite m_sprGetAwardState = null;
    UILabel m_lblCurBossCnt = null;
    UILabel m_lblReset = null;

    UIButtonScale m_BtReSet;
    UISprite m_SprJoin;
    //--------------------------------------
    int m_iCurMaxBossCnt;

    public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();

    // Use this for initialization
    void Awake()
    {
        // With RequireReceiver, Unity reports an error if no component under this object handles
        // the message.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.RequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.RequireReceiver);

        // InitValue runs in Awake, so the cached widgets exist before Start and Reset write into
        // them.
        InitValue();
    }

    void Start()
    {
        HellHuoDongManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(HellHuoDongManager.Get());

        foreach (UISprite tmp in m_PubList)
        {
            tmp.atlas = GameUI.Get().m_PubBGAtlas;
        }
        Transform tf = transform.Find("BG/Sprite (huodongjianjie)");
        tf.localScale = new Vector3(111f, 33f, 1.0f);

        m_GlobalTable = TableManager.Get().GetTableFrom("globalconf");
        m_TableHell = TableManager.Get().GetTableFrom("difucost");
        m_lblDes1.text = GameUI.Get().GetDicText(12511);
        m_lblDes2.text = GameUI.Get().GetDicText(12512);
        m_lblStartTime.text = m_GlobalTable.GetIniData("DiFuTime", "Value");

        HellHuoDongManager.Get().Show(true);

        GodRegionManager.Get().SetParent(transform, new Vector3(), HellHuoDongManager.Get());

        NewComerGuideManager.Get().m_Dic[39].Add(4, transform.FindChild("Button(baoming)").gameObject);
    }

    void InitValue()
    {
        // Every path must match the prefab's child names exactly; if a child is missing, FindChild
        // returns null and the chained GetComponent call throws.
        m_lblDes1 = transform.FindChild("Label(des1)").GetComponent<UILabel>();
        m_lblDes2 = transform.FindChild("Label(des2)").GetComponent<UILabel>();
        m_lblDaoJiShi = transform.FindChild("Label(daojishi)").GetComponent<UILabel>();
        m_lblStartTime = transform.FindChild("Label(kaiqishijian)").GetComponent<UILabel>();
        m_sprDaoJiShi = transform.FindChild("Sprite (daojishi)").GetComponent<UISprite>();
        m_goJoin = transform.FindChild("Button(baoming)").gameObject;
        m_lbl_Mode_1 = transform.FindChild("Mode/text1/Label1").GetComponent<UILabel>();
        m_lbl_Mode_1_x = transform.FindChild("Mode/text1/Label1_ex").GetComponent<UILabel>();
        m_lbl_Mode_1_x.SetLabelSize(26);
        m_lbl_Mode_2 = transform.FindChild("Mode/text2/Label2").GetComponent<UILabel>();
        m_lbl_Mode_2_x = transform.FindChild("Mode/text2/Label2_ex").GetComponent<UILabel>();
        m_lbl_Mode_2_x.SetLabelSize(26);
        m_Check1 = transform.FindChild("Mode/Checkbox1").GetComponent<UICheckbox>();
        m_goLookRanking = transform.FindChild("Button(PaiMing)").gameObject;

        ////设置胜场排名
        UILabel lblQuit = transform.FindChild("Button(PaiMing)/Label").GetComponent<UILabel>();
        lblQuit.SetLabel(GameUI.Get().m_MyFont);
        lblQuit.SetLabelSize(28);
        lblQuit.text = GameUI.Get().GetDicText(50020);

        //设置领奖标志
        lblQuit = transform.FindChild("Button(LiBao)/Label").GetComponent<UILabel>();
        lblQuit.SetLabel(GameUI.Get().m_MyFont);
        lblQuit.SetLabelSize(28);
        lblQuit.text = GameUI.Get().GetDicText(50021);

        m_sprGetAwardState = transform.FindChild("Button(LiBao)/Sprite").GetComponent<UISprite>();
        m_lblCurBossCnt = transform.FindChild("Label(cnt)").GetComponent<UILabel>();
        m_BtReSet = transform.FindChild("Button(Reset)").GetComponent<UIButtonScale>();
        m_lblReset = transform.FindChild("Button(Reset)/Label").GetComponent<UILabel>();
        m_lblReset.text = GameUI.Get().GetDicText(50161);
        m_SprJoin = transform.FindChild("Button(baoming)/Sprite (huodongjianjie)").GetComponent<UISprite>();

        m_TfJoinMode = transform.FindChild("Mode");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing ticks once the span reaches zero or if SetTime loaded a non-positive value.
        if (m_iTimeSpan > 0)
        {
            // Each time the timer reports a second, one is removed and the label is redrawn. With
            // a span of 3, the third tick leaves 0, shows the zero time and hides the countdown.
            if (m_Time.TimePass(1.0f))
            {
                m_iTimeSpan--;
                // TimeFormat is given milliseconds, so the seconds are scaled by 1000.
                m_lblDaoJiShi.text = BufferBroad.Get().TimeFormat(m_iTimeSpan * 1000);
                if (m_iTimeSpan <= 0)
                {
                    ShowDaoJiShi(false);
                }

            }
        }
    }

    /// <summary>
    /// Puts the first checkbox back on and sets m_type to 0 to match it, so the visible choice and
    /// the sent mode agree after every refresh.
    /// </summary>
    public void Reset()
    {
        ShowDaoJiShi(false);

        m_Check1.isChecked = true;
        m_type = 0;

        // m_Cnt is the number of earlier runs, so iCnt is the attempt about to start. m_Cnt 0
        // gives iCnt 1, with fixed texts and a flat 200 in the second-mode label. m_Cnt 2 gives
        // iCnt 3, with both costs read from difucost row "3".
        int iCnt = HellHuoDongManager.Get().m_Cnt+1;
        if (iCnt == 1)
        {
            m_lbl_Mode_1.text = GameUI.Get().GetDicText(50022);
            m_lbl_Mode_1_x.text = GameUI.Get().GetDicText(50026);
            m_lbl_Mode_1_x.transform.localPosition = new Vector3(118f, 0.0f, -3);
            // This 200 is the same amount Join checks against the player's yuanbao on the first
            // attempt.
            m_lbl_Mode_2.text = string.Format(GameUI.Get().GetDicText(50023), 200);
            m_lbl_Mode_2_x.text = GameUI.Get().GetDicText(50027);
            m_lbl_Mode_2_x.transform.localPosition = new Vector3(118f, -45.0f, -3);
        }
        else
        {
            // difucost rows are keyed by the attempt number as a string.
            string s_1 = m_TableHell.GetIniData(iCnt.ToString(), "mode1Cost");
            string s_2 = m_TableHell.GetIniData(iCnt.ToString(), "mode2Cost");
            m_lbl_Mode_1.text = string.Format(GameUI.Get().GetDicText(50024), iCnt, s_1);
            m_lbl_Mode_1_x.text = GameUI.Get().GetDicText(50025);
            m_lbl_Mode_1_x.transform.localPosition = new Vector3(129, 0.0f, -3);
            m_lbl_Mode_2.text = string.Format(GameUI.Get().GetDicText(50024), iCnt, s_2);
            m_lbl_Mode_2_x.text = GameUI.Get().GetDicText(50026);
            m_lbl_Mode_2_x.transform.localPosition = new Vector3(129, -45.0f, -3);
        }

        //设置奖励状态
        if(HellHonourManager.Get().m_IsUpdateOneLayerData || HellHonourManager.Get().m_IsUpdateSecondLayerData)
        {
            SeRecvNM_HELL_TIME_INFOMsg msg = new SeRecvNM_HELL_TIME_INFOMsg();
            msg.Send();
        }
        SetGetAwardState();

        SetCurBossCnt();
    }

    /// <summary>
    /// On map 9008, the layer-two total DiFu2GuanShu and layer number 2 are used. On any other map,
    /// DiFuGuanShu and layer 1 are used.
    /// </summary>
    void SetCurBossCnt()
    {
        // Stays -1 except on map 9008, where it is the only value the second clause of the test
        // below can match.
        int iMaxBossCnt = -1;
        int iCnt = 0;
        if(GameMain.m_sGameMain.m_Me.m_Data.m_iCurHellMapId == 9008)
        {
            m_iCurMaxBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFu2GuanShu", "Value"));
            iMaxBossCnt = m_iCurMaxBossCnt;
            iCnt = 2;
        }
        else
        {
            m_iCurMaxBossCnt = Convert.ToInt32(m_GlobalTable.GetIniData("DiFuGuanShu", "Value"));
            iCnt = 1;
        }
        // && binds tighter than ||. A fresh start shows either when no boss is killed and the map
        // is 0 or 9007, or when all layer-two bosses are killed on 9008. With DiFu2GuanShu 10 on
        // 9008, a count of 10 gives the fresh view, while 4 gives the continue view reading 4/10.
        if((GameMain.m_sGameMain.m_Me.m_Data.m_iCurBossCnt == 0) &&
           (GameMain.m_sGameMain.m_Me.m_Data.m_iCurHellMapId == 0 || GameMain.m_sGameMain.m_Me.m_Data.m_iCurHellMapId == 9007)
            || GameMain.m_sGameMain.m_Me.m_Data.m_iCurBossCnt == iMaxBossCnt &&
            (GameMain.m_sGameMain.m_Me.m_Data.m_iCurHellMapId == 9008)
            )
        {
            // The progress and reset widgets are hidden by zero scale or deactivation, and the
            // mode selector is shown so a mode can be picked.
            m_lblCurBossCnt.transform.localScale = Vector3.zero;
            m_BtReSet.gameObject.SetActiveRecursively(false);
            m_lblReset.transform.localScale = Vector3.zero;
            m_SprJoin.spriteName = "yongchuang";
            m_TfJoinMode.localScale = Vector3.one;
        }
        else
        {
            // Restores the label scale of 24 used by these labels, undoing the zero scale of the
            // fresh view.
            m_lblReset.transform.localScale = new Vector3(24f, 24f, -3);;
            m_lblCurBossCnt.transform.localScale = new Vector3(24f, 24f, -3);
            m_BtReSet.gameObject.SetActiveRecursively(true);

            m_lblCurBossCnt.text = string.Format(GameUI.Get().GetDicText(41030), iCnt, GameMain.m_sGameMain.m_Me.m_Data.m_iCurBossCnt + "/" + m_iCurMaxBossCnt) + "";

            // Join compares against this exact sprite name, skipping the level and cost checks and
            // the mode choice.
            m_SprJoin.spriteName = "continue";
            m_TfJoinMode.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// The gift marker is opaque when either of the two reward flags is set, and transparent
    /// otherwise. Nothing happens if the sprite was never cached.
    /// </summary>
    public void SetGetAwardState()
    {
        if(m_sprGetAwardState != null)
        {
            if(HellHonourManager.Get().m_IsCanGetReward[0] ||
               HellHonourManager.Get().m_IsCanGetReward[1])
            {
                m_sprGetAwardState.alpha = 1.0f;
            }
            else
            {
                m_sprGetAwardState.alpha = 0.0f;
            }
        }
    }
    /// <summary>
    /// Cancel path of the reset popup: it closes the popup and shows the event panel again. The
    /// bool argument is ignored.
    /// </summary>
    void ReSet_No(bool s)
    {
        Popbox2Manager.Get().Show(false);
        HellHuoDongManager.Get().Show(true);
    }

    /// <summary>
    /// Confirm path: it sends a reset request with index 1 but leaves the popup as it is.
    /// </summary>
    void ReSet_Yes(bool s)
    {
        SendHellReSetMsg msg = new SendHellReSetMsg();
        msg.m_iReSetIndex = 1;
        msg.Send();
    }

    /// <summary>
    /// Builds a two-button horizontal popup whose first button calls ReSet_No and second calls
    /// ReSet_Yes.
    /// </summary>
    void ReSet()
    {
        Deploy deploy = new Deploy();
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_Function1 = new Func1(ReSet_No);
        deploy.m_Function2 = new Func2(ReSet_Yes);
        deploy.m_iButtonWordCnt = 2;
        deploy.m_sButText1 = GameUI.Get().GetDicText(50092);
        deploy.m_sButText2 = GameUI.Get().GetDicText(50097);

        deploy.m_sCenterNotice = GameUI.Get().GetDicText(41031);

        Popbox2Manager.Get().Show(deploy, true);
    }

    /// <summary>
    /// Type 0 shows "start" with a running countdown, type 1 shows "over" with a running countdown,
    /// and type 2 shows "start" with the countdown hidden. Any other type leaves the sprite
    /// unchanged and the countdown hidden by Reset. The label text is refreshed in every case.
    /// </summary>
    public void SetTime(byte type,int timeSpan)
    {
        Reset();
        m_iTimeSpan = timeSpan;
        if (type == 2)
        {
            ShowDaoJiShi(false);
            m_sprDaoJiShi.spriteName = "start";
        }
        else if (type == 0)
        {
            m_sprDaoJiShi.spriteName = "start";
            ShowDaoJiShi(true);
        }
        else if (type == 1)
        {
            m_sprDaoJiShi.spriteName = "over";
            ShowDaoJiShi(true);
        }

        m_lblDaoJiShi.text = BufferBroad.Get().TimeFormat(m_iTimeSpan * 1000);
    }

    /// <summary>
    /// Showing restarts the timer and makes the label opaque. Hiding stops it and fades the label
    /// but keeps m_iTimeSpan.
    /// </summary>
    void ShowDaoJiShi(bool iShow)
    {
        if (iShow)
        {
            m_Time.Stop();
            m_Time.Start();
            m_lblDaoJiShi.alpha = 1f;
        }
        else
        {
            m_Time.Stop();
            m_lblDaoJiShi.alpha = 0f;
        }
    }

    void Close()
    {
        HellHuoDongManager.Get().Show(false);
    }
    //立即前往
    void Join()
    {
        Join(false);
    }

    /// <summary>
    /// Acting only on selection stops the other checkbox's deselect event from overwriting m_type.
    /// </summary>
    void OnActive1(bool isSelect)
    {
        if (isSelect)
        {
            m_type = 0;
        }
    }

    void OnActive2(bool isSelect)
    {
        if (isSelect)
        {
            m_type = 1;
        }
    }

    /// <summary>
    /// In "continue" mode, the join message is sent at once with no checks. Otherwise the level
    /// limit DiFuLv is checked, then the cost. On the first attempt only mode 1 costs anything
    /// (200); later attempts compare against mode1Cost or mode2Cost of the attempt's difucost row.
    /// A failed check shows a message and returns.
    /// </summary>
    void Join(bool s)
    {
        if(m_SprJoin.spriteName == "continue")
        {
            SendJoinHellMsg();

            return;
        }
        int iLimitLv = Convert.ToInt32(m_GlobalTable.GetIniData("DiFuLv", "Value"));
        int m_Cnt = HellHuoDongManager.Get().m_Cnt + 1;

        // The costs are read before the level check, but they are only converted to numbers on
        // later attempts.
        string s_1 = m_TableHell.GetIniData(m_Cnt.ToString(), "mode1Cost");
        string s_2 = m_TableHell.GetIniData(m_Cnt.ToString(), "mode2Cost");

        if (GameMain.m_sGameMain.m_Me.GetLevel() < iLimitLv)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(12536), iLimitLv));
            return;
        }

        if (m_Cnt == 1)
        {
            if (m_type == 1 && (GameMain.m_sGameMain.m_Me.GetYuanBao() < 200))
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }
        }
        else
        {
            if (m_type == 0 && GameMain.m_sGameMain.m_Me.GetYuanBao() < Convert.ToInt32(s_1))
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }
            if (m_type == 1 && GameMain.m_sGameMain.m_Me.GetYuanBao() < Convert.ToInt32(s_2))
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }
        }
        // The flag passed in is stored on the manager before the helper list is requested.
        HellHuoDongManager.Get().m_isNotSee = s;
        HelpfulPartnerManager.Get().SendApplyHelpfulList(SendJoinHellMsg, BP_MAP_TYPE.MAP_TYPE_HELL);
        
    }

    /// <summary>
    /// m_type is read when the callback fires, so a mode change made before then is what gets sent.
    /// </summary>
    void SendJoinHellMsg()
    {
        SendHellJoinHuoDongMsg msg = new SendHellJoinHuoDongMsg();
        msg.type = m_type;
        msg.Send();
    }

    /// <summary>
    /// The honour panel always opens on the first layer.
    /// </summary>
    void LookRanking()
    {
        HellHonourManager.Get().m_CurSceneType = HellHonourSceneType.HellOneLayer;
        HellHonourManager.Get().Show(true);
    }

    void LookLingJiang()
    {
        //刷新数据
        if (HellHonourManager.Get().m_IsUpdateOneLayerData || HellHonourManager.Get().m_IsUpdateSecondLayerData)
        {
            SeRecvNM_HELL_TIME_INFOMsg msg = new SeRecvNM_HELL_TIME_INFOMsg();
            msg.Send();
        }
        HellGetAwardManager.Get().Show(true);
    }

}
