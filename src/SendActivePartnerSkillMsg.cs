/// <summary>
/// Activates a partner's skill.
/// </summary>
public class SendActivePartnerSkillMsg : NetMsg
{
	public int m_PartnerId;

	public SendActivePartnerSkillMsg()
	{
		m_ID = 3015;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	/// <summary>
	/// The body is just the partner id, written as an int after the header. Set m_PartnerId before
	/// this runs, because Clone returns a message with the id at 0.
	/// </summary>
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_PartnerId);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendActivePartnerSkillMsg();
	}
}
