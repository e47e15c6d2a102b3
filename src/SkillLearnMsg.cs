/// <summary>
/// Learns, or levels up, a skill.
/// </summary>
public class SkillLearnMsg : NetMsg
{
	public int spellid;

	public SkillLearnMsg()
	{
		m_ID = 3096;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(spellid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SkillLearnMsg();
	}
}
