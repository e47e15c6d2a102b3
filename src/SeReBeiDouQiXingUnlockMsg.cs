/// <summary>
/// Unlocks a BeiDouQiXing star position.
/// </summary>
public class SeReBeiDouQiXingUnlockMsg : NetMsg
{
	public int posid;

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
}
