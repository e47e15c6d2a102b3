/// <summary>
/// Chooses the supply for the DanGuard challenge.
/// </summary>
public class SendDanGuardSupplyMsg : NetMsg
{
	public byte iSupplyIndex;

	public SendDanGuardSupplyMsg()
	{
		m_ID = 3027;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(iSupplyIndex);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendDanGuardSupplyMsg();
	}
}
