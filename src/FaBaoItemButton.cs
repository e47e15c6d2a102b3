/*
 * Drives one slot in the FaBao screens. Depending on m_itemtype, the slot shows a FaBao or usable
 * item, a partner head or a friend head, and it reacts to clicks, drags and drops. Both ReFresh
 * overloads and ReFreshFriend start with Clear, which hides the icon, take-off button and stars
 * and resets the held item, partner id and empty flag; each then repaints from its argument.
 * OnClick, OnDrag and OnDrop read and write selection state held on the FaBaoManager singleton:
 * current selection, compose slots A, B and R, the luck total and m_ComposeItemNum. They also call
 * back into its board. OnDrag pushes an entry onto ItemManegerEx, which OnDrop pops before
 * deciding whether the current selection may fill compose slot A or B.
 */
using UnityEngine;
using Engine.Utility;
using StepData;

public class FaBaoItemButton : MonoBehaviour
{
    public GameObject m_TakeOffButton;
    public GameObject m_itemIcon;
    public UILabel m_itemName;
    /// <summary>
    /// Picks the icon atlas. EQUIP makes ReFresh(item) start from the equip atlas, and ReFresh(int)
    /// shows a partner only when this is ICON_PARTNER.
    /// </summary>
    public ICONTYPE m_icontype;
    public int m_Index;

    /// <summary>
    /// Role of this slot, which selects the branch taken in ReFresh, OnClick and OnDrop. With NONE,
    /// ReFresh(item) sets no name text, so the name label ends up holding only the quality colour
    /// prefix.
    /// </summary>
    public FABAO_ITEMTYPE m_itemtype = FABAO_ITEMTYPE.NONE;
    private UIAtlas m_iconAtlas;
    /// <summary>
    /// -2 means no partner. Clear resets it to -2, and ReFresh(int) shows a partner only for ids of
    /// 0 or more.
    /// </summary>
    public int m_partnerid = -2;

    /// <summary>
    /// False only while an item or partner is shown. A SECLECT_FABAO click does nothing while this
    /// is true.
    /// </summary>
    private bool isempty = true;

    /// <summary>
    /// Item shown by ReFresh(item). It becomes null after Clear, after an empty refresh and after
    /// any ReFresh(int), and clicks, drags and compose drops read it.
    /// </summary>
    public ItemFaBaoShow m_myitem;
    public DataGeneral m_gendata;

    /// <summary>
    /// Zero-based partner slot. An empty PROTECT_PARTNER click copies it to FaBaoManager, and
    /// TakeOffHuFa sends it plus one.
    /// </summary>
    public int parnterIndex = -1;

    public UILabel tipslabel;

    /// <summary>
    /// Passed unchanged to FaBaoManager.UseItemAddLuck when a CAN_USE_ITEM slot with stock is
    /// clicked.
    /// </summary>
    public byte m_UseItemType;

    /// <summary>
    /// Quality frame. It is created on the first filled refresh as a sliced sprite child, then
    /// reused; it is hidden by a clear colour rather than by deactivation.
    /// </summary>
    private UISprite m_Uirank;
    public UILabel m_itemAtt;

    /// <summary>
    /// For COMPOSE_USE_ITEM slots its colour doubles as the selection flag: clear means not chosen
    /// and white means chosen.
    /// </summary>
    public UISprite m_seclect;

    /// <summary>
    /// Material kind of this slot, used 1-based into FaBaoManager.m_ComposeItemNum.
    /// m_ComposeAddLuck is the luck it adds while selected.
    /// </summary>
    public COMPOSE_PINJIE m_ComposePinjie;
    public int m_ComposeAddLuck;

    public UISprite m_NewIcon;
    public UISprite m_isEqsIcon;


	/// <summary>
	/// Fixes label scales at 22 and makes the badge sprites transparent before any refresh runs.
	/// m_itemName has no null check, so it must always be assigned.
	/// </summary>
	void Awake ()
	{
        if (tipslabel != null)
        {
            tipslabel.transform.localScale = new Vector3(22, 22, 0);
        }

        m_itemName.transform.localScale = new Vector3(22, 22, 0);

        if (m_NewIcon != null)
        {
            m_NewIcon.color = Color.clear;
        }
        if (m_isEqsIcon != null)
        {
            m_isEqsIcon.color = Color.clear;
        }

	}

