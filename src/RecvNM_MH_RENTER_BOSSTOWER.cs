/*
 * Consumes the enter-boss-tower reply. After the header it reads one status byte and does nothing
 * for any value, so the message only moves the reader forward and closes it.
 */
using UnityEngine;
/// <summary>
/// 进入boss塔消息
/// </summary>
public class RecvNM_MH_RENTER_BOSSTOWER : NetMsg
{
    public RecvNM_MH_RENTER_BOSSTOWER()
    {
        m_ID = 731;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvNM_MH_RENTER_BOSSTOWER();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte success = NetMsg.UnFormatByte();
        if (success == 0)
        {
        }
        NetMsg.EndUnFormat();
    }

}
