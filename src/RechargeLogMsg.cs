/// <summary>
/// Tells the server the recharge panel was opened; sent before handing off to a platform's payment.
/// </summary>
public class RechargeLogMsg : NetMsg
{
	public RechargeLogMsg()
	{
		m_ID = 3006;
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
		return new RechargeLogMsg();
	}
}
