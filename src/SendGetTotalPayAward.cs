/// <summary>
/// Claims the total-recharge award of the level shown.
/// </summary>
public class SendGetTotalPayAward : NetMsg
{
	public int m_Lv;

	public SendGetTotalPayAward()
	{
		m_ID = 3032;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_Lv);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendGetTotalPayAward();
	}
}
