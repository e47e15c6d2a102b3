/// <summary>
/// Puts a partner on a BeiDouQiXing star position; partner id 0 clears the position.
/// </summary>
public class SeReBeiDouQiXingChangePartnerMsg : NetMsg
{
	public int posid;

	public int partnerid;

	public SeReBeiDouQiXingChangePartnerMsg()
	{
		m_ID = 3011;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(posid);
		NetMsg.FormatInt(partnerid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReBeiDouQiXingChangePartnerMsg();
	}
}
