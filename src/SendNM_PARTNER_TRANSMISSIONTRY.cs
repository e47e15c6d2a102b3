/// <summary>
/// Asks what a transmission from one partner to another would make of the target
/// (RecvNM_PARTNER_TRANSMISSIONTRYRESULT).
/// </summary>
public class SendNM_PARTNER_TRANSMISSIONTRY : NetMsg
{
	public int m_iSrcId;

	public int m_iTargetId;

	public SendNM_PARTNER_TRANSMISSIONTRY()
	{
		m_ID = 3173;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_iSrcId);
		NetMsg.FormatInt(m_iTargetId);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_PARTNER_TRANSMISSIONTRY();
	}
}
