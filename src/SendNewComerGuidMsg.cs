/// <summary>
/// Reports newcomer-guide progress.
/// </summary>
public class SendNewComerGuidMsg : NetMsg
{
	public int m_iGuidIndex;

	public SendNewComerGuidMsg()
	{
		m_ID = 3068;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The guide step index is the only body value. It is sent exactly as set, and is 0 when
		// left unset.
		NetMsg.FormatInt(m_iGuidIndex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNewComerGuidMsg();
	}
}
