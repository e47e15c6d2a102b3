/*
 * Decodes a GUID and VIP level. When the GUID is the player's, it stores the level on the player
 * and on m_FenShen and refreshes the views that show it: the m_FenShen name board, muster board,
 * VIP board, titles, shop goods, loop-task label, strength display and MapManager's SetVim.
 * Messages for other GUIDs are ignored.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class RecvVipLevelUp : NetMsg
{
    private long m_MusterGUID;
    private int viplv;

    public RecvVipLevelUp()
    {
        this.m_ID = 0x340;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvVipLevelUp();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.m_MusterGUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.SetVipLv(this.viplv);
            if (GameMain.m_sGameMain.m_Me.m_FenShen != null)
            {
                GameMain.m_sGameMain.m_Me.m_FenShen.SetVipLv(this.viplv);
                if (GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad != null)
                {
                    // A board without the UIVipLevel widget is destroyed and recreated as the VIP
                    // bar type, with its name, rank colour and visibility restored. This gives the
                    // SetVipLevel call below a widget to write to.
                    if (GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.UIVipLevel == null)
                    {
                        GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.Destroy();
                        GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad = BloodBarBoardManager.Get().CreateBloodBar(BloodBarBoardManager.BloodBarType.VIP);
                        GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.name = GameMain.m_sGameMain.m_Me.m_FenShen.GetBoardName();
                        Color rankColor = GameMain.m_sGameMain.m_Me.m_FenShen.GetRankColor();
                        GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.SetNameColor(rankColor);
                        GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.active = true;
                    }
                    GameMain.m_sGameMain.m_Me.m_FenShen.m_BillBorad.SetVipLevel(this.viplv);
                }
            }
            // Only the muster board and shop board are null-checked here. The shop goods are
            // re-tagged only while the shop's GameObject is active.
            if (MusterManager.Get().mbd != null)
            {
                MusterManager.Get().mbd.SetVipLv();
            }
            VipBoardManager.Get().refresh();
            GameUI.Get().OnInitChengHao();
            if ((ShopManager.Get().m_Broad != null) && ShopManager.Get().m_Broad.gameObject.active)
            {
                ShopManager.Get().m_Broad.UpdateGoodsByTag();
            }
            LoopTaskManager.Get().SetRefreshLabel();
            LunHuiShiLianManager.Get().UpdateStrengthShow();
            MapManager.Get().SetVim();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_MusterGUID = NetMsg.UnFormatInt64();
        this.viplv = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
