/// <summary>
/// Takes the prize of a day of the series login (road to the west), counted from 1.
/// </summary>
public class SendGETSERIESLOGINAWARD : NetMsg
{
	public byte m_Day;

	public SendGETSERIESLOGINAWARD()
	{
		m_ID = 3261;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_Day);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendGETSERIESLOGINAWARD();
	}
}
