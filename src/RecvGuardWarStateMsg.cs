/// <summary>
/// The three cities' guard wars (Chang'an, Baoxiang, Nver, in GuardWarSceneType order): each one's
/// state and its seconds left, sent on entering and when a war of the player's ends. The board's
/// time line counts them down.
/// </summary>
public class RecvGuardWarStateMsg : NetMsg
{
    private GuardWarInstanceState[] m_States = new GuardWarInstanceState[3];
    private int[] m_Seconds = new int[3];

    public RecvGuardWarStateMsg()
    {
        m_ID = 3230;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvGuardWarStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        for (int i = 0; i < m_States.Length; i++)
        {
            GuardWarManager.Get().m_IsBeginRemainTime[i] = m_States[i];
            GuardWarManager.Get().m_DefendWarNowRemainTimeList[i] = m_Seconds[i];
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        for (int i = 0; i < m_States.Length; i++)
        {
            m_States[i] = (GuardWarInstanceState)NetMsg.UnFormatByte();
            m_Seconds[i] = NetMsg.UnFormatInt();
        }
        NetMsg.EndUnFormat();
    }
}
