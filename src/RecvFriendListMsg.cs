/*
 * Decodes one friend-list change and applies it to FriendManager according to type. Type 0 inserts
 * a friend with flag 0, 5 inserts with flag 1, 1 deletes by role name, and 4 updates an existing
 * entry. Any other type is ignored. FomatMsg builds an outgoing message with the head followed by
 * roleid.
 */
using System;

public class RecvFriendListMsg : NetMsg
{
	public short type;

	public long guid;

	public short headid;

	public string rolename = string.Empty;

	public short level;

	public string lastlogout = string.Empty;

	public string servertime = string.Empty;

	public long roleid;


	public RecvFriendListMsg()
	{
		this.m_ID = 448;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		base.FormatHead();
		// The outgoing body is only the 64-bit roleid after the head, unlike the incoming layout.
		NetMsg.FormatInt64(this.roleid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new RecvFriendListMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		this.ContinueMsg();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.type = NetMsg.UnFormatShort();
		this.guid = NetMsg.UnFormatInt64();
		this.headid = NetMsg.UnFormatShort();
		this.rolename = NetMsg.UnFormatString();
		this.level = NetMsg.UnFormatShort();
		this.lastlogout = NetMsg.UnFormatString();
		this.servertime = NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}

	public override void ContinueMsg()
	{
		switch (this.type)
		{
		case 0:
			FriendManager.Get().InsertFriend(this.guid, this.rolename, this.headid, this.level, this.lastlogout, this.servertime, 0);
			break;
		case 1:
			// Deletion is keyed by rolename, not by guid.
			FriendManager.Get().DelFriend(this.rolename);
			break;
		default:
			if (type != 4)
			{
				if (type == 5)
				{
					FriendManager.Get().InsertFriend(this.guid, this.rolename, this.headid, this.level, this.lastlogout, this.servertime, 1);
				}
			}
			else
			{
				FriendManager.Get().UpdateFriend(this.guid, this.rolename, this.headid, this.level, this.lastlogout, this.servertime);
			}
			break;
		}
	}
}
