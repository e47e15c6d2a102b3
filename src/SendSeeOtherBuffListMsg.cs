/// <summary>
/// Asks for the buffs of the selected target.
/// </summary>
public class SendSeeOtherBuffListMsg : NetMsg
{
	public long m_i64GUID;

	public SendSeeOtherBuffListMsg()
	{
		m_ID = 3080;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_i64GUID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendSeeOtherBuffListMsg();
	}
}
