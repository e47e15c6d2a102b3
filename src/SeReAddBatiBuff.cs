/// <summary>
/// Buys the Bati buff, whose YuanBao cost is globalconf heavenPalaceBatiCost.
/// </summary>
public class SeReAddBatiBuff : NetMsg
{
	public SeReAddBatiBuff()
	{
		m_ID = 3010;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReAddBatiBuff();
	}
}
