/// <summary>
/// Resets the hell activity.
/// </summary>
public class SendHellReSetMsg : NetMsg
{
	public int m_iReSetIndex;

	public SendHellReSetMsg()
	{
		m_ID = 3035;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// m_iReSetIndex is the whole body, one int after the header. A new or cloned instance
		// sends 0 unless the index is set.
		NetMsg.FormatInt(m_iReSetIndex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendHellReSetMsg();
	}
}
