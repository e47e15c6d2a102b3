/*
 * Decodes a join reply holding a barracks id, a result and YuanBaoCnt. Result 0 reports success
 * with the id and count to BarracksManager; any other value shows notice text 10121 on its board.
 */
using System;

public class RecvJoinBarracksMsg : NetMsg
{
	private byte barracksID;

	private int YuanBaoCnt;

	private byte m_res = 1;
		
	public RecvJoinBarracksMsg()
	{
		this.m_ID = 774;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvJoinBarracksMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_res == 0)
		{
			BarracksManager.Get().JoinBarracksSucceed(this.barracksID, this.YuanBaoCnt);
		}
		else
		{
			BarracksManager.Get().m_broad.ShowNotice(true, 1, GameUI.Get().GetDicText(10121), false);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.barracksID = NetMsg.UnFormatByte();
		// The result byte sits between the id byte and the int count on the wire.
		this.m_res = NetMsg.UnFormatByte();
		this.YuanBaoCnt = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
