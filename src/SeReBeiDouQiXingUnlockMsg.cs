/// <summary>
/// Unlocks a BeiDouQiXing star position.
/// The server answers with the same message: the position and its exclusive partner now.
/// </summary>
public class SeReBeiDouQiXingUnlockMsg : NetMsg
{
	public int posid;

	public int partnerid;

	public SeReBeiDouQiXingUnlockMsg()
	{
		m_ID = 3013;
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
		return new SeReBeiDouQiXingUnlockMsg();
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
