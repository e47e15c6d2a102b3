/// <summary>
/// Claims the continuous-login reward.
/// </summary>
public class SendNM_GET_CONTINUOUS_REWARDMsg : NetMsg
{
	public SendNM_GET_CONTINUOUS_REWARDMsg()
	{
		m_ID = 3049;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// Header only. Claiming the reward takes no argument, so the message id alone carries the
	/// request.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_GET_CONTINUOUS_REWARDMsg();
	}
}
