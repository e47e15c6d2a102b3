/// <summary>
/// Picks reward card 0 to 3.
/// </summary>
public class SendNM_CHOSECARDOK : NetMsg
{
	public byte index;

	public SendNM_CHOSECARDOK()
	{
		m_ID = 3046;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The card index is written as one byte after the header and is sent unchanged. A value
		// outside 0 to 3 goes out as it is.
		NetMsg.FormatByte(index);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_CHOSECARDOK();
	}
}
