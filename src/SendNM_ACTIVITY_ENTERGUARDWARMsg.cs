/// <summary>
/// Enters the guard-war activity.
/// </summary>
public class SendNM_ACTIVITY_ENTERGUARDWARMsg : NetMsg
{
	public SendNM_ACTIVITY_ENTERGUARDWARMsg()
	{
		m_ID = 3043;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// Only the header is written. The enter request is carried by the message id alone and has no
	/// body.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_ACTIVITY_ENTERGUARDWARMsg();
	}
}
