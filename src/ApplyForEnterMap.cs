/// <summary>
/// Enter-map request sent right after connecting to the game server from role creation: role, account,
/// name, map, download state, client OS and billing gid.
/// </summary>
public class ApplyForEnterMap : NetMsg
{
	public long roleid;

	public string account;

	public string rolename;

	public int m_iMapId;

	public byte m_LoadSceneState;

	public byte m_i1UserOSType;

	public int gid;

	public ApplyForEnterMap()
	{
		m_ID = 3000;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(roleid);
		NetMsg.FormatString(account);
		NetMsg.FormatString(rolename);
		NetMsg.FormatInt(m_iMapId);
		NetMsg.FormatByte(m_LoadSceneState);
		NetMsg.FormatByte(m_i1UserOSType);
		NetMsg.FormatInt(gid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new ApplyForEnterMap();
	}
}
