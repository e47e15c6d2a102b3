/// <summary>
/// Asks for the sky activity's entry time; sent when its cover board opens.
/// </summary>
public class SendSkyEnterTimeMsg : NetMsg
{
	public SendSkyEnterTimeMsg()
	{
		m_ID = 3086;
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
		return new SendSkyEnterTimeMsg();
	}
}
