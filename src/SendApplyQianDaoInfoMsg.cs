/// <summary>
/// Asks for the daily sign-in state; sent each time the sign-in board opens.
/// </summary>
public class SendApplyQianDaoInfoMsg : NetMsg
{
	public SendApplyQianDaoInfoMsg()
	{
		m_ID = 3017;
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
		return new SendApplyQianDaoInfoMsg();
	}
}
