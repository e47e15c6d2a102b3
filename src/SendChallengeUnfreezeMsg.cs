/// <summary>
/// Summons a partner on the battleground.
/// </summary>
public class SendChallengeUnfreezeMsg : NetMsg
{
	public long m_PartnerGuid;

	public SendChallengeUnfreezeMsg()
	{
		m_ID = 3021;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// Writes the header and then the partner guid as a 64-bit value. Clone does not copy
	/// m_PartnerGuid, so a clone sends 0 unless it is set.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_PartnerGuid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendChallengeUnfreezeMsg();
	}
}
