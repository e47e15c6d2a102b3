/// <summary>
/// Asks for the three honour leaderboards (power, partner, wealth) when their board opens; the
/// server answers with RecvHonourListMsg.
/// </summary>
public class SendHonourListMsg : NetMsg
{
    public SendHonourListMsg()
    {
        m_ID = 3203;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new SendHonourListMsg();
    }
}
