/// <summary>
/// Claims the online-time award.
/// </summary>
public class OnLineAwardResultMsg : NetMsg
{
	public OnLineAwardResultMsg()
	{
		m_ID = 3002;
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
		return new OnLineAwardResultMsg();
	}
}
