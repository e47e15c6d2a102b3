/// <summary>
/// Challenges another player: type 1 a player named here (or by guid), type 0 the whole server
/// (any player may answer; RecvNewChallengeMsg announces it with type 0).
/// </summary>
public class SendApplyChallengeMsg : NetMsg
{
	public byte m_type;

	public long m_Guid;

	public string m_Name;

	public SendApplyChallengeMsg()
	{
		m_ID = 3099;
		m_MsgLen = 0;
		m_Secret = 199;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_type);
		NetMsg.FormatInt64(m_Guid);
		NetMsg.FormatString(m_Name);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendApplyChallengeMsg();
	}
}
