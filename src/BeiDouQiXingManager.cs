/*
 * Drives the seven-star placement panel. A lazily created singleton reads item ids, costs and the
 * open level from global text and tables, builds seven StarAttribute records, and binds them to
 * the board's star widgets once the prefab loads. A star is locked while its exclusive partner id
 * is 0; otherwise it may hold a placed partner in m_currentPartnerID. Button handlers check
 * resources locally and send unlock, change or refresh messages keyed by unlockIndex or
 * currentIndex, which ShowCurrentStar sets. The success handlers write the new ids back and redraw
 * only while the panel is open, and InitClose reselects star 0 each time it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BeiDouQiXingManager : UIBase
{
    public BeiDouQiXingBoard m_Board;
    /// <summary>
    /// Shared instance; Get creates it on first use and runs Init on that first call.
    /// </summary>
    private static BeiDouQiXingManager m_Manager;
    /// <summary>
    /// Minimum player level for the panel, loaded from a global text entry in Init; Show stops at
    /// CheckLevel below it.
    /// </summary>
    public int m_openLevel ;
    //刷新所需二级物品
    private int m_refreshItem;
    //刷新所需物品在策划表里的名称
    private string m_refreshItemName = string.Empty;
    //刷新所需元宝数量
    private int m_refreshItemCost;
    //打开所需二级物品
    private int m_openItem;
    //打开所需二级物品在策划表里的名称
    private string m_openItemName = string.Empty;
    //当前要修改属性的是哪个星位
    private int currentIndex;
    //当前打算解开的星位
    private int unlockIndex;
    /// <summary>
    /// Per-star configuration rows keyed by the star index as a string, read in InitBoard for cost,
    /// item count, description and attribute style.
    /// </summary>
    private Table m_bdqxTable;
    /// <summary>
    /// Partner rows keyed by partner id, giving icon, name and rank.
    /// </summary>
    private Table m_generalTable;
    //北斗七星基本属性列表
    public List<StarAttribute> m_starAttrList = new List<StarAttribute>();


    public static BeiDouQiXingManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BeiDouQiXingManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    /// <summary>
    /// Reads configuration only, no widgets. The refresh cost comes from a global text looked up by
    /// the refresh item's own id rather than a fixed key. The seven records created here must exist
    /// before InitBoard, which indexes them by the board's star list, so that list may hold at most
    /// seven entries.
    /// </summary>
    public override void Init()
    {
        m_Name = "BeiDouQiXingManager";
        m_SrcName = "BeiDouQiXingBoard";

        m_bdqxTable = TableManager.Get().GetTableFrom("position_info");
        m_generalTable = TableManager.Get().GetTableFrom("general_main");

        Table itemTable = TableManager.Get().GetTableFrom("item_main");
        m_openItem = System.Convert.ToInt32(GameUI.Get().GetGlobalText("beidoukaiqi"));
        m_openItemName = itemTable.GetIniData(m_openItem.ToString(), "name");

        m_openLevel = System.Convert.ToInt32(GameUI.Get().GetGlobalText("beidouopen"));

        m_refreshItem = System.Convert.ToInt32(GameUI.Get().GetGlobalText("beidoushuaxin"));
        m_refreshItemName = itemTable.GetIniData(m_refreshItem.ToString(), "name");
        m_refreshItemCost = System.Convert.ToInt32(GameUI.Get().GetGlobalText(m_refreshItem.ToString()));

        for (int i = 0; i < 7; ++i)
        {
            m_starAttrList.Add(new StarAttribute());
        }

    }

    public override void Show(bool isShow)
    {


        //开启新手引导
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26 && isShow == true)
            NewComerGuideManager.Get().Show(false);
        

        // CheckLevel compares against m_openLevel, loaded from the "beidouopen" text.
        if (!CheckLevel())
        {
            return;
        }

        // Reached only when the level check passes, so a player below m_openLevel gets only the
        // floating message and nothing is loaded.
        PrioritySet(isShow);
        // The prefab is requested once; InitBoard runs as its load callback and ends in InitClose,
        // so the first show is populated there.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, InitBoard, isShow);
        }
        // When the board already exists, it is toggled directly and re-synced through InitClose
        // when shown, picking up data that changed while it was closed.
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                InitClose();
            }
        }
    }

    /// <summary>
    /// Shows floating text 27014 and returns false when the player's level is below m_openLevel; an
    /// equal level passes.
    /// </summary>
    private bool CheckLevel()
    {
        if (GameMain.m_sGameMain.m_Me.GetLevel() < m_openLevel)
        {
            ScreenFlowWordMgr.Get().Add(27014);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs after the prefab loads. It closes the partner list if it is open and fills the static
    /// labels. For each star transform it binds the child widgets by name into the matching
    /// StarAttribute and loads that star's cost, item count and description from its table row.
    /// </summary>
    private void InitBoard(bool isShow)
    {
        if (GeneralManager.Get().m_isOpen)
        {
            GeneralManager.Get().Show(false);
        }


        m_Board.m_tipsLabel1.text = GameUI.Get().GetDicText(10669);
        m_Board.m_tipsLabel2.text = GameUI.Get().GetDicText(10673);
        m_Board.m_anniuLabel1.text = GameUI.Get().GetDicText(10670);
        m_Board.m_anniuLabel2.text = GameUI.Get().GetDicText(10674);
        m_Board.m_anniuLabel3.text = GameUI.Get().GetDicText(50005);
        m_Board.m_currentLabel.text = GameUI.Get().GetDicText(10671);
        m_Board.m_currentPartnerSprite.atlas = GameUI.Get().m_HeadsAtlas;
        for (int i = 0; i < m_Board.m_starList.Count; ++i)
        {
            m_starAttrList[i].m_PartnerHeadSprite = m_Board.m_starList[i].FindChild("Head Sprite").GetComponent<UISprite>();
            m_starAttrList[i].m_AttributeSprite = m_Board.m_starList[i].FindChild("Attribute Sprite").GetComponent<UISprite>();
            m_starAttrList[i].m_SuoSprite = m_Board.m_starList[i].FindChild("Suo Sprite").GetComponent<UISprite>();
            m_starAttrList[i].m_PositionSprite = m_Board.m_starList[i].FindChild("Sprite (pojun)").GetComponent<UISprite>();
            m_starAttrList[i].m_Label = m_Board.m_starList[i].FindChild("Label").GetComponent<UILabel>();
            m_starAttrList[i].m_Label.text = GameUI.Get().GetDicText(10671);
            
            // Angle brackets in the table text become square brackets, the markup form NGUI labels
            // parse; ShowCurrentStar later uses the result as a format string.
            m_starAttrList[i].m_attributeDesc = m_bdqxTable.GetIniData(i.ToString(), "position_dis").Replace("<", "[");
            m_starAttrList[i].m_attributeDesc = m_starAttrList[i].m_attributeDesc.Replace(">", "]");
            m_starAttrList[i].m_openCost = System.Convert.ToInt32(m_bdqxTable.GetIniData(i.ToString(), "open_cost"));
            m_starAttrList[i].m_openItemCount = System.Convert.ToInt32(m_bdqxTable.GetIniData(i.ToString(), "open_item"));
            m_starAttrList[i].m_PartnerHeadSprite.atlas = GameUI.Get().m_HeadsAtlas;
            m_starAttrList[i].m_BoomSprite = m_Board.m_starList[i].FindChild("Boom Sprite").GetComponent<UISprite>();
            
            // The numeric attribute_style picks the icon; a value outside the seven listed cases
            // leaves the sprite name unchanged, though MakePixelPerfect still runs.
            BDQX_ATTR_TYPE tempType = (BDQX_ATTR_TYPE)System.Convert.ToInt32(m_bdqxTable.GetIniData(i.ToString(), "attribute_style"));
            switch (tempType)
            {
                case BDQX_ATTR_TYPE.ATTACK:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "gong";
                    break;
                case BDQX_ATTR_TYPE.DEFENSE:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "fang";
                    break;
                case BDQX_ATTR_TYPE.HP:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "xue";
                    break;
                case BDQX_ATTR_TYPE.ROAR:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "nu";
                    break;
                case BDQX_ATTR_TYPE.CHAIZHAO:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "chaizhao";
                    break;
                case BDQX_ATTR_TYPE.JINGHUN:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "jinghun";
                    break;
                case BDQX_ATTR_TYPE.WEIYA:
                    m_starAttrList[i].m_AttributeSprite.spriteName = "weiya";
                    break;
            }
            m_starAttrList[i].m_AttributeSprite.MakePixelPerfect();

        }

        



        // Draws every star's state and selects star 0 once all widgets are bound.
        InitClose();


    }

    /// <summary>
    /// 用于初始化数据，只在界面关闭后打开时数据发生变化后调用
    /// 简单地说就是服务器向客户端传递数据时调用
    /// </summary>
    public void InitClose()
    {
        // Redraws each record from its current ids, then selects star 0 with the lock check off,
        // so a locked first star shows its locked details instead of the unlock prompt.
        for (int i = 0; i < m_starAttrList.Count; ++i)
        {
            UpdateSingleStar(i);
        }
        ShowCurrentStar(0, false);
    }

    /// <summary>
    /// 更新七个星位中任意一个的数据
    /// </summary>
    /// <param name="index"></param>
    private void UpdateSingleStar(int index)
    {
        // Three display states. Exclusive id 0 means locked: lock icon, no head, empty label.
        // Unlocked with no placed partner shows prompt text 10671. Unlocked with a partner shows
        // its icon and star level.
        if (m_starAttrList[index].m_exclusivePartnerID != 0)
        {
            m_starAttrList[index].m_SuoSprite.gameObject.active = false;

            if (m_starAttrList[index].m_currentPartnerID != 0)
            {
                m_starAttrList[index].m_PartnerHeadSprite.spriteName = m_generalTable.GetIniData(m_starAttrList[index].m_currentPartnerID.ToString(), "icon");
                m_starAttrList[index].m_PartnerHeadSprite.gameObject.active = true;

                GeneralItem.SetStar(-1, m_starAttrList[index].m_currentPartnerID, -1, m_starAttrList[index].m_PartnerHeadSprite.transform.parent);

                
                // The boom sprite marks a placed partner that is the star's exclusive one:
                // exclusive 1005 with current 1005 lights it, while current 1010 on the same star
                // hides it.
                if (m_starAttrList[index].m_currentPartnerID == m_starAttrList[index].m_exclusivePartnerID)
                {
                    m_starAttrList[index].m_BoomSprite.gameObject.active = true;
                }
                else
                {
                    m_starAttrList[index].m_BoomSprite.gameObject.active = false;
                }

                m_starAttrList[index].m_Label.text = string.Empty;
            }
            else
            {
                m_starAttrList[index].m_BoomSprite.gameObject.active = false;

                m_starAttrList[index].m_PartnerHeadSprite.gameObject.active = false;

                GeneralItem.SetStar(-1, -1, m_starAttrList[index].m_PartnerHeadSprite.transform.parent);

                m_starAttrList[index].m_Label.text = GameUI.Get().GetDicText(10671);

            }

        
        }
        else
        {
            m_starAttrList[index].m_SuoSprite.gameObject.active = true;

            m_starAttrList[index].m_PartnerHeadSprite.gameObject.active = false;

            GeneralItem.SetStar(-1, -1, m_starAttrList[index].m_PartnerHeadSprite.transform.parent);

            m_starAttrList[index].m_Label.text = string.Empty;

            m_starAttrList[index].m_BoomSprite.gameObject.active = false;


        }
    }

    /// <summary>
    /// 用于显示选中的星位信息
    /// </summary>
    /// <param name="starIndex">目录中的位置序号</param>
    /// <param name="judgeLock">判断是不是在锁的状态，当在锁的状态此星位不显示战将信息</param>
    public void ShowCurrentStar(int starIndex, bool judgeLock = false)
    {
        // With judgeLock set, clicking a locked star starts the unlock flow and leaves
        // currentIndex unchanged; otherwise the clicked star becomes the selection.
        if (judgeLock && m_starAttrList[starIndex].m_exclusivePartnerID == 0)
        {
            //弹出开启提示框
            unlockIndex = starIndex;
            // unlockIndex is set just above because CanUnlock reads it and ConfirmUnlock later
            // sends it.
            if (CanUnlock() == false)
            {
                ScreenFlowWordMgr.Get().Add(10676);
            }
            else
            {
                Deploy temp = new Deploy();

                temp.m_bIsFoibidOtherOperate = true;
                // The notice fills in the item name, item count and yuanbao cost from this star's
                // row; ConfirmUnlock is attached to the second button.
                temp.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(10679),
                                                        m_openItemName,
                                                       m_starAttrList[unlockIndex].m_openItemCount,
                                                       m_starAttrList[unlockIndex].m_openCost);
                ;
                temp.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                temp.m_sButText1 = GameUI.Get().GetDicText(25016);
                temp.m_sButText2 = GameUI.Get().GetDicText(25017);
                temp.m_Function2 = this.ConfirmUnlock;
                Popbox2Manager.Get().Show(temp, true);
            }
        

            

        }
        else
        {

            // currentIndex is the star later sent by ShangWei, UnLoadPartnerButton and
            // ConfirmRefresh.
            currentIndex = starIndex;

            // Moves the selection marker onto the parent of this star's head sprite.
            m_Board.m_clickTransf.localPosition = m_starAttrList[starIndex].m_PartnerHeadSprite.transform.parent.localPosition;

            m_Board.m_currentPositionSprite.spriteName = m_starAttrList[starIndex].m_PositionSprite.spriteName;
            m_Board.m_currentPositionSprite.MakePixelPerfect();

            // For a locked selection the details are cleared, the lock is shown, and both action
            // buttons and the second tip are hidden.
            if (m_starAttrList[starIndex].m_exclusivePartnerID == 0)
            {
                m_Board.m_currentPartnerLabel.text = string.Empty;
                m_Board.m_currentAttributeLabel.text = string.Empty;
                m_Board.m_currentStateSprite.spriteName = "weijihuo";

                m_Board.m_currentPartnerSprite.gameObject.active = false;
                GeneralItem.SetStar(-1, -1, m_Board.m_currentPartnerSprite.transform.parent);

                m_Board.m_currentSuoSprite.gameObject.active = true;
                m_Board.m_currentLabel.text = string.Empty;

                m_Board.m_anniuLabel1.transform.parent.gameObject.SetActiveRecursively(false);
                m_Board.m_anniuLabel2.transform.parent.gameObject.SetActiveRecursively(false);

                m_Board.m_tipsLabel2.gameObject.active = false;
            }
            else
            {


                // The name colour follows the exclusive partner's rank through GetRankColor.
                m_Board.m_currentPartnerLabel.text = m_generalTable.GetIniData(m_starAttrList[starIndex].m_exclusivePartnerID.ToString(), "name");
                m_Board.m_currentPartnerLabel.color = GetRankColor(m_starAttrList[starIndex].m_exclusivePartnerID);

                // The star's description is the format string and m_attributeValue its single
                // argument.
                m_Board.m_currentAttributeLabel.text = string.Format(m_starAttrList[starIndex].m_attributeDesc, m_starAttrList[starIndex].m_attributeValue);
                // Shown as active only while the placed partner is the exclusive one, the same
                // rule as the boom sprite in UpdateSingleStar.
                m_Board.m_currentStateSprite.spriteName = m_starAttrList[starIndex].m_exclusivePartnerID == m_starAttrList[starIndex].m_currentPartnerID ? "yijihuo" : "weijihuo";

                m_Board.m_currentSuoSprite.gameObject.active = false;

                m_Board.m_anniuLabel1.transform.parent.gameObject.SetActiveRecursively(true);
                m_Board.m_anniuLabel2.transform.parent.gameObject.SetActiveRecursively(true);

                m_Board.m_tipsLabel2.gameObject.active = true;

                if (m_starAttrList[starIndex].m_currentPartnerID == 0)
                {
                    m_Board.m_currentPartnerSprite.gameObject.active = false;
                    GeneralItem.SetStar(-1, -1, m_Board.m_currentPartnerSprite.transform.parent);

                    m_Board.m_currentLabel.text = GameUI.Get().GetDicText(10671);


                }
                else
                {
                    m_Board.m_currentPartnerSprite.spriteName = m_generalTable.GetIniData(m_starAttrList[starIndex].m_currentPartnerID.ToString(), "icon");
                    GeneralItem.SetStar(-1, m_starAttrList[starIndex].m_currentPartnerID, -1, m_Board.m_currentPartnerSprite.transform.parent);
                    m_Board.m_currentPartnerSprite.gameObject.active = true;
                    m_Board.m_currentLabel.text = string.Empty;

                }
            
            
            }
        
        
        }


    }


    /// <summary>
    /// 检查所需的星位是否能打开
    /// </summary>
    /// <returns>true:表示可以打开，false表示当前所需的星位未开启</returns>
    private bool CanUnlock()
    {
        // Unlocking goes in order: every star with a lower index must already have a nonzero
        // exclusive id. For unlockIndex 0 the loop is empty and the result is true. For
        // unlockIndex 3 with star 1 still locked, it stops at i = 1 and returns false.
        bool result = true;
        for (int i = 0; i < unlockIndex; ++i)
        {
            if (m_starAttrList[i].m_exclusivePartnerID == 0)
            {
                result = false;
                break;
            }
        }
        return result;
    }


    private void ConfirmUnlock(bool b = false)
    {
        // Value per bag item that is added to the player's yuanbao in the check below, read from a
        // global text entry.
        int factor = System.Convert.ToInt32(GameUI.Get().GetGlobalText("2900001"));
        int count = BagManager.Get().GetTypeItemCountInBag(m_openItem);
        // Rejected only when both the item count and the combined value fall short. Example: the
        // star needs 5 items or 100 yuanbao, the factor is 20, and the player has 2 items and 30
        // yuanbao. Then 2 < 5 and 40 + 30 = 70 < 100, so text 10153 is shown. With 70 yuanbao the
        // total is 110 and the request is sent, and 5 or more items always send it.
        if (count < m_starAttrList[unlockIndex].m_openItemCount && factor * count + GameMain.m_sGameMain.m_Me.GetYuanBao() < m_starAttrList[unlockIndex].m_openCost)
        {
            ScreenFlowWordMgr.Get().Add(10153);
            return;
        }

        // Only the star index is sent; local star data changes only when a later handler writes
        // new ids.
        SeReBeiDouQiXingUnlockMsg msg = new SeReBeiDouQiXingUnlockMsg();
        msg.posid = unlockIndex;
        msg.Send();
    }


    /// <summary>
    /// 上位
    /// </summary>
    /// <param name="partnerId"></param>
    public void ShangWei(int partnerId)
    {

        // A partner already flagged in any of the four roles checked here, including already
        // placed on a star, is refused with text 50006. Otherwise the change for the selected star
        // is sent and the partner list closes. The flags are read from m_GeneralDic by partnerId.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerId].m_bIsHuFa != 1
            && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerId].m_bIsYuHua !=1
            && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerId].m_byIsArrange != 1
            && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerId].m_bIsShangWei != 1
            )
        {
            SeReBeiDouQiXingChangePartnerMsg msg = new SeReBeiDouQiXingChangePartnerMsg();
            msg.posid = currentIndex;
            msg.partnerid = partnerId;
            msg.Send();
            GeneralManager.Get().Show(false);

        }
        else
        {
            ScreenFlowWordMgr.Get().Add(50006);
            return;
        }
    }

    /// <summary>
    /// 更换战将
    /// </summary>
    public void ChangePartnerButton()
    {
        // Opens the partner list in this panel's own mode.
        GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_BEIDOUQIXING);
    }


    /// <summary>
    /// 卸下战将
    /// </summary>
    public void UnLoadPartnerButton()
    {
        // Partner id 0 asks for the selected star to be emptied, the same value
        // ChangePartnerSuccess treats as no partner.
        SeReBeiDouQiXingChangePartnerMsg msg = new SeReBeiDouQiXingChangePartnerMsg();
        msg.posid = currentIndex;
        msg.partnerid = 0;
        msg.Send();

    }


    /// <summary>
    /// Keeps the m_bIsShangWei flags in step with the stars. The previous occupant is cleared
    /// before the new id is stored and flagged, so a swap from 1005 to 1010 leaves 1005 at 0 and
    /// 1010 at 1. Data is updated even while the panel is closed, and the redraw then waits for
    /// InitClose on the next show.
    /// </summary>
    public void ChangePartnerSuccess(int index, int partnerid)
    {
        //先把原来的将置为非上位，以防万一
        if (m_starAttrList[index].m_currentPartnerID != 0)
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_starAttrList[index].m_currentPartnerID].m_bIsShangWei = 0;
        }

        m_starAttrList[index].m_currentPartnerID = partnerid;
        //再把当前的将置为上位
        if (partnerid != 0)
        {
            GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[partnerid].m_bIsShangWei = 1;
        }
        if (m_isOpen)
        {
            UpdateSingleStar(index);
            ShowCurrentStar(index, false);
        }
    }
    


    /// <summary>
    /// 刷新按钮处理
    /// </summary>
    public void PartnerRefreshButton()
    {

        // Confirmation popup for a refresh costing one refresh item or m_refreshItemCost yuanbao;
        // ConfirmRefresh runs from the second button.
        Deploy temp = new Deploy();

        temp.m_bIsFoibidOtherOperate = true;
        temp.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(10680),
                                                m_refreshItemName,
                                                1,
                                                m_refreshItemCost);
        ;
        temp.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        temp.m_sButText1 = GameUI.Get().GetDicText(25016);
        temp.m_sButText2 = GameUI.Get().GetDicText(25017);
        temp.m_Function2 = this.ConfirmRefresh;
        Popbox2Manager.Get().Show(temp, true);
    }

    private void ConfirmRefresh(bool b = false)
    {
       //剩余数量大于等于1  ||  元宝大于等于所需元宝
       if (BagManager.Get().GetTypeItemCountInBag(m_refreshItem) >= 1 || GameMain.m_sGameMain.m_Me.GetYuanBao() >= m_refreshItemCost)
       {
            // Sends a refresh for the selected star only; either resource alone passes the check,
            // and nothing here chooses which one is spent.
            SeReBeiDouQiXingRefreshPartnerMsg msg = new SeReBeiDouQiXingRefreshPartnerMsg();
            msg.posid = currentIndex;
            msg.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(10153);
        }
        
    
    }
    /// <summary>
    /// 唯一属性战将刷新后发送客户端处理，这里只处理展现数据
    /// </summary>
    /// <param name="index"></param>
    /// <param name="partnerid"></param>
    public void ExclusivePartnerRefresh(int index, int partnerid)
    {
        // A nonzero id also takes the star out of the locked state in UpdateSingleStar and
        // ShowCurrentStar; the redraw happens only while the panel is open.
        m_starAttrList[index].m_exclusivePartnerID = partnerid;
        if (m_isOpen)
        {
            UpdateSingleStar(index);
            ShowCurrentStar(index, false);
        }
    }
    //==============================================白==绿==蓝==紫
    public Color GetRankColor(int partnerid)
    {
        // Ranks 1 to 4 map to white, green, a light blue and magenta; any other rank falls back to
        // white.
        int rank = System.Convert.ToInt32(m_generalTable.GetIniData(partnerid.ToString(), "rank"));
        switch (rank)
        {
            case 1:
                return Color.white;
            case 2:
                return Color.green;
            case 3:
                return new Color(0f, 0.6078431f, 1f, 1f);
            case 4:
                return Color.magenta;
            default:
                return Color.white;
        }
    }
}

/// <summary>
/// 单个星位的属性
/// </summary>
public class StarAttribute
{

    //唯一属性的战将
    public int m_exclusivePartnerID;
    //当前星位上正在上的将，为0表示没有上将
    public int m_currentPartnerID;

    //属性值，保存时不用管具体是什么类型，只要保存值就可以了
    public float m_attributeValue;
    //开启所需元宝
    public int m_openCost;
    //开启所需物品数量
    public int m_openItemCount;
    /// <summary>
    /// Widgets bound by InitBoard from the star's children; they stay null until the board has
    /// loaded.
    /// </summary>
    public UISprite m_PartnerHeadSprite;
    public UISprite m_AttributeSprite;
    public UISprite m_SuoSprite;
    public UISprite m_PositionSprite;
    public UILabel m_Label;
    //北斗七星相应位置的描述内容
    public string m_attributeDesc = string.Empty;

    //boom sprite
    public UISprite m_BoomSprite;
}
