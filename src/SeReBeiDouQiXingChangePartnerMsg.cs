/// <summary>
/// Puts a partner on a BeiDouQiXing star position; partner id 0 clears the position. The server
/// answers with the same message, the position and the partner now on it.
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

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		BeiDouQiXingManager.Get().ChangePartnerSuccess(posid, partnerid);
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
