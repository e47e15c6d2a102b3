/// <summary>
/// Formats message 923: after the head it writes m_type as a byte, m_Guid as a 64-bit int and m_Res
/// as a byte, in that order.
/// </summary>
public class SendAcceptChallengeMsg : NetMsg
{
	public byte m_type;

	public long m_Guid;

	public byte m_Res;

	public SendAcceptChallengeMsg()
	{
		m_ID = 923;
		m_MsgLen = 0;
		m_Secret = 199;
	}

	public override NetMsg Clone()
	{
		return new SendAcceptChallengeMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		base.FormatHead();
		NetMsg.FormatByte(this.m_type);
		NetMsg.FormatInt64(this.m_Guid);
		NetMsg.FormatByte(this.m_Res);
		return NetMsg.EndFormat();
	}
}
