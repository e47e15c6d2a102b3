/// <summary>
/// Signs up for the sky activity.
/// </summary>
public class SendSkyEnterMsg : NetMsg
{
	public SendSkyEnterMsg()
	{
		m_ID = 3085;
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
		return new SendSkyEnterMsg();
	}
}
