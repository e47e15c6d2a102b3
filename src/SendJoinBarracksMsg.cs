/// <summary>
/// Joins a barracks (race 1 ren, 2 xian, 3 yao), or 0 to let the server pick one at random. The
/// reply is RecvJoinBarracksMsg (774).
/// </summary>
public class SendJoinBarracksMsg : NetMsg
{
	public byte m_RaceID;

	public SendJoinBarracksMsg()
	{
		m_ID = 773;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_RaceID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendJoinBarracksMsg();
	}
}
