/// <summary>
/// Intensifies an equipment; m_paytype 0 pays with the equipment money, 1 with money.
/// </summary>
public class SendNM_SPC_INTENSIFYITEM : NetMsg
{
	public long m_itemGuid;

	public byte m_paytype;

	public byte m_ReturnMoneyType;

	public byte m_FastType;

	public SendNM_SPC_INTENSIFYITEM()
	{
		m_ID = 3059;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_itemGuid);
		NetMsg.FormatByte(m_paytype);
		NetMsg.FormatByte(m_ReturnMoneyType);
		NetMsg.FormatByte(m_FastType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_INTENSIFYITEM();
	}
}
