/*
 * Send-only login request: after the header it writes account, password, OS type byte, device
 * generation string and server id, in that order, and decodes nothing.
 */
using UnityEngine;

public class LoginMsg : NetMsg
{
	// 帐号
	public string account = "test5";

	// 密码
	public string pwd = "1";

    public string deviceGeneration = string.Empty;	
	
    // 服务器ID
	public int serverid;

    public byte ostype;

	public LoginMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_LOGIN;
		m_MsgLen = 0;
	    m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

		NetMsg.FormatString(account);

		NetMsg.FormatString(pwd);

        NetMsg.FormatByte(ostype);

        NetMsg.FormatString(deviceGeneration);

		NetMsg.FormatInt(serverid);

		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new LoginMsg();
	}
}
