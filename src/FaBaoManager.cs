/*
 * Singleton manager for the FaBao board, holding the current selection, the compose inputs and the
 * paged display list m_FaBaoList. IntegrationData runs on every Show(true). It matches each
 * display entry by guid against ITEM_EQUEU items in item lists 1 and 2, and against slot 4 of item
 * list 0 and of every general's equip list, then sorts the list. Next and previous paging move a
 * start index, and each move refreshes the board. Level-up and compose requests go out as
 * LevelUpFaBaoMsg and FaBaoComposeMsg. Show only touches m_Broad when it is non-null, but most
 * other methods use it directly, so they expect the board to exist.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FaBaoManager : UIBase
{
    /// <summary>
    /// Index of the first visible entry; it moves one step at a time and stays between 0 and
    /// m_FaBaoList.Count - 4.
    /// </summary>
    public int m_currentPage = 0;
    public ItemFaBaoShow m_currentselectFaBao = null;
    public ItemFaBaoShow m_currentDirFao = null;
    public byte m_currAttType = 0;
    public int m_currAttValue = 0;
    public ItemFaBaoShow m_currentRawA = null;
    public ItemFaBaoShow m_currentRawB = null;
    public ItemFaBaoShow m_currentRawR = null;
    /// <summary>
    /// Starts at -2, and Clear sets it back to -2.
    /// </summary>
    public int m_currparnterIndex = -2;
    public ArrayList m_PartnerList = null;
    private static FaBaoManager m_Manager = null;
    public FaBaoBroad m_Broad = null;
    public ArrayList m_FaBaoList = new ArrayList();
    public ArrayList m_FaBaoInBagAndStroe = new ArrayList();
    public int m_otherattIndex = -1;
    /// <summary>
    /// Three counts, sent as m_item1, m_item2 and m_item3 of the compose message.
    /// </summary>
    public int[] m_ComposeItemNum = new int[3];
    public int m_UseComposeItemLuck = 0;
    public int m_UseComposeFriendLevel = 0;
    /// <summary>
    /// -1 means no helping friend; ClearComposeLuck, ClearComposeData, ClearFriendHelp and Clear
    /// all set it back to -1.
    /// </summary>
    public long m_UseComposeFriendGuid = -1;
    public ItemFaBaoShow m_newFaBao = null;
    /// <summary>
    /// Set by UseTenTimes and reused by SendManyTime; the value sent to the server is UseType + 1.
    /// </summary>
    public byte UseType = 0;
    /// <summary>
    /// 初始化
    /// </summary>
    public static FaBaoManager Get()
    {
        // Created lazily, and Init runs once so the names are set before the first Show.
        if ( m_Manager == null )
        {
            m_Manager = new FaBaoManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "FaBaoManager";
        m_SrcName = "FaBaoBroad";
    }
    //
    // 载入数据
    //
    public override void Show( bool isShow )
    {
        if ( isShow )
        {
            // The list is rebuilt and sorted before the board is loaded or shown, so the board
            // reads fresh data.
            IntegrationData();
        }

        m_isOpen = isShow;
        // Only the first call asks EUI to load the board; later calls just toggle it.
        if ( m_is_SendLoad == false )
        {
            m_is_SendLoad = true;
            EUI.Get().Load( m_SrcName );
        }
        if ( m_Broad != null )
        {
            if ( isShow )
            {
                m_Broad.gameObject.SetActiveRecursively( isShow );
                m_Broad.m_MainFaBao.SetActiveRecursively( isShow );
                m_Broad.Reset();
            }
            else
            {
                // The hide path mirrors the show path in reverse: Reset runs while the board is
                // still active, then the objects are deactivated and the selection marker is
                // hidden.
                m_Broad.Reset();
                m_Broad.m_MainFaBao.SetActiveRecursively( isShow );
                m_Broad.gameObject.SetActiveRecursively( isShow );
                m_Broad.m_SelGO.SetActiveRecursively( false );
            }
        }
    }
    //
    // 重置数据
    //
    public void ResetData()
    {
        // Unlike ClearComposeData, this leaves m_currentRawR and m_UseComposeFriendGuid unchanged.
        m_currentRawA = null;
        m_currentRawB = null;
        m_currentselectFaBao = null;
        m_currentDirFao = null;
        m_UseComposeItemLuck = 0;
        m_UseComposeFriendLevel = 0;
    }

    //
    // 整合排序
    //
    public void IntegrationData()
    {
        m_newFaBao = null;
        ArrayList FabaoList = new ArrayList();
        ArrayList temp = new ArrayList();
        temp.Clear();
        FabaoList.Clear();
        m_FaBaoInBagAndStroe.Clear();
        // Only ITEM_EQUEU items from lists 1 and 2 are kept; they go both into the local match
        // list and into m_FaBaoInBagAndStroe.
        foreach ( Item item in GameMain.m_sGameMain.m_Me.m_ItemList[1] )
        {
            if ( item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU )
            {
                FabaoList.Add( item );
                m_FaBaoInBagAndStroe.Add( item );
            }
        }
        foreach ( Item item2 in GameMain.m_sGameMain.m_Me.m_ItemList[2] )
        {
            if ( item2.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU )
            {
                FabaoList.Add( item2 );
                m_FaBaoInBagAndStroe.Add( item2 );
            }
        }

        // 玩家自己的
        if ( GameMain.m_sGameMain.m_Me.m_ItemList[0].Count > 4 )
        {
            // Slot 4 is read only when a list has more than four entries; slot-4 items from list 0
            // and the generals go into temp.
            temp.Add( GameMain.m_sGameMain.m_Me.m_ItemList[0][4] );
        }

        // 玩家武将的
        Dictionary<int, DataGeneral> Soldier = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        foreach (int gid in Soldier.Keys)
        {
            if ( Soldier[gid].m_EquipList.Count > 4 )
            {
                temp.Add( Soldier[gid].m_EquipList[4] );
            }
        }

        // Every entry starts with m_isEqs = 100. One loop walks temp and FabaoList together up to
        // the longer length. A guid match in temp refreshes the entry and keeps 100, and a match
        // in FabaoList refreshes it and sets 0. If a guid is in both lists, the FabaoList check
        // runs second, so 0 wins. Entries that match nothing keep 100 and are not refreshed.
        for ( int faboIndex = 0; faboIndex < m_FaBaoList.Count; faboIndex++ )
        {
            (m_FaBaoList[faboIndex] as ItemFaBaoShow).m_isEqs = 100;
            for ( int index = 0; index < FabaoList.Count || index < temp.Count; index++ )
            {
                if ( ( index < temp.Count ) && ( ( m_FaBaoList[faboIndex] as ItemFaBaoShow ).m_guid == ( temp[index] as Item ).attribute_normal.guid ) )
                {
                    ( m_FaBaoList[faboIndex] as ItemFaBaoShow ).EqsEqualItem( temp[index] as Item );
                    ( m_FaBaoList[faboIndex] as ItemFaBaoShow ).InitToEqs();
                }
                if ( ( index < FabaoList.Count ) && ( (m_FaBaoList[faboIndex] as ItemFaBaoShow).m_guid == (FabaoList[index] as Item).attribute_normal.guid ) )
                {
                    (m_FaBaoList[faboIndex] as ItemFaBaoShow).EqsEqualItem( FabaoList[index] as Item );
                    (m_FaBaoList[faboIndex] as ItemFaBaoShow).InitToEqs();
                    (m_FaBaoList[faboIndex] as ItemFaBaoShow).m_isEqs = 0;
                }
            }
        }

        // Bubble sort in descending order on the key max(m_quality, m_isEqs, m_isNew). Example:
        // quality 5, m_isEqs 100, m_isNew 0 gives key 100, while quality 5, m_isEqs 0, m_isNew 0
        // gives key 5, so the first entry sorts ahead. Entries swap only when strictly smaller, so
        // equal keys keep their order.
        int key1 = 0;
        int key2 = 0;
        for ( int index = 0; index < m_FaBaoList.Count; index++ )
        {
            for ( int j = 0; j < m_FaBaoList.Count - 1; j++ )
            {
                ItemFaBaoShow item = m_FaBaoList[j] as ItemFaBaoShow;
                key1 = item.m_quality > item.m_isEqs ? item.m_quality : item.m_isEqs;
                key1 = key1 > item.m_isNew ? key1 : item.m_isNew;
                ItemFaBaoShow item2 = m_FaBaoList[j + 1] as ItemFaBaoShow;
                key2 = item2.m_quality > item2.m_isEqs ? item2.m_quality : item2.m_isEqs;
                key2 = key2 > item2.m_isNew ? key2 : item2.m_isNew;
                if ( key1 < key2 )
                {
                    ItemFaBaoShow temp1 = m_FaBaoList[j] as ItemFaBaoShow;
                    m_FaBaoList[j] = m_FaBaoList[j + 1];
                    m_FaBaoList[j + 1] = temp1;
                }
            }
        }
        // The view returns to the top after each rebuild.
        m_currentPage = 0;
    }

    public void setPage()
    {
        if ( m_currentPage <= 0 )
        {
        }
        else if ( m_currentPage >= m_FaBaoList.Count - 4 )
        {
        }
    }

    public void nextFaobao()
    {
        // Example: with 10 entries the start index runs from 0 to 6. With 4 or fewer entries the
        // bound is at most 0, so the page never advances.
        if ( m_currentPage < m_FaBaoList.Count - 4 )
        {
            m_currentPage++;
            m_Broad.UpPageData();
            // Moving a page hides the selection marker, because the highlighted slot no longer
            // shows the same entry.
            Get().m_Broad.m_SelGO.SetActiveRecursively( false );
            if ( m_currentPage >= m_FaBaoList.Count - 4 )
            {
            }
        }
    }

    public void previousFaobao()
    {
        // Mirror of nextFaobao: the page stops at 0, and each step refreshes the board and hides
        // the marker.
        if ( m_currentPage > 0 )
        {
            m_currentPage--;
            m_Broad.UpPageData();
            Get().m_Broad.m_SelGO.SetActiveRecursively( false );
            if ( m_currentPage <= 0 )
            {
            }
        }
    }

    public void setProtectFaBao( int index )
    {
        m_Broad.SetProtectFaBao( index );
    }

    //
    // 从法宝界面跳转到伙伴界面
    //
    public void OpenPartnerFromFaBao()
    {
        // Opens the general screen in OPEN_HUFA mode only when a FaBao is selected; otherwise
        // nothing happens.
        if ( m_currentselectFaBao == null )
        {
        }
        else
        {
            GeneralManager.Get().Show( true, EM_OPENTYPE.OPEN_HUFA );
        }
    }

    public void UpdataProjectPartner()
    {
        if ( m_Broad != null )
        {
            m_Broad.UpDataHuFaBroad();
        }
    }

    public void TakeOffProjectPartner()
    {
    }

    //
    //给一次锻造使用的升级按钮方法
    //
    public void OpenUpDir()
    {
        if ( m_currentselectFaBao == null )
        {
        }
        else
        {
            // Shows the upgrade panel only when a FaBao is selected.
            m_Broad.m_UpDirection.SetActiveRecursively( true );
        }
    }

    public void UseItemAddLuck( byte UseItmeType )
    {
        // Both the selected FaBao and the target must be set; otherwise flow word 10487 is shown
        // and nothing is sent.
        if ( m_currentselectFaBao == null || m_currentDirFao == null )
        {
            ScreenFlowWordMgr.Get().Add( 10487 );
            return;
        }

        LevelUpFaBaoMsg msg = new LevelUpFaBaoMsg();
        msg.guid = m_currentselectFaBao.m_guid;
        // The target is sent by its item number cast to int, not by guid.
        msg.destitemnumber = (int)m_currentDirFao.m_itemNumber;
        msg.useitemtype = UseItmeType;
        msg.Send();
    }

    public string GetNewAttText( short type )
    {
        // Type 0 returns the literal "none". Each listed enum value maps to dictionary text 10380
        // through 10399 in case order, and any other value returns null.
        if ( type == 0 ) return "none";
        string str = null;
        switch ( (BpTrumpExtraAddAttr)type )
        {
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_SHIXUE:
                str = GameUI.Get().GetDicText( 10380 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_SHENYOU:
                str = GameUI.Get().GetDicText( 10381 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_POZHU:
                str = GameUI.Get().GetDicText( 10382 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_HOUPU:
                str = GameUI.Get().GetDicText( 10383 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_POFANG:
                str = GameUI.Get().GetDicText( 10384 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_CHAIZHAO:
                str = GameUI.Get().GetDicText( 10385 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_WEIYA:
                str = GameUI.Get().GetDicText( 10386 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JINGHUN:
                str = GameUI.Get().GetDicText( 10387 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JIYUN:
                str = GameUI.Get().GetDicText( 10388 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_MIAOSHA:
                str = GameUI.Get().GetDicText( 10389 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_GANGTI:
                str = GameUI.Get().GetDicText( 10390 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_FENGMANG:
                str = GameUI.Get().GetDicText( 10391 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_TAOHUI:
                str = GameUI.Get().GetDicText( 10392 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_JINGTIAN:
                str = GameUI.Get().GetDicText( 10393 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_MIAOYIN:
                str = GameUI.Get().GetDicText( 10394 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_PUDU:
                str = GameUI.Get().GetDicText( 10395 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_YUANZHENG:
                str = GameUI.Get().GetDicText( 10396 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_GUANGSHI:
                str = GameUI.Get().GetDicText( 10397 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_XIAOYAO:
                str = GameUI.Get().GetDicText( 10398 );
                break;
            case BpTrumpExtraAddAttr.BP_TRUMP_EXTRA_ATTR_CHUZHI:
                str = GameUI.Get().GetDicText( 10399 );
                break;
        }
        return str;
    }
    public void ClearComposeLuck()
    {
        m_UseComposeItemLuck = 0;
        m_UseComposeFriendLevel = 0;
        m_UseComposeFriendGuid = -1;
        // Color.clear makes the luck label transparent rather than removing it.
        m_Broad.m_ComposeLuckValue.color = Color.clear;
        m_Broad.ClearAddValue();
    }
    public void ComposeFaBao()
    {
        // Compose needs both raws; m_currentRawR is not sent.
        if ( m_currentRawA == null || m_currentRawB == null )
        {
            ScreenFlowWordMgr.Get().Add( 24033 );
            return;
        }
        FaBaoComposeMsg msg = new FaBaoComposeMsg();
        msg.m_FaBaoA = m_currentRawA.m_guid;
        msg.m_FaBaoB = m_currentRawB.m_guid;
        msg.m_item1 = m_ComposeItemNum[0];
        msg.m_item2 = m_ComposeItemNum[1];
        msg.m_item3 = m_ComposeItemNum[2];
        msg.m_friendguid = m_UseComposeFriendGuid;
        msg.Send();
    }
    public void ComposeFaBaoCallBack()
    {
        // After a successful compose only the selection and raws A and B are cleared; the luck and
        // friend fields remain.
        ScreenFlowWordMgr.Get().Add( 10514 ); //合成成功！~
        m_currentselectFaBao = null;
        m_currentRawA = null;
        m_currentRawB = null;
    }
    public void ClearComposeData()
    {
        m_currentRawA = null;
        m_currentRawB = null;
        m_currentRawR = null;
        m_UseComposeFriendGuid = -1;
        m_UseComposeItemLuck = 0;
        // ResetCompose runs first, then ClearComposeLuck, which also zeroes the friend level and
        // clears the board's added values.
        m_Broad.ResetCompose();
        ClearComposeLuck();
    }

    public void ClearFriendHelp()
    {
        m_UseComposeFriendLevel = 0;
        m_UseComposeFriendGuid = -1;
        m_Broad.ClearFriendHelp();
    }

    /// <summary>
    ///  使用十连锻造
    /// </summary>
    public void UseTenTimes( byte type )
    {
        // The item number comes from the board's upgrade button at index type, and the count is
        // taken from the bag. With fewer than 10, a blocking popup offers the shop through
        // GoToToShop, registered as m_Function2.
        if ( BagManager.Get().GetTypeItemCountInBag( (int)m_Broad.m_UpItemlist[type].GetComponent<FaBaoItemButton>().m_myitem.m_itemNumber ) < 10 )
        {
            Deploy struTemp = new Deploy();
            struTemp.m_bIsFoibidOtherOperate = true;
            struTemp.m_sCenterNotice = GameUI.Get().GetDicText( 10406 ); //"道具数量不足10个,可以到商店领取此类型的道具"
            struTemp.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            struTemp.m_sButText1 = GameUI.Get().GetDicText( 25016 );//"确定";
            struTemp.m_sButText2 = GameUI.Get().GetDicText( 10120 ); //"取消";
            struTemp.m_Function2 = GoToToShop;
            Popbox2Manager.Get().Show( struTemp, true );

        }
        else
        {
            UseType = type;
            // numType is static on LevelUpFaBaoMsg. Example: type 0 sends useitemtype 1.
            LevelUpFaBaoMsg.numType = 2;
            UseItemAddLuck( (byte)( UseType + 1 ) );
        }
    }
    //跳转到商店
    private void GoToToShop( bool s )
    {
        // The bool argument is ignored; this screen is hidden before the shop opens on its
        // hot-sale tab.
        Get().Show( false );
        ShopManager.Get().Show( true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE );
    }
    public void SendManyTime()
    {
        // The mask is active only for the length of this call, around one request built from the
        // stored UseType.
        m_Broad.m_MaskObj.SetActiveRecursively( true );
        UseItemAddLuck( (byte)( UseType + 1 ) );
        m_Broad.m_MaskObj.SetActiveRecursively( false );
    }
    /// <summary>
    /// Resets lists, page and ids; raws A, B and R, m_newFaBao, UseType and m_currAttType keep
    /// their values.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        if ( m_FaBaoList.Count != 0 ) { m_FaBaoList.Clear(); }
        if ( m_FaBaoInBagAndStroe.Count != 0 ) { m_FaBaoInBagAndStroe.Clear(); }
        m_currentPage = 0;
        m_currentselectFaBao = null;
        m_currentDirFao = null;
        m_currparnterIndex = -2;
        m_currAttValue = 0;
        m_UseComposeItemLuck = 0;
        m_UseComposeFriendLevel = 0;
        m_UseComposeFriendGuid = -1;
        m_otherattIndex = -1;
    }
}
