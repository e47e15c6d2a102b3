/// <summary>
/// Signs in for the continuous-login reward.
/// </summary>
public class SendNM_SPC_SIGN_INMsg : NetMsg
{
	public SendNM_SPC_SIGN_INMsg()
	{
		m_ID = 3063;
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
		return new SendNM_SPC_SIGN_INMsg();
	}
}
