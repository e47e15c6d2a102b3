/*
 * Decodes an upgrade result byte, an ID and a soul value into public fields, read in that order.
 */
using System;

public class RecvUpArmMsg : NetMsg
{
    public int m_iArmId;
    public byte m_byUpRes = 0;//0,升阶成功 2,战功不足 1,等级不足 3,已到顶级
    public int m_Soul;

    public RecvUpArmMsg()
    {
        m_ID = 745;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvUpArmMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The result byte comes before the ID on the wire, so the fields' declaration order does
        // not match the read order.
        m_byUpRes = NetMsg.UnFormatByte();
        m_iArmId = NetMsg.UnFormatInt();
        m_Soul = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }

}
