/// <summary>
/// Asks for the series-login state shown on the road-to-west board.
/// </summary>
public class SendREQUESTSERIESLOGINSTATE : NetMsg
{
	public SendREQUESTSERIESLOGINSTATE()
	{
		m_ID = 3077;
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
		return new SendREQUESTSERIESLOGINSTATE();
	}
}
