/*
 * Drives the death-and-revive prompts. Show(bool, int) opens a two-button popup for death type 0
 * and a one-button countdown popup for any other type, and both send their first button to
 * ReliveAtOnce. ReliveAtOnce checks the bag for one item to set the cost, then opens a confirm
 * popup. Its Ok sends a revive message, and its Cancel reopens whichever prompt matches m_DieType.
 * One Deploy object is cleared and refilled for every popup, and m_Cost and m_TimeSpan carry
 * values from one call to the next.
 */
using UnityEngine;

public class DiedReliveManager : UIBase {

    /// <summary>
    /// Single shared instance, created lazily by Get.
    /// </summary>
    public static DiedReliveManager m_Manager;

    public DiedBoard m_Broad;

    /// <summary>
    /// 0 selects the two-button prompt and any other value the countdown prompt; Cancel reads it to
    /// reopen the same prompt.
    /// </summary>
    public int m_DieType = 0;

    public ETimer m_Timer = new ETimer();  
    /// <summary>
    /// Set by Show(bool, int) for non-zero death types and read by ShowOneButt, including when
    /// Cancel reopens the countdown.
    /// </summary>
    private int m_TimeSpan = 100;           //显示的时间，秒
    /// <summary>
    /// 1 without the item ReliveAtOnce looks for, 0 with it; Ok sends whatever value was computed
    /// last.
    /// </summary>
    private byte m_Cost = 1;                //复活消耗，绑钻

    /// <summary>
    /// Reused by every popup this class opens, so each builder calls Clear before filling it.
    /// </summary>
    private Deploy m_dep = new Deploy();  //界面布局
   
    private string m_KillByWho = string.Empty;   //击杀者

    public int m_iDiedNum = 1;                  //死亡次数（小战场界面用） 

    public static DiedReliveManager Get() 
    {
        if (m_Manager == null)
        {
            m_Manager = new DiedReliveManager();
            m_Manager.Init();
        }        

        return m_Manager;
    }
    
    public override void Init() 
    {
        m_Name          = "DiedReliveManager";
        m_SrcName       = "DiedBoard";

        // Only the constructor call matters here; the local is not read again.
        PriorityUI priUI = new PriorityUI(this, PriorityType.PRIOR_DIERELIVE, WeightType.WEIGHT_ONE, false);
    }
	
