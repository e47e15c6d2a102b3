/*
 * Decodes a result code, a fresh four-entry m_YuHuaList and a total time. On code 0, Execute calls
 * PartnerYuHua, shows a success text and resets every general's m_bIsYuHua by membership in the
 * list. Codes 1 to 4 show a dictionary text each.
 */
using System;
using System.Security.Cryptography;

public class RecvWingYuHuaMsg : NetMsg
{
    private byte m_bErr;
    private int m_SurplusTime;
    private int m_TotalTime;

    public RecvWingYuHuaMsg()
    {
        this.m_ID = 0x438;
        this.m_MsgLen = 0;
        this.m_Secret = 0x7b;
    }

    public override NetMsg Clone()
    {
        return new RecvWingYuHuaMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        if (this.m_bErr != 0)
        {
            if (this.m_bErr == 1)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2888), 0);
            }
            else if (this.m_bErr == 2)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2889), 0);
            }
            else if (this.m_bErr == 3)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x288a), 0);
            }
            else if (this.m_bErr == 4)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x288b), 0);
            }
        }
        else
        {
            WingManager.Get().PartnerYuHua(this.m_TotalTime);
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(0x2887), 0);
            // Only the success path re-flags the generals, even though parsing has already
            // replaced the list.
            foreach (DataGeneral general in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
            {
                bool flag = false;
                foreach (int yuHuaId in WingManager.Get().m_data.m_YuHuaList)
                {
                    if (general.m_iGeneralId == yuHuaId)
                    {
                        flag = true;
                        break;
                    }
                }
                general.m_bIsYuHua = flag ? ((byte) 1) : ((byte) 0);
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_bErr = NetMsg.UnFormatByte();
        // The shared list is replaced during parsing whatever the code, so failure replies
        // overwrite it as well.
        WingManager.Get().m_data.m_YuHuaList.Clear();
        for (int i = 0; i < 4; i++)
        {
            int item = NetMsg.UnFormatInt();
            WingManager.Get().m_data.m_YuHuaList.Add(item);
        }
        this.m_TotalTime = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
