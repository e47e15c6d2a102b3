/// <summary>
/// Asks which maps of an area type can be entered.
/// </summary>
public class QueryValidMapListMsg : NetMsg
{
	public int m_AreaType;

	public QueryValidMapListMsg()
	{
		m_ID = 3004;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_AreaType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new QueryValidMapListMsg();
	}
}
