/// <summary>
/// Claims the cumulative-login award of a day.
/// </summary>
public class SendLeiJiLoginGetAwardMsg : NetMsg
{
	public byte m_Day;

	public SendLeiJiLoginGetAwardMsg()
	{
		m_ID = 3040;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_Day);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLeiJiLoginGetAwardMsg();
	}
}
