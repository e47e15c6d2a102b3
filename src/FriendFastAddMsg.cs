/*
 * Sends one byte, initially 1, for the fast-add friend setting and reads one byte back. Execute
 * decodes the reply into s but then sets the local player's m_fastadd to 1 whatever was read.
 */
using System;


public class FriendFastAddMsg : NetMsg
{
    private byte s = 1;
	
	public FriendFastAddMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_FRIEND_FAST_ADD;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		
		FormatHead();
		NetMsg.FormatByte(s);
		return NetMsg.EndFormat();
	}
	
	public override NetMsg Clone()
	{
		return new FriendFastAddMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		// 初始化为自动添加好友
		GameMain.m_sGameMain.m_Me.m_PlayerData.m_fastadd = 1;
	}


	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();

        s = NetMsg.UnFormatByte();
        
        NetMsg.EndUnFormat();
	}

}
