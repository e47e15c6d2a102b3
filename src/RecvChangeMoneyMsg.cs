/// <summary>
/// Applies a full currency snapshot to the local player. It reads nine values and, if the tip flag
/// is 1, shows gain or loss text for gold, yuanbao, yuanqi and fame by comparing each received
/// total with the stored one. It then stores the totals, may fire a newcomer guide step, and
/// refreshes any open bag, shop, athletics, muster, VIP and sky-activity views. The tips must run
/// before the stores, since each difference uses the old stored value.
/// </summary>
public class RecvChangeMoneyMsg : NetMsg
{
    private int m_iGold;
    private int m_iYuanBao;
    private int m_i32Credits;
    private int m_iZhengQi;
    private int m_iCense;
    private int m_iCurChongZhiMoney;
    private int m_iYuanQi;
    /// <summary>
    /// Any value other than 1 suppresses all of the gain and loss messages.
    /// </summary>
    private byte m_iShowTip;
    private int m_iFame;

    public RecvChangeMoneyMsg()
    {
        m_ID = 99;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChangeMoneyMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_iShowTip == 1)
        {
            // Example: stored gold 500 and received 650 give 150, so the gain text shows 150.
            // Received 400 gives -100, and the loss text shows 100 after negation. Equal totals
            // show nothing.
            int t_iGold = m_iGold - GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold;
            if (t_iGold > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10089), t_iGold));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10090), t_iGold));
            }
            else if (t_iGold < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10091), -t_iGold));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10092), -t_iGold));
            }
            // Yuanbao is compared with m_MallMoney, which is also where the received yuanbao is
            // stored below.
            int t_iYuanBao = m_iYuanBao - GameMain.m_sGameMain.m_Me.m_PlayerData.m_MallMoney;
            if (t_iYuanBao > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10093), t_iYuanBao));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10094), t_iYuanBao));
            }
            else if (t_iYuanBao < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10095), -t_iYuanBao));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10096), -t_iYuanBao));
            }

            // Yuanqi follows the same gain, loss or silent rule as gold.
            int t_iYuanQi = m_iYuanQi - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi;

            if (t_iYuanQi > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10101), t_iYuanQi));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10102), t_iYuanQi));
            }
            else if (t_iYuanQi < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10103), -t_iYuanQi));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10104), -t_iYuanQi));
            }

            // Credits, cense and the recharge amount show no tips; only these four currencies do.
            int t_iFame = m_iFame - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame;
            if (t_iFame > 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(50009), t_iFame));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(50010), t_iFame));
            }
            else if (t_iFame < 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(50014), -t_iFame));
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(50015), -t_iFame));
            }
        }

        // Fame is stored below; the guide check reads the received fame from this message.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold = m_iGold;
        // If these stores were moved above the tip block, every difference would come out as zero.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_MallMoney = m_iYuanBao;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iJiFen = m_i32Credits;

        // All three conditions must hold, so a received fame of 3, another map type or any other
        // newcomer index skips the guide step.
        if (m_iFame >= 4
            && GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY 
            && GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 29)//有足够声望
        {
            NewComerGuideManager.Get().Guide(43, 1);
        }


        // Cense, yuanqi and fame are written only after the guide check.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCense = m_iCense;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi = m_iYuanQi;
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame = m_iFame;

        // Each panel refresh is guarded by a null check, so a missing board is skipped without
        // failing the rest of the update.
        if (BagManager.Get().mbd != null)
        {
            BagManager.Get().mbd.ChangeMoney();
        }

        if (ShopManager.Get().m_Broad != null)
        {
            ShopManager.Get().m_Broad.ChangeMoney();
        }

        if (AthleticsHonourManager.Get().m_Broad != null)
        {
            AthleticsHonourManager.Get().m_Broad.ChangeMoney();
        }

        if (MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.UpdateData();
        }

        MainManager.Get().SetChongzhiSprite();

        // The recharge amount is stored after SetChongzhiSprite has run and before refreshMoney is
        // called.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney = m_iCurChongZhiMoney;

        VipBoardManager.Get().refreshMoney();

        SkyActivityCoverManager.Get().UpdateCurrentFame();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The read order must match the body exactly. The single tip byte sits between the yuanqi
        // int and the fame int.
        m_iGold = NetMsg.UnFormatInt();
        m_iYuanBao = NetMsg.UnFormatInt();
        m_i32Credits = NetMsg.UnFormatInt();
        m_iZhengQi = NetMsg.UnFormatInt();//材料1
        m_iCense = NetMsg.UnFormatInt();//材料2
        m_iCurChongZhiMoney = NetMsg.UnFormatInt();
        m_iYuanQi = NetMsg.UnFormatInt();
        m_iShowTip = NetMsg.UnFormatByte();
        m_iFame = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
