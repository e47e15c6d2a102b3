/*
 * Routes each click on a partner-panel button to a manager call, choosing the action by the name
 * of the clicked GameObject. Most actions act on the current selection, read from
 * GeneralBroad.s_SelItem or GeneralBroad.s_iCurSelId, so a selection is expected before those
 * buttons are pressed. Several cases first check that GeneralManager's board exists and otherwise
 * do nothing. Some cases hide this panel and open another one, such as the wing or BeiDouQiXing
 * panel.
 */
using UnityEngine;


public class GeneralBut : DragWinProc
{
    void OnClick()
    {
        // The scene object's name is the only key, so renaming a button in the scene disconnects
        // it, and names not listed here are ignored.
        switch (gameObject.name)
        {
            case "Button(close)":
                {
                    GeneralManager.Get().Show(false);
                    // Closing this panel also closes the SanGong board, but only when that board
                    // exists and is currently active.
                    if (SanGongManager.Get().m_SanGongBroad != null && (SanGongManager.Get().m_SanGongBroad).gameObject.active)
                    {
                        SanGongManager.Get().m_SanGongBroad.SendCloseMsg((int)EM_WinCloseWay.AnHand);
                    }
                }
                break;
            case "Button(zhaomu)":
                {
                    GeneralManager.Get().SendZhaoMu();
                }
                break;
            case "Button(train)":
                {
                    // Reads the id from s_SelItem, so an item must already be selected when this
                    // button is pressed.
                    NewTrainManager.Get().Show(GeneralBroad.s_SelItem.m_iGeneralId);
                }
                break;
            case "Affirm Button":
                {
                    NewTrainManager.Get().DealOkBtn();
                }
                break;
            case "Giveup Button":
                {
                    NewTrainManager.Get().DealGiveupBtn();
                }
                break;
            case "Button(shangzhen)":
                {
                    GeneralManager.Get().SendShangXiaZhen();
                }
                break;
            case "Button(sangong)":
                {
                    SanGongManager.Get().SetFriendId(GeneralBroad.s_SelItem.m_iGeneralId);
                }
                break;
            case "Checkbox(hunpo)":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().m_Broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERALSOUL, true);
                    }
                }
                break;
            case "Checkbox(liewei)":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().m_Broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERAL, true);
                    }
                }
                break;
            case "Checkbox(team)":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().m_Broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_TEAM, true);
                    }
                }
                break;
            case "Button(up)":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        // Passes 0 for the up button and 1 for the down button.
                        GeneralManager.Get().m_Broad.Roll(0);
                    }
                }
                break;
            case "Button(down)":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().m_Broad.Roll(1);
                    }
                }
                break;
            case "Button(HuFa)":
                {
                    // The check is on the board, but the request itself is sent through the
                    // manager.
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().SendHuFa();
                    }
                }
                break;
            case "Button(YuHua)":

                // The request is allowed only when none of the three flags of the selected partner
                // equals 1. The id must be a key in m_GeneralDic, because the dictionary indexer
                // throws when the key is missing.
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[GeneralBroad.s_iCurSelId].m_bIsHuFa != 1 &&
                    GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[GeneralBroad.s_iCurSelId].m_byIsArrange != 1 &&
                    GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[GeneralBroad.s_iCurSelId].m_bIsShangWei != 1)
                {
                    // The message pairs the wing slot currently selected in WingManager with the
                    // selected partner id. The panels are swapped right after sending, without
                    // waiting for any reply.
                    SendWingYuHuaMsg msg = new SendWingYuHuaMsg();
                    msg.m_index = WingManager.Get().m_iCurSelIndex;
                    msg.m_PartnerID = GeneralBroad.s_iCurSelId;
                    msg.Send();
                    GeneralManager.Get().Show(false);
                    WingManager.Get().Show(true);
                }
                else
                {
                    // When the partner is blocked by one of the flags, dictionary text 10378 is
                    // shown as a floating message instead.
                    ScreenFlowWordMgr.Get().Add(10378);
                }
                break;
            case "Button(ShangWei)":
                BeiDouQiXingManager.Get().ShangWei(GeneralBroad.s_iCurSelId);
                break;
            case "Model":
                {
                    if (GeneralManager.Get().m_Broad != null)
                    {
                        GeneralManager.Get().m_Broad.LookYuanDetial(true);
                    }
                }
                break;
            case "Button(xinxi)":
                {
                    BreakThroughManager.Get().Show(GeneralBroad.s_SelItem.m_iGeneralId);
                }
                break;
            case "Button(beidouqixing)":
                // Level gate: below m_openLevel, dictionary text 10055 is shown with the open
                // level filled in as its {0} argument.
                if (GameMain.m_sGameMain.m_Me.GetLevel() < BeiDouQiXingManager.Get().m_openLevel)
                {
                    ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10055), BeiDouQiXingManager.Get().m_openLevel), 0);
                }
                else
                {
                    GeneralManager.Get().Show(false);
                    BeiDouQiXingManager.Get().Show(true);
                }
                break;
        }


    }

}
