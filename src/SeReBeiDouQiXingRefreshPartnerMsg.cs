/// <summary>
/// Refreshes the partner of a BeiDouQiXing star position, for an item or YuanBao.
/// The server answers with the same message: the position and its exclusive partner now.
/// </summary>
public class SeReBeiDouQiXingRefreshPartnerMsg : NetMsg
{
	public int posid;

	public int partnerid;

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

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		BeiDouQiXingManager.Get().ExclusivePartnerRefresh(posid, partnerid);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		posid = NetMsg.UnFormatInt();
		partnerid = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
