/// <summary>
/// Asks the server to use a skill on a target (m_TargetGUID 0 for none). The server answers with
/// RecvUseSkillSuccessMsg (755) for every object that sees it, or RecvUseSkillFailMsg (315).
/// </summary>
public class UseSkillMsg : NetMsg
{
	public long m_GUID;

	public long m_TargetGUID;

	public int m_SkillID;

	public UseSkillMsg()
	{
		m_ID = 3700;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_GUID);
		NetMsg.FormatInt64(m_TargetGUID);
		NetMsg.FormatInt(m_SkillID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new UseSkillMsg();
	}
}