	public override void Show(bool isShow) 
    {
        m_isOpen = isShow;
        
        // The board asset is requested from EUI only on the first Show; until m_Broad is assigned,
        // later calls only record m_isOpen.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);

            // Blocks or restores other input around the board in step with its visibility.
            ForbidOperate.Get().ForbidOtherOperate(m_Broad.gameObject, isShow, false);
            
            if (isShow)
            {
                m_Broad.Reset();
            }
        }
	}
    
    public override void Update()
    {
    }

    private void TimeEndCallBack()
    {

    }

    /// <summary>
    /// 主要处理淘汰模式4个按钮的popbox显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="DieType">死亡方式0战场1淘汰模式</param>
    //这里之所以不想用PopBox3的管理器做淘汰按钮，是希望每次打开界面不发消息，整体逻辑逐步迁移到打开界面发消息的方式
    public void Show(bool isShow, int DieType)
    {
        // Re-read on every call so the text names the latest killer.
        m_KillByWho = GameMain.m_sGameMain.m_Me.m_Data.m_sKilledByWho;
        m_DieType = DieType;

        if (DieType == 0)
        {
            m_dep.Clear(); // 界面布局设置

            m_dep.m_bIsFoibidOtherOperate = true;                                       // 是否禁止其他操作
            m_dep.m_bIsNeedTime = false;                                                // 是否需要Time;
            m_dep.m_bIsShowNotNotice = false;                                           // 是否需要选择显示开关
            m_dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_VERTICAL;                        // 按钮方向	
            m_dep.m_Function1 = ReliveAtOnce;                                      // 点击按钮1后执行的方法 
            m_dep.m_Function2 = BackXiuLiangChang;                                    // 点击按钮2后执行的方法 
            m_dep.m_iButtonWordCnt = 4;                                                 // 按钮上文字数目
            m_dep.m_sButText1 = GameUI.Get().GetDicText(10071);                         // 按钮1上文字
            m_dep.m_sButText2 = GameUI.Get().GetDicText(10072);                         // 按钮2上文字
            
            // A null or empty killer name falls back to the generic eliminated text instead of
            // formatting a blank name.
            if ((m_KillByWho != null) && (m_KillByWho != string.Empty))
            {
                m_dep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(26029), m_KillByWho);
            }
            else
            {
                m_dep.m_sCenterNotice = GameUI.Get().GetDicText(10605);                  //你已被淘汰
            }

            m_dep.m_sTitle = GameUI.Get().GetDicText(10181);                            // 标题

            Popbox2Manager.Get().Show(m_dep, true);
        }
        else
        {
            //死亡等待复活时间
            m_TimeSpan = (int)GameMain.m_sGameMain.m_CurReliveTime / 1000;

            ShowOneButt(true);
        }       
    }

    /// <summary>
    /// 小战场复活UI
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOneButt(bool isShow)
    {
        m_KillByWho = GameMain.m_sGameMain.m_Me.m_Data.m_sKilledByWho;

        // Clear runs first because this layout sets neither a second callback nor a button
        // direction of its own.
        m_dep.Clear();                                             // 界面布局设置

        m_dep.m_bIsFoibidOtherOperate   = true;                    // 是否禁止其他操作
        m_dep.m_bIsNeedTime             = true;                    // 是否需要Time;
        m_dep.m_bIsShowNotNotice        = false;                   // 是否需要选择显示开关
        m_dep.m_Function1               = ReliveAtOnce;          // 点击按钮1后执行的方法
        m_dep.m_iButtonWordCnt          = 4;                       // 按钮上文字数目
        m_dep.m_iTimeSpan               = m_TimeSpan;              // 计时时长，秒
        m_dep.m_sButText1               = GameUI.Get().GetDicText(10071);           // 按钮1上文字
        m_dep.m_sTimeOtheText           = string.Format(GameUI.Get().GetDicText(26030), m_KillByWho);
        
        // This prompt uses Popbox1, while the other two use Popbox2.
        Popbox1Manager.Get().Show(m_dep, true);
    }

    /// <summary>
    /// 原地复活确认弹出框
    /// </summary>
    /// <param name="ss"></param>
    private void ReliveAtOnce(bool ss)
    {
        bool isHave = false;
        // Reset to 1 before the scan so that a 0 from an earlier call does not outlive the item.
        m_Cost = 1;

        // Scans item list index 1 and stops at the first match; a match makes the revive free and
        // picks the alternate notice text.
        for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[1].Count; i++)
        {
            if (((GameMain.m_sGameMain.m_Me.m_ItemList[1][i]) as Item).attribute_normal.itemNumber == 2200025L)
            {
                isHave = true;
                m_Cost = 0;
                break;
            }
        }

        // The confirm layout overwrites the prompt's layout in the shared m_dep, which is why
        // Cancel has to rebuild the prompt rather than return to it.
        m_dep.Clear();                                                  // 界面布局设置

        m_dep.m_bIsFoibidOtherOperate = true;                           // 是否禁止其他操作
        m_dep.m_bIsNeedTime = false;                                    // 是否需要Time;
        m_dep.m_bIsShowNotNotice = false;                               // 是否需要选择显示开关
        m_dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;          // 按钮方向	
        // Button 1 cancels and button 2 confirms, laid side by side.
        m_dep.m_Function1 = Cancel;                                     // 点击按钮1后执行的方法 
        m_dep.m_Function2 = Ok;                                         // 点击按钮2后执行的方法 
        m_dep.m_iButtonWordCnt = 2;                                     // 按钮上文字数目
        m_dep.m_sButText1 = GameUI.Get().GetDicText(25016);             // 按钮1上文字
        m_dep.m_sButText2 = GameUI.Get().GetDicText(25017);             // 按钮2上文字
        
        string strTmp = isHave ? GameUI.Get().GetDicText(26032) : GameUI.Get().GetDicText(26033);

        m_dep.m_sLeftNotice = strTmp;                                                                // 左上提示

        Popbox2Manager.Get().Show(m_dep, true); 
    }

    /// <summary>
    /// 返回休养场
    /// </summary>
    /// <param name="s"></param>
    private void BackXiuLiangChang(bool s)
    {
        SendMeReliveMsg Smr = new SendMeReliveMsg();
        
        // Type 1 asks to return to the rest area.
        Smr.m_type = 1;
        Smr.m_Cost = m_Cost;    //该值无意义，只是为了满足数据包格式的消息包结构
       
        Smr.Send();
    }
   
    private void Ok(bool ss)
    {
        SendMeReliveMsg Smr = new SendMeReliveMsg();

        // Type 0 asks for an in-place revive carrying the cost from the latest ReliveAtOnce.
        Smr.m_type = 0;
        Smr.m_Cost = m_Cost;

        Smr.Send();
    }

    /// <summary>
    /// 重新选择按钮
    /// </summary>
    /// <param name="s"></param>
    private void Cancel(bool s)
    {
        // Reopens the prompt for the stored death type; the countdown path reuses m_TimeSpan, so
        // its timer starts again from the full span.
        if (m_DieType == 0)
        {
            Show(true, m_DieType);
        }
        else
        {
            ShowOneButt(true);
        }
    }
}
