/*
 * Decodes a logout notice carrying a role id and login address. When the id is the local player's
 * GUID, Execute marks the player as kicked; other ids change nothing.
 */
using System;

public class RecvGameLogoutMsg : NetMsg
{
	public long roleid;

	public string loginip;


	public RecvGameLogoutMsg()
	{
		this.m_ID = 258;
		this.m_MsgLen = 0;
		this.m_Secret = 789;
	}

	public override NetMsg Clone()
	{
		return new RecvGameLogoutMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.roleid == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			GameMain.m_sGameMain.m_Me.m_bkicked = true;
		}
		else
		{
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.roleid = NetMsg.UnFormatInt64();
		this.loginip = NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}
}
