using System.Collections.Generic;

/// <summary>
/// The answer to SendSeeOtherMsg: the player asked for, as the server holds him (guid, name,
/// level, head) and his partners (general_main ids, the lineup first). The role view of another
/// player (RoleOtherManager) opens with him.
/// </summary>
public class RecvSeeOtherMsg : NetMsg
{
    long m_Guid;
    string m_Name;
    int m_Level;
    int m_Head;
    List<int> m_Partners = new List<int>();

    public RecvSeeOtherMsg()
    {
        m_ID = 3152;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSeeOtherMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        RoleOtherManager.Get().SetData(m_Guid, m_Name, m_Level, m_Head, m_Partners);
        RoleOtherManager.Get().Show(true);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Guid = NetMsg.UnFormatInt64();
        m_Name = NetMsg.UnFormatString();
        m_Level = NetMsg.UnFormatInt();
        m_Head = NetMsg.UnFormatInt();
        byte count = NetMsg.UnFormatByte();
        for (int i = 0; i < count; i++)
        {
            m_Partners.Add(NetMsg.UnFormatInt());
        }
        NetMsg.EndUnFormat();
    }
}
