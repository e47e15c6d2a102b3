/*
 * Decodes one drop offered for rolling, made up of slot index, item id, count and remaining time,
 * and forwards the four ints unchanged to LunHuiShiLianRollItemManager.RecvDropItem.
 */
using System;

public class RecvLHSLRollItemInfoMsg : NetMsg
{
    int index;
    int itemid;
    int itemcount;
    int remaintime;

    public RecvLHSLRollItemInfoMsg()
    {
        m_ID = 1057;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLRollItemInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        LunHuiShiLianRollItemManager.Get().RecvDropItem(index, itemid, itemcount, remaintime);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The order of these reads fixes the wire layout, and swapping two of them would pass each
        // value into the wrong RecvDropItem argument.
        index = UnFormatInt();
        itemid = UnFormatInt();
        itemcount = UnFormatInt();
        remaintime = UnFormatInt();
        EndUnFormat();
    }
}
