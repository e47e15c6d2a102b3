/*
 * Decodes a science upgrade result, an ID and a soul value, and updates the player's current soul
 * only when the result is 0.
 */
using System;

public class RecvUpScienceMsg : NetMsg
{
    public byte m_byUpRes = 0;//0,升级成功 2,没有足够的战功 1,等级不足3满级
    public int m_iScienceId;
    public int m_Soul;

    public RecvUpScienceMsg()
    {
        m_ID = 747;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvUpScienceMsg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Any nonzero result leaves the stored soul as it was, so a failed upgrade shows no
        // change.
        if (m_byUpRes == 0)
        {
            GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul = m_Soul;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_byUpRes = NetMsg.UnFormatByte();
        m_iScienceId = NetMsg.UnFormatInt();
        m_Soul = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
