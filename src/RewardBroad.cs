/*
 * Shows the reward screen after a stage: a star rating, fixed rewards with level changes, and four
 * random reward cards that the player picks from after a shuffle. Awake links the board to
 * RewardManager, saves where cards 1 to 3 rest in m_pOld, and sets up the exit and restart
 * buttons. ShowScene resets the UI with init and fills it from the manager's data. Paly_ShuffleAni
 * gathers and spreads the cards, then opens them for clicks; xuanpaiyi sends the picked index and
 * Setjiangli reveals the result. Leaving goes through exit or CloseBroad, and replaying goes
 * through RestartScene, ShowTipScene and the popbox callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class RewardBroad : MonoBehaviour
{
    //随机奖励卡牌
    public GameObject[] m_goSuijiJiangli;
    //获取固定奖励图标
    public GameObject[] m_goGudingJiangli;
    //获取固定奖励名称
    public UILabel[] m_GuDingJiangLiName;
    //固定奖励历练列表
    public UILabel[] m_GuDingJiangLiExp;
    //固定奖励历练等级
    public byte[] m_bChengji;
    //转动按钮
    public GameObject m_button;
    public UISlicedSprite m_uisButton;
    //退出显示的时间
    public UILabel m_timelabel;
    //星星图片
    public UISprite[] m_XingxingSprites;
    //固定奖励等级提示文本
    public UILabel[] m_GuDingJiangLiLabelContext;
    //转动按钮文字
    public UISprite m_uisButtonText;
    //抽奖面板
    public GameObject m_ChouJiangPanel;
    //退出抽奖
    GameObject m_ExitObj;
    //继续抽奖
    GameObject m_ContinueObj;

    /// <summary>
    /// Replay state copied in by SetRestartData and read by RestartScene to choose which prompt to
    /// show.
    /// </summary>
    int m_CurCount = 0;
    int m_SumCount = 0;
    int m_CostMoney = 0;

    /// <summary>
    /// Built once by ShowTipScene and reused for every later prompt.
    /// </summary>
    Deploy dep;

    /// <summary>
    /// Prompt type last shown by ShowTipScene; CloseScene reads it to close the matching popbox.
    /// </summary>
    int m_SceneType = 0;

    public ArrayList m_alGudingJiangli = new ArrayList();
    public ArrayList m_alSuijijiangli = new ArrayList();
    /// <summary>
    /// 再抽第一副本字体
    /// </summary>
    public UIFont m_MyJiangLiFont;
	private void Awake()
	{
        GameUI.Get().m_GameList.Add(RewardManager.Get());
        RewardManager.Get().m_RB = this;

        m_ExitObj = this.transform.FindChild("ChouJiangPanel/CloseButton").gameObject;
        m_ContinueObj = this.transform.FindChild("ChouJiangPanel/RestartButton").gameObject;

        SetFont();

        GameUI.Get().SetPublicBg(this.transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)41"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)42"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)43"));

        // Field initializers run before Awake, so m_pOld already has three slots. Card 0 is left
        // out because the shuffle moves the other cards onto it.
        for (int i = 0; i < m_pOld.Length; i++)
        {
            m_pOld[i] = m_goSuijiJiangli[i + 1].transform.localPosition;
        }

        // Stores the start button, the second card and the close button under keys 1 to 3 of entry
        // 5 in NewComerGuideManager's table; Guide(5, 2) in Paly_ShuffleAni uses the same guide
        // number.
        NewComerGuideManager.Get().m_Dic[5].Add(1, this.transform.FindChild("ChouJiangPanel/KaiShiChouJiangButton").gameObject);
        NewComerGuideManager.Get().m_Dic[5].Add(2, this.transform.FindChild("ChouJiangPanel/jiangli2").gameObject);
        NewComerGuideManager.Get().m_Dic[5].Add(3, this.transform.FindChild("ChouJiangPanel/CloseButton").gameObject);

        // The button's text sprite is scaled to zero and CretaLabel adds a label on the button in
        // its place; the restart button below follows the same pattern.
        Transform button = this.transform.FindChild("ChouJiangPanel/CloseButton/Sprite (kaishichoujiang)");
        button.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("tuichufuben", 0, 0, this.transform.FindChild("ChouJiangPanel/CloseButton").gameObject, 50141, 24);

        Transform button2 = this.transform.FindChild("ChouJiangPanel/RestartButton/Sprite (kaishichoujiang)");
        button2.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("zaizhanyici", 0, 0, this.transform.FindChild("ChouJiangPanel/RestartButton").gameObject, 50142, 24);

        RewardManager.Get().Show(true);
        RewardManager.Get().SetShieldObjParent(this.transform);
    }

    public void ShowScene()
    {
 
        init();
        InitAwardData();
        RewardManager.Get().ShieldOtherOp(false);
        // The pick panel starts shrunk to zero and only appears when ShowChouJiangPanel scales it
        // back to one.
        m_ChouJiangPanel.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// 初始化服务器所发的抽奖数据
    /// </summary>
    private void InitAwardData()
    {
        // Reset before the star rating is drawn again.
        FinishStarAction.index = 0;
        SetZongheChengji(RewardManager.Get().m_ZhongHeChengJi);
        int i = 0;
        // The position in the list becomes the slot index passed to SetGudingjiangli, which shifts
        // it up by one.
        foreach (GuDingJiangLi jiangli in RewardManager.Get().gudingjiangli)
        {
            SetGudingjiangli(jiangli, i);
            i++;
        }
        i = 0;
        foreach (jiangli jiangli in RewardManager.Get().suijijiangl)
        {
            // The item is looked up with a count of 1 and then given the count from the manager's
            // list; entries past the fourth are ignored by SetSuijiJiangli.
            Item item = Item.GetItem(jiangli.id, 1);
            item.attribute_normal.count = jiangli.count;
            SetSuijiJiangli(item, i);
            i++;
        }
        // The replay counters are copied onto the board, where RestartScene reads them.
        SetRestartData(RewardManager.Get().m_CurCount, RewardManager.Get().m_SumCount, RewardManager.Get().m_CostMoney);
    }
    
    public void ShowChouJiangPanel()
    {
        // The scale is written only when it differs from one.
        if (m_ChouJiangPanel.transform.localScale != Vector3.one)
        {
            m_ChouJiangPanel.transform.localScale = Vector3.one;
        }
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelColor", new Color(228f/255, 209/255f, 179f/255, 1), SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 初始化抽奖UI数据
    /// </summary>
    public void init()
    {
        foreach (UILabel label in m_GuDingJiangLiLabelContext)
        { 
            label.text = string.Empty;
        }
        foreach (GameObject golabel in m_goGudingJiangli)
        { 
            // Clearing the atlas blanks the icons until SetGudingjiangli assigns new ones.
            golabel.GetComponent<UISlicedSprite>().atlas = null;
        }
		
		// The label is added on demand because GoTOEnd and the exit paths write to it.
		if ( null == m_timelabel)
		{
			m_timelabel = NGUITools.AddWidget<UILabel>(this.gameObject);
		}

        RewardManager.Get().m_RewardNum = 0;
        m_timelabel.text = string.Empty;
        // Re-enables the play button that Paly_ShuffleAni and shuffle turn off.
        m_button.collider.enabled = true;
        m_uisButton.spriteName = "anniu1_tongguang (1)";
        m_uisButton.enabled = true;
        m_uisButtonText.enabled = true;

        SetExitRestartButtonState(false);

        // Cards 1 to 3 go back to the positions saved in Awake, and every card is unrotated and
        // has its tips cleared, undoing an earlier shuffle.
        for (int i = 0; i < m_pOld.Length; i++)
        { 
            m_goSuijiJiangli[i + 1].transform.localPosition = m_pOld[i];
        }

        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            m_goSuijiJiangli[i].transform.localEulerAngles = Vector3.zero;
            SetRewardTipLabel(-1,i);
        }
        // Stays false until a shuffle finishes.
        RewardManager.Get().m_IsFinishRotationAni = false;
    }

    //生成星星图标
    public void SetZongheChengji(byte b)
    {
        for (int i = 0; i < m_XingxingSprites.Length; i++)
        {
            // Star sprite names must be numeric, since Convert.ToByte throws otherwise. A star is
            // lit when its number is at most 4 minus b. With b = 1, stars named up to 3 are lit
            // and a star named 4 shows the background; b above 4 makes the bound negative and
            // lights none.
            if(Convert.ToByte(this.m_XingxingSprites[i].name) <= (4-b))
            {
                m_XingxingSprites[i].spriteName = "xingxing";
            }
            else
            {
                m_XingxingSprites[i].spriteName = "xingxing-beijing";
            }
        }
    }
    /// <summary>
    /// 辅助函数SetGudingjiangli(固定奖励)
    /// </summary>
    /// <param name="tempJiangLi">固定奖励的内容</param>
    /// <param name="index">哪一个被设置</param>
    public void SetGudingjiangli(GuDingJiangLi tempJiangLi, int index)
    {
        // Slot 0 only shows the money total. Index is then raised by one, so entry n fills slot n
        // + 1, and the arrays need one more slot than there are entries.
        if (index == 0)
        {
            m_GuDingJiangLiLabelContext[index].text = RewardManager.Get().money.ToString();
            m_GuDingJiangLiLabelContext[index].transform.GetComponent<FinishLabelAction>().m_Num = RewardManager.Get().money;
            m_GuDingJiangLiName[index].text = string.Empty;
            m_GuDingJiangLiExp[index].text = string.Empty;
        }
        index++;
        
        // Slot 1, filled from the first entry, shows the player's own head and name instead of an
        // item.
        if (index == 1)
        {
            UISlicedSprite uisp = m_goGudingJiangli[index].GetComponent<UISlicedSprite>();
            uisp.atlas = GameUI.Get().m_HeadsAtlas;
            uisp.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
            m_GuDingJiangLiName[index].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
        }
        else
        {
            // An empty partner hides the slot's parent and returns before the exp and level text
            // below are written.
            if (tempJiangLi.partnerId == 0)
            {
                m_GuDingJiangLiName[index].text = string.Empty;
                m_GuDingJiangLiExp[index].text = string.Empty;
                m_GuDingJiangLiLabelContext[index].text = string.Empty;
                m_GuDingJiangLiName[index].gameObject.transform.parent.gameObject.SetActiveRecursively(false);
                return;
            }
            Item item = Item.GetItem(tempJiangLi.partnerId, 0);
            UISlicedSprite uisp = m_goGudingJiangli[index].GetComponent<UISlicedSprite>();
            uisp.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
            uisp.spriteName = item.attribute_normal.spriteName;
            m_GuDingJiangLiName[index].text = item.attribute_normal.name.ToString();
            // The star row is placed 25 units left of and 8 units below the icon.
            Vector3 container = new Vector3(uisp.gameObject.transform.localPosition.x - 25, uisp.gameObject.transform.localPosition.y - 8, uisp.gameObject.transform.localPosition.z);
            GeneralItem.SetStar(item.attribute_normal.itemStartRank, (int)item.attribute_normal.itemQuality, uisp.gameObject.transform.parent, container);
            m_GuDingJiangLiName[index].gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        }

        m_GuDingJiangLiExp[index].text = RewardManager.Get().exp.ToString();

        // With equal levels only the level is shown; otherwise the text reads like "3->5",
        // followed by dictionary text 10284.
        if (tempJiangLi.oldLevel == tempJiangLi.newLevel)
        {
            m_GuDingJiangLiLabelContext[index].text = tempJiangLi.oldLevel + GameUI.Get().GetDicText(10284);
        }
        else
        {
            m_GuDingJiangLiLabelContext[index].text = tempJiangLi.oldLevel + "->" + tempJiangLi.newLevel + GameUI.Get().GetDicText(10284);
        }


        m_GuDingJiangLiExp[index].transform.GetComponent<FinishLabelAction>().m_Num = RewardManager.Get().exp;
    }

    /// <summary>
    /// 设置再次抽奖数据
    /// </summary>
    /// <param name="m_CurCount">再次抽奖当前已抽次数</param>
    /// <param name="m_SumCount">再次抽奖免费次数</param>
    /// <param name="m_CostMoney">所需花费</param>
    public void SetRestartData(int CurCount, int SumCount, int CostMoney)
    {
        this.m_CurCount = CurCount;
        this.m_SumCount = SumCount;
        this.m_CostMoney = CostMoney;
    }
    public void SetSuijiJiangli(Item item, int index)
    {
        // Only indices 0 to 3 are drawn; other indices and null items are ignored.
        if (item != null && index < 4 && index > -1)
        {
            XuanpaiBroad s=m_goSuijiJiangli[index].GetComponent<XuanpaiBroad>();
            s.setstata2(item);
        }
    }

    //抛出转化成 显示格式 的时:分:秒
    string timetostring(int cdTime)
    {
        // Each part is padded to two digits. E.g. 3725 gives 1 hour, (3725 % 3600) / 60 = 2
        // minutes and 5 seconds, so the result is "01:02:05". Hours above 99 keep all their
        // digits.
        string time = null;
        int hour = cdTime / 3600;
        if (hour > 9)
            time += hour.ToString();
        else
            if (hour > 0)
                time += "0" + hour.ToString();
            else
                time += "00";

        time += ":";

        int minute = (cdTime % 3600) / 60;
        if (minute > 9)
            time += minute.ToString();
        else
            if (minute > 0)
                time += "0" + minute.ToString();
            else
                time += "00";

        time += ":";

        int second = cdTime % 60;
        if (second > 9)
            time += second.ToString();
        else
            if (second > 0)
                time += "0" + second.ToString();
            else
                time += "00";

        return time;
    }

    /// <summary>
    /// Passing an IEnumerator picks MonoBehaviour's StartCoroutine overload, so this float overload
    /// does not call itself.
    /// </summary>
    public void StartCoroutine(float timer)
    { 
        StartCoroutine(Paly_ShuffleAni(timer));
    }

    /// <summary>
    /// 洗牌动画
    /// </summary>
    /// <param name="timer"></param>
    /// <returns></returns>
    public IEnumerator Paly_ShuffleAni(float timer)
    {
        m_button.collider.enabled = false;
        m_uisButton.enabled = false;
        m_uisButtonText.enabled = false;
         for (int i = 0; i < 4; i++)
         {
             m_goSuijiJiangli[i].GetComponent<XuanpaiBroad>().setstata1();
         }
         // Cards 1 to 3 slide onto card 0, turn and turn back, then return to the saved positions.
         // Each stage lasts timer seconds, so the whole run takes four times timer.
         Vector3 v3 = m_goSuijiJiangli[0].transform.localPosition;
         for (int i = 1; i < 4; i++)
         {
             TweenPosition.Begin(m_goSuijiJiangli[i], timer, v3);
         }
         yield return new WaitForSeconds(timer);
         for (int i = 1; i < 4; i++)
         {
             TweenRotation.Begin(m_goSuijiJiangli[i], timer, new Quaternion(0, 0, 180, 0.5f));
         }
         yield return new WaitForSeconds(timer);
         for (int i = 1; i < 4; i++)
         {
             TweenRotation.Begin(m_goSuijiJiangli[i], timer, new Quaternion(0, 0, 0, 0.5f));
         }
         yield return new WaitForSeconds(timer);
         for (int i = 1; i < 4; i++)
         {
             TweenPosition.Begin(m_goSuijiJiangli[i], timer, m_pOld[i-1]);
         }
        yield return new WaitForSeconds(timer);
        // The cards accept clicks and show their pick price only after the last stage.
        setsuijicollider(true);
        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            SetRewardTipLabel(RewardManager.Get().GetRewardCost(), i);
        }
         RewardManager.Get().m_IsFinishRotationAni = true;
         // During newcomer guide step 5, the next guide prompt is shown once the cards are ready.
         if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 5)
         {
             NewComerGuideManager.Get().Guide(5, 2);
         }
    }

    IEnumerator shuffle()
    {
        // The same sequence as Paly_ShuffleAni, with fixed 0.5 second stages and no guide step.
        m_button.collider.enabled = false;
        m_uisButton.enabled = false;
        m_uisButtonText.enabled = false;
        for (int i = 0; i < 4; i++)
        {
            m_goSuijiJiangli[i].GetComponent<XuanpaiBroad>().setstata1();
        }
        Vector3 v3 = m_goSuijiJiangli[0].transform.localPosition;
        for (int i = 1; i < 4; i++)
        {
            TweenPosition.Begin(m_goSuijiJiangli[i], 0.5f, v3);
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < 4; i++)
        {
            TweenRotation.Begin(m_goSuijiJiangli[i], 0.5f, new Quaternion(0, 0, 180, 0.5f));
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < 4; i++)
        {
            TweenRotation.Begin(m_goSuijiJiangli[i], 0.5f, new Quaternion(0, 0, 0, 0.5f));
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < 4; i++)
        {
            TweenPosition.Begin(m_goSuijiJiangli[i], 0.5f, m_pOld[i - 1]);
        }
        yield return new WaitForSeconds(0.5f);
        setsuijicollider(true);
        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            SetRewardTipLabel(RewardManager.Get().GetRewardCost(), i);
        }
        RewardManager.Get().m_IsFinishRotationAni = true;
    }

    Vector3[] m_pOld = new Vector3[3];

    private void SetRewardTipLabel(int cost, int index)
    {
        // Cards without a TipLabel child are skipped; cards that have one must also have
        // Tip1Label.
        if (m_goSuijiJiangli[index].transform.FindChild("TipLabel") != null)
        {
            UILabel tipLabel = m_goSuijiJiangli[index].transform.FindChild("TipLabel").GetComponent<UILabel>();
            UILabel tipLabel1 = m_goSuijiJiangli[index].transform.FindChild("Tip1Label").GetComponent<UILabel>();

            // Font and size are set only when the font differs, so repeated calls leave the labels
            // alone.
            if (tipLabel.font != this.m_MyJiangLiFont)
            {
                tipLabel.SetLabel(this.m_MyJiangLiFont, -1);
                tipLabel.SetLabelSize(24);
            }

            if (tipLabel1.font != this.m_MyJiangLiFont)
            {
                tipLabel1.SetLabel(this.m_MyJiangLiFont, -1);
                tipLabel1.SetLabelSize(24);
            }

            // A cost of -1 clears both labels, and 0 uses dictionary texts 10531 and 10570. Any
            // other value, other negatives included, is formatted into texts 10532 and 10570.
            switch (cost)
            {
                case -1:
                    tipLabel.text = string.Empty;
                    tipLabel1.text = string.Empty;
                    break;
                case 0:
                    tipLabel.text = GameUI.Get().GetDicText(10531);
                    tipLabel1.text = GameUI.Get().GetDicText(10570);
                    break;
                default:
                    tipLabel.text = string.Format(GameUI.Get().GetDicText(10532), cost);
                    tipLabel1.text = string.Format(GameUI.Get().GetDicText(10570), cost);
                    break;
            }
        } 
    }

    private void setsuijicollider(bool enable)
    {
        for (int i = 0; i < 4; i++)
        {
            m_goSuijiJiangli[i].collider.enabled = enable;
        }
    }

    void xuanpaiyi(GameObject go)
    {
        if(go != null)
        {
            for (int i = 0; i < 4; i++)
            {
                // Only the first matching card is used; a click on an object that is not one of
                // the four sends nothing.
                if(m_goSuijiJiangli[i].Equals(go))
                {

                    // The pick goes ahead when the price equals the balance; only a higher price
                    // stops it.
                    if(RewardManager.Get().GetRewardCost() > GameMain.m_sGameMain.m_Me.GetYuanBao())
                    {
                        ScreenFlowWordMgr.Get().YuanBaoBuZu();
                        return;
                    }
                    SendNM_CHOSECARDOK chosecardok = new SendNM_CHOSECARDOK();
                    // The message carries the card's position, 0 to 3, as a byte.
                    chosecardok.index = (byte)i;
                    chosecardok.Send();

                    break;
                }
            }
        }
    }
    public void Setjiangli(Item item,byte myIndex)
    {
        // myIndex is a byte, so only the upper bound limits it.
        if (myIndex > -1 && myIndex < 4)
        {
            m_goSuijiJiangli[myIndex].GetComponent<XuanpaiBroad>().setstata2(item);
            m_goSuijiJiangli[myIndex].collider.enabled = false;        	
        }
        // Counted even when myIndex is out of range.
        RewardManager.Get().m_RewardNum++;
        // A card whose collider is off has been revealed and loses its tip; the others show the
        // price GetRewardCost returns now.
        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            if (m_goSuijiJiangli[i].collider.enabled)
            {
                SetRewardTipLabel(RewardManager.Get().GetRewardCost(), i);
            }
            else
            {
                SetRewardTipLabel(-1, i);
            } 
        }
    }

    /// <summary>
    /// 设置退出和抽一次显示与否
    /// </summary>
    /// <param name="isShow"></param>
    public void SetExitRestartButtonState(bool isShow)
    {
        // SetActiveRecursively toggles each object together with all its children.
        m_ExitObj.SetActiveRecursively(isShow);
        m_ContinueObj.SetActiveRecursively(isShow);
    }

    /// <summary>
    /// 回到副本入口
    /// </summary>
    public void GoTOEnd()
    {
        stopwatch cd;
        // An existing stopwatch is reused, so calling again reconfigures the same component
        // instead of adding a second one.
        if(gameObject.GetComponent<stopwatch>() == null)
        {
            cd = gameObject.AddComponent<stopwatch>();
        }  
        else
        {
			cd = gameObject.GetComponent<stopwatch>();
        }
        // The receiver and the method name are given as this gameObject and the string "exit", so
        // renaming exit means changing this string too.
        cd.cdupReciver = gameObject;
        cd.cdTime = 5;
        cd.funname = "exit";
		
		cd.label = m_timelabel;
        m_timelabel.cachedTransform.localScale = GameUI.Get().m_DefaultFontScale;
        m_timelabel.font = GameUI.Get().m_MyFont;
		
        // start is set last, after every other field is configured.
        cd.start = true;
    }

    public void exit()
    {
        m_timelabel.text = string.Empty;
        SendChangeSceneMsg temp = new SendChangeSceneMsg();
        // Leaving sends a scene change to scene 8100 with instance 0 and the current mode, then
        // hides the board; CloseBroad does the same.
        temp.m_SceneID = 8100;
        temp.m_InstanceID = 0;
        temp.m_Mode = GameMain.m_sGameMain.m_CurMode;
        temp.Send();
        RewardManager.Get().Show(false);
    }

    private void CloseBroad()
    {
        m_timelabel.text = string.Empty;
        SendChangeSceneMsg temp = new SendChangeSceneMsg();
        temp.m_SceneID = 8100;
        temp.m_InstanceID = 0;
        temp.m_Mode = GameMain.m_sGameMain.m_CurMode;
        temp.Send();
        RewardManager.Get().Show(false);
    }

    private void RestartScene()
    {
        // Convert.ToInt32 throws if the global text is not a number. The checks run in order:
        // currVim below Vimlost shows message 26064; a nonzero m_CurCount shows prompt 0;
        // otherwise a nonzero cost shows prompt 1 if the yuanbao cover it; with both zero, prompt
        // 2. E.g. m_CurCount 0, cost 20 and 15 yuanbao show the shortage message.
        int Vimlost = Convert.ToInt32(GameUI.Get().GetGlobalText("fubenjinglizhi"));
        int currVim = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
        if (currVim < Vimlost)
        {
            ScreenFlowWordMgr.Get().Add(26064);
        }
        else if (m_CurCount != 0)
        {
            ShowTipScene(0, m_CurCount, m_SumCount, m_CostMoney);
        }
        else if (m_CostMoney != 0)
        {
            int money = GameMain.m_sGameMain.m_Me.GetYuanBao();
            if (money - m_CostMoney < 0)
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
            }
            else
                ShowTipScene(1, m_CurCount, m_SumCount, m_CostMoney);
        }
        else
        {
            ShowTipScene(2, m_CurCount, m_SumCount, m_CostMoney);
        }
    }

    /// <summary>
    /// The bool from the popbox is ignored; the current scene is re-entered with instance 0.
    /// </summary>
    private void SendRestartScene(bool b)
    {
        m_timelabel.text = string.Empty;
        SendChangeSceneMsg temp = new SendChangeSceneMsg();
        temp.m_SceneID = GameMain.m_sGameMain.m_CurSceneID;
        temp.m_InstanceID = 0;
        temp.m_Mode = GameMain.m_sGameMain.m_CurMode;
        temp.Send();
        RewardManager.Get().Show(false);
    }

    private void CloseScene(bool b)
    {
        // Prompt 2 was opened on Popbox1 and the others on Popbox2, so the matching box is closed
        // before leaving.
        if (m_SceneType == 2)
        {
            Popbox1Manager.Get().Show(false);
        }
        else
            Popbox2Manager.Get().Show(false);
        CloseBroad();
    }
  
    /// <summary>
    /// 显示提示框
    /// </summary>
    /// <param name="type"> 0：显示再次抽取提示框 1：显示花费元宝抽取提示框
    ///                     2：抽取次数已用完提示框 </param>
    /// <param name="curCount">已抽取次数</param>
    /// <param name="sumCount">免费抽取次数</param>
    /// <param name="cost">花费元宝</param>
    private void ShowTipScene(byte type, int curCount, int sumCount, int cost)
    { 
        m_SceneType = type;

        // The callbacks and titles are set only on first use; button 1 runs CloseScene and button
        // 2 runs SendRestartScene.
        if (dep == null)
        {
            dep = new Deploy();
            dep.m_bIsFoibidOtherOperate = true;
            dep.m_bIsShowNotNotice = false;
            dep.m_sTitle = GameUI.Get().GetDicText(10181);           //提示
            dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            dep.m_sButText1 = GameUI.Get().GetDicText(25016);        //继续
            dep.m_sButText2 = GameUI.Get().GetDicText(25017);        //返回
            dep.m_Function1 = CloseScene;
            dep.m_Function2 = SendRestartScene;
        }
        // Types other than 0 to 2 are stored in m_SceneType but show no popbox.
        if (type == 0)
        {
            dep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26022), curCount, sumCount);
            Popbox2Manager.Get().Show(dep, true);
        }
        else if (type == 1)
        {
            dep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26023), cost);
            Popbox2Manager.Get().Show(dep, true);
        }
        else if (type == 2)
        {
            dep.m_sCenterNotice = GameUI.Get().GetDicText(26024);
            // This overwrite stays on the cached dep, so later prompts of type 0 or 1 keep this
            // button text.
            dep.m_sButText1 = GameUI.Get().GetDicText(25017);           //返回
            Popbox1Manager.Get().Show(dep, true);
        }
    }
}
