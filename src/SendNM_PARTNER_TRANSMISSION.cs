/// <summary>
/// Makes the transmission from one partner to another
/// (RecvNM_PARTNER_TRANSMISSIONRESULT).
/// </summary>
public class SendNM_PARTNER_TRANSMISSION : NetMsg
{
	public int m_iSrcId;

	public int m_iTargetId;

	public SendNM_PARTNER_TRANSMISSION()
	{
		m_ID = 3174;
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
		return new SendNM_PARTNER_TRANSMISSION();
	}
}
