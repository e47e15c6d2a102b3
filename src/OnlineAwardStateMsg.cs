/// <summary>
/// Asks for the online-award state; sent each time the online-award board opens.
/// </summary>
public class OnlineAwardStateMsg : NetMsg
{
	// Reset to 0 on reconnect (ReconnectResetUI).
	public static int m_Count;

	public OnlineAwardStateMsg()
	{
		m_ID = 3003;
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
		return new OnlineAwardStateMsg();
	}
}
