/// <summary>
/// Refreshes the partner of a BeiDouQiXing star position, for an item or YuanBao.
/// </summary>
public class SeReBeiDouQiXingRefreshPartnerMsg : NetMsg
{
	public int posid;

	public SeReBeiDouQiXingRefreshPartnerMsg()
	{
		m_ID = 3012;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(posid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReBeiDouQiXingRefreshPartnerMsg();
	}
}
