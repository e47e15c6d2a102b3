/// <summary>
/// Keeps (1) or drops (0) the result of the last training try.
/// </summary>
public class SendNM_SPC_NEWTRAINSAVE : NetMsg
{
	public int iDestRoleID;

	public byte isSave;

	public SendNM_SPC_NEWTRAINSAVE()
	{
		m_ID = 3060;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(iDestRoleID);
		NetMsg.FormatByte(isSave);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_NEWTRAINSAVE();
	}
}
