/// <summary>
/// Leaves the challenge, from the challenge result panel.
/// </summary>
public class SendChallengeExitMsg : NetMsg
{
	public SendChallengeExitMsg()
	{
		m_ID = 3020;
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
		return new SendChallengeExitMsg();
	}
}
