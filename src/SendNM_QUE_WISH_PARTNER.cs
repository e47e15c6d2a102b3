/// <summary>
/// Makes a wish at the wish pool: its kind, once or ten times.
/// </summary>
public class SendNM_QUE_WISH_PARTNER : NetMsg
{
	public GAME_SIG m_ShangXiangType;

	public int m_ShangXiangCount;

	public SendNM_QUE_WISH_PARTNER()
	{
		m_ID = 3056;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte((byte)m_ShangXiangType);
		NetMsg.FormatInt(m_ShangXiangCount);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_QUE_WISH_PARTNER();
	}
}
