/// <summary>
/// The result of a training try (SendNM_SPC_NEWTRAINTRY): whose attributes were rolled (-1 the
/// player, else a partner's id) and the change of life, attack, defence and roar that keeping it
/// would make.
/// </summary>
public class RecvNM_SPC_NEWTRAINTRYRESULT : NetMsg
{
    int m_iDestId;
    int[] m_AddData = new int[4];

    public RecvNM_SPC_NEWTRAINTRYRESULT()
    {
        m_ID = 3170;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_SPC_NEWTRAINTRYRESULT();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        NewTrainManager.Get().ShowTrainAttr(m_iDestId, m_AddData[0], m_AddData[1], m_AddData[2], m_AddData[3]);
        NewTrainManager.Get().UpdateDanLabel();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_iDestId = NetMsg.UnFormatInt();
        for (int i = 0; i < m_AddData.Length; i++)
        {
            m_AddData[i] = NetMsg.UnFormatInt();
        }
        NetMsg.EndUnFormat();
    }
}
