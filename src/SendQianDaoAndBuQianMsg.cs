/// <summary>
/// Signs in for a day of the month, or makes up a missed day.
/// </summary>
public class SendQianDaoAndBuQianMsg : NetMsg
{
	public byte m_day;

	public SendQianDaoAndBuQianMsg()
	{
		m_ID = 3073;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_day);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendQianDaoAndBuQianMsg();
	}
}
