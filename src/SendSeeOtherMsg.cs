/// <summary>
/// Asks for another player's details; m_IsAthleticScene is 1 from the athletics scene.
/// </summary>
public class SendSeeOtherMsg : NetMsg
{
	public long m_guid;

	public byte m_IsAthleticScene;

	public SendSeeOtherMsg()
	{
		m_ID = 3081;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_guid);
		NetMsg.FormatByte(m_IsAthleticScene);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendSeeOtherMsg();
	}
}
