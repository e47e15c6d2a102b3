/*
 * Send-only request that writes the header, then the role name, then sex, profession and model id
 * as three shorts, in that order; it has no decode or Execute override.
 */
using UnityEngine;

public class CreateRoleMsg : NetMsg
{
    // 角色名
    public string rolename = string.Empty;

    // sex
    public short sex;

    // pro
    public short prof;

    // 模型ID
    public short m_Model;

	public CreateRoleMsg()
		: base()
	{
        m_ID = (ushort)MSG_ID.MSG_ID_CREATEROLE;
        m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

        NetMsg.FormatString(rolename);

        NetMsg.FormatShort(sex);

        NetMsg.FormatShort(prof);

        NetMsg.FormatShort(m_Model);

		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new CreateRoleMsg();
	}
}
