/// <summary>
/// Overwrites seven star entries in BeiDouQiXingManager.m_starAttrList, reading an exclusive
/// partner id, a current partner id and an attribute value for each, in that order. After parsing,
/// an open manager is closed through InitClose.
/// </summary>
public class RecvBeiDouQiXingInfoMsg : NetMsg
{
    public RecvBeiDouQiXingInfoMsg()
    {
        m_ID = 1232;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvBeiDouQiXingInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        //确保拿到的是新数据
        if (BeiDouQiXingManager.Get().m_isOpen)
        {
            BeiDouQiXingManager.Get().InitClose();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Exactly seven triples are read. m_starAttrList must already hold at least seven entries,
        // or the indexing fails partway through the message.
        for (int i = 0; i < 7;i++ )
        {
            BeiDouQiXingManager.Get().m_starAttrList[i].m_exclusivePartnerID = NetMsg.UnFormatInt();
            BeiDouQiXingManager.Get().m_starAttrList[i].m_currentPartnerID = NetMsg.UnFormatInt();
            BeiDouQiXingManager.Get().m_starAttrList[i].m_attributeValue = NetMsg.UnFormatInt();
        }

        NetMsg.EndUnFormat();
    }
}
