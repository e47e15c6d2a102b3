/// <summary>
/// The buffs an object has now (the answer to SendSeeOtherBuffListMsg): buff ids of the buff
/// table with the seconds left. Each is put on the object afresh, so the target panel shows it.
/// </summary>
public class RecvBuffListMsg : NetMsg
{
    long m_GUID;
    int[] m_BuffID;
    int[] m_TimeSpan;

    public RecvBuffListMsg()
    {
        m_ID = 3130;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvBuffListMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_GUID);
        if (obj == null)
        {
            return;
        }
        for (int i = 0; i < m_BuffID.Length; i++)
        {
            obj.DelBuf(m_BuffID[i]);
            obj.AddBuff(m_BuffID[i], m_TimeSpan[i]);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        short count = NetMsg.UnFormatShort();
        m_BuffID = new int[count];
        m_TimeSpan = new int[count];
        for (int i = 0; i < count; i++)
        {
            m_BuffID[i] = NetMsg.UnFormatInt();
            m_TimeSpan[i] = NetMsg.UnFormatInt();
        }
        NetMsg.EndUnFormat();
    }
}