    /// <summary>
    /// Shows item in this slot, or shows the empty state when item is null. In the empty state the
    /// prompt text depends on m_itemtype. For the atlas, an EQUIP icon type selects the equip atlas
    /// first, and CAN_USE_ITEM or COMPOSE_USE_ITEM then replaces it with the item atlas.
    /// </summary>
    public void ReFresh(ItemFaBaoShow item)
    {
        Clear();
        if (item != null)
        {
            m_myitem = item;

            if (m_icontype == ICONTYPE.EQUIP)
            {
                m_itemIcon.GetComponent<UISprite>().atlas = GameUI.Get().m_EquipAtlas;
            }
            if (m_itemtype == FABAO_ITEMTYPE.NONE)
            {
            }
            else
            {
                if (m_itemtype == FABAO_ITEMTYPE.CAN_USE_ITEM || m_itemtype ==FABAO_ITEMTYPE.COMPOSE_USE_ITEM)
                {
                    m_itemIcon.GetComponent<UISprite>().atlas = GameUI.Get().m_ItemAtlas;                   
                    m_itemName.text = item.m_name;
                    m_itemIcon.GetComponent<UISprite>().color = Color.white;
                }
                else
                {
                    m_itemName.text = item.m_name;                    
                }
            }

            // COMPOSE_FABAO list entries activate themselves when filled and deactivate when
            // emptied, so empty entries vanish from the list.
            if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
            {
                // The badges appear only for these exact values. Clear has already made them
                // transparent for every other value.
                if (m_myitem.m_isEqs == 100)
                {
                    m_isEqsIcon.color = Color.white;
                }
                if (m_myitem.m_isNew == 200)
                {
                    m_NewIcon.color = Color.white;
                }
                gameObject.SetActiveRecursively(true);                
            }

            if (m_Uirank == null)
            {
                m_Uirank = NGUITools.AddWidget<UISlicedSprite>(gameObject);              
            }
            m_Uirank.atlas = GameUI.Get().m_EquipAtlas;
            // Pivot and position are set only the first time the pivot is not Center, so later
            // refreshes keep any position set afterwards.
            if (m_Uirank.pivot != UIWidget.Pivot.Center)
            {
                m_Uirank.pivot = UIWidget.Pivot.Center;
                m_Uirank.transform.localPosition = new Vector3(0, 0, -1f);
            }

            // Depth -1 draws the frame beneath widgets of higher depth, such as the icon.
            m_Uirank.depth = -1;
            m_Uirank.spriteName = Item.GetQua((eITEMQUALITY)m_myitem.m_quality);
            m_Uirank.transform.localScale = new Vector3(82, 82, 1);

            m_itemIcon.GetComponent<UISprite>().spriteName = new string(item.m_spriteName.ToCharArray());

            m_itemIcon.GetComponent<UISprite>().MakePixelPerfect();
            m_itemIcon.GetComponent<UISprite>().enabled = true;
            m_itemIcon.SetActiveRecursively(true);

            m_TakeOffButton.SetActiveRecursively(false);                       
            
            isempty = false;
            m_Uirank.color = Color.white;

            // The quality colour prefix is added after the name branch above, so it lands on
            // whatever name text that branch left.
            m_itemName.text = Item.GetQualityColor((eITEMQUALITY)m_myitem.m_quality) + m_itemName.text;

            if (m_itemAtt != null)
            {
                m_itemAtt.color = Color.clear;
                if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO ||
                    m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA ||
                    m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB ||
                    m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RES ||
                    m_itemtype == FABAO_ITEMTYPE.DIRECTION_FABAO)
                {
                    m_itemAtt.color = Color.green;

                    switch ((arrt)m_myitem.m_attr_type)
                    {
                        case arrt.BP_HP:
                            m_itemAtt.text = Item.GetQualityColor((eITEMQUALITY)m_myitem.m_quality) + GameUI.Get().GetDicText(10277); ;
                            break;
                        case arrt.BP_ATTACK:
                            m_itemAtt.text = Item.GetQualityColor((eITEMQUALITY)m_myitem.m_quality) + GameUI.Get().GetDicText(10278);
                            break;
                        case arrt.BP_DEFENSE:
                            m_itemAtt.text = Item.GetQualityColor((eITEMQUALITY)m_myitem.m_quality) + GameUI.Get().GetDicText(10279);;
                            break;
                        case arrt.BP_ANGER:
                            m_itemAtt.text = Item.GetQualityColor((eITEMQUALITY)m_myitem.m_quality) + GameUI.Get().GetDicText(10280);
                            break;
                    }
                    // The value grows linearly with level. For example, base 100, grow 10 and
                    // level 3 show " + 130".
                    m_itemAtt.text += " + " + (m_myitem.m_baseValue + m_myitem.m_growValue * m_myitem.m_level).ToString();
                }
            }

            if (tipslabel != null)
            {
                tipslabel.color = Color.clear;
            }           

            // Each refresh of a COMPOSE_USE_ITEM slot shows it as unselected. FaBaoManager's luck
            // total and m_ComposeItemNum are not changed here.
            if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_USE_ITEM)
            {
                m_seclect.color = Color.clear;

                m_seclect.atlas = GameUI.Get().m_HeadsAtlas;
                m_seclect.spriteName = new string("selectd".ToCharArray());
            }
        }
        else
        {
            if (m_Uirank != null)
            {
                m_Uirank.color = Color.clear;
            }
           
           
            // In the empty state only DEST_UP_FABAO, the two raw compose slots and COMPOSE_FRIEND
            // show a prompt; every other type hides tipslabel.
            if (tipslabel != null)
            {
                if (m_itemtype == FABAO_ITEMTYPE.DEST_UP_FABAO)
                {
                    tipslabel.color = Color.white;
                    tipslabel.text = GameUI.Get().GetDicText(10486);
                }
                else if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA || m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB)
                {
                    tipslabel.color = Color.white;
                    tipslabel.text = GameUI.Get().GetDicText(10565);
                }
                else if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FRIEND)
                {
                    tipslabel.color = Color.white;
                    tipslabel.text = GameUI.Get().GetDicText(10511);
                }                
                else
                {
                    tipslabel.color = Color.clear;
                }
            }
                
            isempty = true;
            m_myitem = null;
            m_itemIcon.SetActiveRecursively(false);
            m_TakeOffButton.SetActiveRecursively(false);            
            m_itemName.text = string.Empty;

            if (m_itemAtt != null)
            {
                m_itemAtt.text = string.Empty;
            }

            if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Shows the partner with this id from the player's general dictionary. A negative id, or a
    /// slot whose icon type is not ICON_PARTNER, gets the empty partner state instead. In both
    /// cases m_myitem ends null.
    /// </summary>
    public void ReFresh(int parnterid = -2)
    {        
      
        Clear();        
        m_partnerid = parnterid;

        m_itemIcon.GetComponent<UISprite>().atlas = GameUI.Get().m_HeadsAtlas;

        if (parnterid >= 0 && m_icontype == ICONTYPE.ICON_PARTNER)
        {
            m_itemIcon.SetActiveRecursively(true);
            // The dictionary is looked up with parnterid on each use below. The name colour, frame
            // sprite and star layout all come from the same entry's m_iPinJie.
            m_gendata = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid];

            m_itemIcon.GetComponent<UISprite>().spriteName = new string(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_sHeadImg.ToCharArray());
            
            string qualityColor = Item.GetQualityColor((eITEMQUALITY)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iPinJie);
            m_itemName.text = qualityColor + GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_sName;
            m_itemIcon.GetComponent<UISprite>().MakePixelPerfect();
            m_TakeOffButton.SetActiveRecursively(true);           
            isempty = false;

            m_itemIcon.GetComponent<UISprite>().depth = 6;

            int index = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iPinJie;

            int starCount = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iStarRank;

            // SetStar places stars under this object at the given offset. The Star child is then
            // reactivated because Clear hid it; the result of Find is not null-checked, so that
            // child must exist.
            GeneralItem.SetStar(starCount, index, gameObject.transform, new Vector3(-22, -9, -2));

            if (gameObject.transform.Find("Star").gameObject.active == false)
            {
                gameObject.transform.Find("Star").gameObject.SetActiveRecursively(true);
            }

            if (m_Uirank == null)
            {
                m_Uirank = NGUITools.AddWidget<UISlicedSprite>(gameObject);
            }

            m_Uirank.atlas = GameUI.Get().m_EquipAtlas;
            if (m_Uirank.pivot != UIWidget.Pivot.Center)
            {
                m_Uirank.pivot = UIWidget.Pivot.Center;
                m_Uirank.transform.localPosition = new Vector3(0, 0, -1f);
            }

            m_Uirank.depth = -1;
            m_Uirank.spriteName = Item.GetQua((eITEMQUALITY)GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[parnterid].m_iPinJie);
            m_Uirank.transform.localScale = new Vector3(82, 82, 1);
            m_Uirank.color = Color.white;
            if (tipslabel != null)
            {
                tipslabel.color = Color.clear;
            }
        }
        else
        {
            if (m_Uirank != null)
            {
                m_Uirank.color = Color.clear;
            }
            
            

            // Only a PROTECT_PARTNER slot shows a prompt when empty.
            if (tipslabel != null)
            {
                if (m_itemtype == FABAO_ITEMTYPE.PROTECT_PARTNER)
                {                  
                    tipslabel.color = Color.white;
                    tipslabel.text = GameUI.Get().GetDicText(10485);
                }                
                else
                {
                    tipslabel.color = Color.clear;
                }
            }

            m_gendata = null;
            isempty = true;
            m_itemIcon.SetActiveRecursively(false);
            m_TakeOffButton.SetActiveRecursively(false);

            m_itemIcon.SetActiveRecursively(false);

            m_itemName.text = string.Empty;
        }
        m_myitem = null;
    }

    /// <summary>
    /// Fills a friend slot by headid. A non-negative headid hides the icon and name and shows the
    /// friend prompt; a negative one shows the head image from MusterBroad and the name at 64 by
    /// 64. tipslabel has no null check here, so it must be assigned on friend slots.
    /// </summary>
    public void ReFreshFriend(short headid, string name)
    {
        Clear();
        if (headid >= 0)
        {
            m_itemIcon.GetComponent<UISprite>().color = Color.clear;
            m_itemName.color = Color.clear;
            tipslabel.color = Color.white;
            tipslabel.text = GameUI.Get().GetDicText(10511);
        }
        else
        {
            m_itemIcon.GetComponent<UISprite>().atlas = GameUI.Get().m_HeadsAtlas;
            m_itemIcon.GetComponent<UISprite>().spriteName = MusterBroad.GetHeadImgName(headid);
            m_itemName.text = name;
            m_itemIcon.SetActiveRecursively(true);
            m_itemIcon.GetComponent<UISprite>().color = Color.white;
            m_itemIcon.transform.localScale = new Vector3(64, 64, 1);

            m_itemName.color = Color.white;
            tipslabel.color = Color.clear;
        }
    }

    /// <summary>
    /// Shared reset that every refresh runs first. It hides the badges, frame, icon, take-off
    /// button and Star child, and drops the item and partner references. tipslabel, m_itemAtt and
    /// m_seclect are left for the callers to set.
    /// </summary>
    void Clear()
    {
        if (m_isEqsIcon != null)
        {
            m_isEqsIcon.color = Color.clear;
        }

        if (m_NewIcon != null)
        {
            m_NewIcon.color = Color.clear;
        }

        m_TakeOffButton.SetActiveRecursively(false);
        m_itemIcon.SetActiveRecursively(false);
        
        m_itemName.text = string.Empty;
        m_partnerid = -2;
        isempty = true;
        m_myitem = null;
        m_gendata = null;
        if (m_Uirank != null)
        {
            m_Uirank.color = Color.clear;
        }
        
        if (this.transform.Find("Star") != null)
        {
            this.transform.Find("Star").gameObject.SetActiveRecursively(false);
        }
    }

    void OnClick()
    {

        // The RAWA, RAWB, RES and PROTECT_FABAO cases do nothing on click; the raw slots are
        // filled through OnDrop instead.
        switch (m_itemtype)
        {
            case FABAO_ITEMTYPE.SECLECT_FABAO:
                // Selecting records the slot index as the protect FaBao and the shown item as the
                // current selection, then moves the board's highlight onto this slot.
                if (isempty == false)
                {
                    FaBaoManager.Get().setProtectFaBao(m_Index);
                    FaBaoManager.Get().m_currentselectFaBao = m_myitem;
                    FaBaoManager.Get().m_Broad.ShowSeclect(gameObject);
                }
                break;
            case FABAO_ITEMTYPE.PROTECT_PARTNER:
                // Only an empty partner slot opens the partner picker from FaBao. A filled one
                // does nothing on click.
                if(m_gendata == null)
                {
                    FaBaoManager.Get().m_currparnterIndex = parnterIndex;
                    FaBaoManager.Get().OpenPartnerFromFaBao();
                }
                
                break;
            case FABAO_ITEMTYPE.DEST_UP_FABAO:
                if(FaBaoManager.Get().m_currentselectFaBao != null)
                    FaBaoManager.Get().m_Broad.OpenDirBroad(FaBaoManager.Get().m_currentselectFaBao.m_itemNumber);
                break;
            case FABAO_ITEMTYPE.PROTECT_FABAO:           
                break;
            case FABAO_ITEMTYPE.CAN_USE_ITEM:
            {                                             
                // With none of this item in the bag, a popup offers to open the shop through
                // GoToShop on its second button. Otherwise luck is added with m_UseItemType.
                if (BagManager.Get().GetTypeItemCountInBag((int)(m_myitem.m_itemNumber)) <= 0)
                {
                    Deploy box = new Deploy();
                    box.m_bIsFoibidOtherOperate = true;
                    box.m_sCenterNotice = GameUI.Get().GetDicText(10406);
                    box.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;                    
                    box.m_sButText1 = GameUI.Get().GetDicText(25016);
                    box.m_sButText2 = GameUI.Get().GetDicText(10120);
                    box.m_Function2 = GoToShop;
                    Popbox2Manager.Get().Show(box, true);
                }
                else
                {
                    LevelUpFaBaoMsg.numType = 1; 
                    FaBaoManager.Get().UseItemAddLuck(m_UseItemType);
                }
                break;
            }
            case FABAO_ITEMTYPE.DIRECTION_FABAO:
                FaBaoManager.Get().m_currentDirFao = m_myitem;
                FaBaoManager.Get().m_Broad.m_UpDirection.SetActiveRecursively(false);
                FaBaoManager.Get().m_Broad.SetCurrDirFaBao();
                break;

            // Besides selecting, this shows the item's tooltip parented to the board.
            case FABAO_ITEMTYPE.COMPOSE_FABAO:
                FaBaoManager.Get().m_currentselectFaBao = m_myitem;
                FaBaoManager.Get().m_Broad.ShowSeclect(gameObject);

                BagItemBroad.ShowTooltip(ItemFaBaoShow.ItemFaBaoShowToItem(m_myitem), true, FaBaoManager.Get().m_Broad.gameObject);
                break;

            case FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA:
                {               
                  
                }
                break;

            case FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB:
                {
                    
                }
                break;

            case FABAO_ITEMTYPE.COMPOSE_FABAO_RES:
                {
                    
                }
                break;
            case FABAO_ITEMTYPE.COMPOSE_FRIEND:
                {
                    // Both compose slots A and B must be filled first; otherwise screen message
                    // 24033 is shown.
                    if (FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB == null)
                    {
                         ScreenFlowWordMgr.Get().Add(24033);
                    }
                    else
                    {
                        FaBaoManager.Get().m_Broad.OpenFriendBoard();
                    }                    
                }
                break;
            case FABAO_ITEMTYPE.COMPOSE_USE_ITEM:
                {
                    if (FaBaoManager.Get().m_currentRawA == null || FaBaoManager.Get().m_currentRawB == null)
                    {
                        ScreenFlowWordMgr.Get().Add(24033);
                    }
                    else
                    {
                        // Toggles the selection. For example, with m_ComposeAddLuck 5, selecting
                        // adds 5 to m_UseComposeItemLuck and deselecting removes the same 5.
                        if (m_seclect.color == Color.clear)
                        {
                            if (CheckComposeItemNum(m_myitem.m_itemNumber) == false)
                            {
                                Deploy box = new Deploy();
                                box.m_bIsFoibidOtherOperate = true;
                                box.m_sCenterNotice = GameUI.Get().GetDicText(10524);
                                box.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                                box.m_sButText1 = GameUI.Get().GetDicText(25016);
                                box.m_sButText2 = GameUI.Get().GetDicText(10120);
                                box.m_Function2 = GoToShop;
                                Popbox2Manager.Get().Show(box, true);
                                // This break leaves the whole switch, so ComputeLuckValue is
                                // skipped when no material is in the bag.
                                break;
                            }
                            else
                            {
                                m_seclect.color = Color.white;
                                FaBaoManager.Get().m_UseComposeItemLuck += m_ComposeAddLuck;
                                // m_ComposePinjie is used 1-based, so a value of 1 marks slot 0 of
                                // m_ComposeItemNum; deselecting below clears the mark.
                                FaBaoManager.Get().m_ComposeItemNum[(int)m_ComposePinjie - 1] = 1;
                            }                           
                        }
                        else
                        {
                            m_seclect.color = Color.clear;
                            FaBaoManager.Get().m_UseComposeItemLuck -= m_ComposeAddLuck;
                            FaBaoManager.Get().m_ComposeItemNum[(int)m_ComposePinjie - 1] = 0;
                        }
                        // Recomputes the board's luck after either toggle direction.
                        FaBaoManager.Get().m_Broad.ComputeLuckValue();
                    }
                    
                }
                break;
        }
    }
    /// <summary>
    /// Returns true only when the bag holds at least one item of this number; the long is cast to
    /// int for the lookup.
    /// </summary>
    bool CheckComposeItemNum(long itemNumber)
    {
        int i = 0;
        i = BagManager.Get().GetTypeItemCountInBag((int)itemNumber);

        if (i > 0)
        {
            return true;
        }
        else
        {
            return false;
        }                       
    }

    /// <summary>
    /// Popup callback; its bool argument is ignored. It closes the FaBao screen, then opens the
    /// shop on the hot-sale tab.
    /// </summary>
    public void GoToShop(bool s)
    {
        FaBaoManager.Get().Show(false);
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
    }

    /// <summary>
    /// Sends a request to clear the partner at slot parnterIndex + 1 for the current selection, so
    /// parnterIndex 0 sends index 1 with partner id 0. It reads m_currentselectFaBao.m_guid without
    /// a null check.
    /// </summary>
    public void TakeOffHuFa()
    {
        if(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_partnerid] != null)
        {
            HuFaMsg msg = new HuFaMsg();
            msg.i8ItemID = FaBaoManager.Get().m_currentselectFaBao.m_guid;
            msg.i1Index = (byte)(parnterIndex +1);
            msg.i4PartnerID = 0;
            msg.Send();
        }        
    }
    /// <summary>
    /// 检测法宝是否已经有了位置
    /// </summary>
    public bool CheckFaBaoWhere(ItemFaBaoShow checkitem)
    {
        // Compares guids with every entry of m_FaBaoInBagAndStroe, each cast to Item. An empty
        // list returns false.
        for (int i = 0; i < FaBaoManager.Get().m_FaBaoInBagAndStroe.Count; i++)
        {
            if ((FaBaoManager.Get().m_FaBaoInBagAndStroe[i] as Item).attribute_normal.guid == checkitem.m_guid)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 拖拽
    /// </summary>
    void OnDrag()
    {
        // Only COMPOSE_FABAO entries start a drag. The drag makes the item the current selection
        // and pushes type 200 with its item number onto ItemManegerEx.
        if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO)
        {
            FaBaoManager.Get().m_currentselectFaBao = m_myitem;
            ItemManegerEx.Get().push(200, (int)(m_myitem.m_itemNumber), GameUI.Get().m_EquipAtlas, m_myitem.m_spriteName);
        }
    }
    /// <summary>
    /// The popped values are discarded. The item placed is always FaBaoManager's current selection,
    /// which OnDrag or a click set.
    /// </summary>
    void OnDrop(GameObject dragedObj)
    {
        byte dragtype;
        int dragName;
        ItemManegerEx.Get().pop(out dragtype, out dragName);

        // Slot A needs a current selection that CheckFaBaoWhere finds; otherwise message 24033 or
        // 10512 is shown and nothing changes.
        if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA)
        {
            if (FaBaoManager.Get().m_currentselectFaBao == null)
            {
                ScreenFlowWordMgr.Get().Add(24033);
            }
            else
            {
                if (CheckFaBaoWhere(FaBaoManager.Get().m_currentselectFaBao) == false)
                {
                    ScreenFlowWordMgr.Get().Add(10512);
                }
                else
                {  
                    // 先清除之前的支援和材料加成
                    FaBaoManager.Get().ClearComposeLuck();
                    FaBaoManager.Get().ClearFriendHelp();
                    // Clears the three material marks, matching m_ComposePinjie values 1 to 3 that
                    // OnClick writes.
                    for (int i = 0; i < 3; i++)
                    {
                        FaBaoManager.Get().m_ComposeItemNum[i] = 0;
                    }

                    if (FaBaoManager.Get().m_currentRawB != null)
                    {
                        // Dropping onto A the same item that sits in B moves it to A, empties B
                        // and R, and returns without building a result.
                        if (FaBaoManager.Get().m_currentRawB == FaBaoManager.Get().m_currentselectFaBao)
                        {
                            FaBaoManager.Get().m_currentRawA = FaBaoManager.Get().m_currentselectFaBao;
                            FaBaoManager.Get().m_Broad.ComposeA.GetComponent<FaBaoItemButton>().ReFresh(FaBaoManager.Get().m_currentselectFaBao);

                            ItemFaBaoShow item = null;
                            FaBaoManager.Get().m_Broad.ComposeR.GetComponent<FaBaoItemButton>().ReFresh(item);
                            FaBaoManager.Get().m_Broad.ComposeB.GetComponent<FaBaoItemButton>().ReFresh(item);
                            FaBaoManager.Get().m_currentRawB = null;
                            FaBaoManager.Get().ClearFriendHelp();

                            FaBaoManager.Get().m_Broad.ClearAddValue();
                            return;
                        }
                        else
                        {
                            // If B holds a different quality, B and R are cleared so A can change.
                            // If the quality is the same, B is kept.
                            if (FaBaoManager.Get().m_currentRawB.m_quality !=
                                FaBaoManager.Get().m_currentselectFaBao.m_quality)
                            {
                                ItemFaBaoShow item = null;
                                FaBaoManager.Get().m_Broad.ComposeB.GetComponent<FaBaoItemButton>().ReFresh(item);
                                FaBaoManager.Get().m_Broad.ComposeR.GetComponent<FaBaoItemButton>().ReFresh(item);
                                FaBaoManager.Get().m_currentRawB = null;
                                FaBaoManager.Get().m_currentRawR = null;
                                FaBaoManager.Get().ClearFriendHelp();

                                FaBaoManager.Get().m_Broad.ClearAddValue();
                            }
                        }
                    }


                    // ReFresh sets m_myitem from the selection, so it must run before
                    // m_currentRawA is read from m_myitem.
                    ReFresh(FaBaoManager.Get().m_currentselectFaBao);
                    FaBaoManager.Get().m_currentRawA = m_myitem;
                    FaBaoManager.Get().m_Broad.CreateComposeRes();
                }
            }
        }
        else if (m_itemtype == FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB)
        {
            if (FaBaoManager.Get().m_currentselectFaBao == null)
            {
                ScreenFlowWordMgr.Get().Add(24033);
            }
            else
            {
                if (CheckFaBaoWhere(FaBaoManager.Get().m_currentselectFaBao) == false)
                {
                    ScreenFlowWordMgr.Get().Add(10512);
                }
                else
                {                    

                    // Slot B is refused with 10523 when it would hold the same item as A, and with
                    // 10513 when the quality differs from A.
                    if (FaBaoManager.Get().m_currentRawA != null)
                    {
                        if (FaBaoManager.Get().m_currentRawA == FaBaoManager.Get().m_currentselectFaBao)
                        {
                            ScreenFlowWordMgr.Get().Add(10523);
                        }
                        else
                        {
                            if (FaBaoManager.Get().m_currentRawA.m_quality !=
                                FaBaoManager.Get().m_currentselectFaBao.m_quality)
                            {
                                ScreenFlowWordMgr.Get().Add(10513);
                            }
                            else
                            {
                                 // 先清除之前的支援和材料加成
                                FaBaoManager.Get().ClearComposeLuck();
                                FaBaoManager.Get().ClearFriendHelp();
                                for (int i = 0; i < 3; i++)
                                {
                                    FaBaoManager.Get().m_ComposeItemNum[i] = 0;
                                }


                                // As for slot A, ReFresh fills m_myitem before m_currentRawB
                                // copies it, and CreateComposeRes runs last.
                                ReFresh(FaBaoManager.Get().m_currentselectFaBao);
                                FaBaoManager.Get().m_currentRawB = m_myitem;
                                FaBaoManager.Get().m_Broad.CreateComposeRes();
                            }
                        }
                    }
                    else
                    {
                        // 先清除之前的支援和材料加成
                        FaBaoManager.Get().ClearComposeLuck();
                        FaBaoManager.Get().ClearFriendHelp();
                        for (int i = 0; i < 3; i++)
                        {
                            FaBaoManager.Get().m_ComposeItemNum[i] = 0;
                        }


                        ReFresh(FaBaoManager.Get().m_currentselectFaBao);
                        FaBaoManager.Get().m_currentRawB = m_myitem;
                        FaBaoManager.Get().m_Broad.CreateComposeRes();
                    }

                    
                }
            }
        }        
    }
   
}
