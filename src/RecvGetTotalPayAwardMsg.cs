/*
 * Handles an award reply. On error 0 it shows text 10050, stores the new flag as m_iTotalPayFlag
 * and notifies LeiChongBoardManager. Error 14 only shows text 20008, and other codes do nothing.
 */
using System;

public class RecvGetTotalPayAwardMsg : NetMsg
{
	private byte m_err;

	private int m_Flag;
		
	public RecvGetTotalPayAwardMsg()
	{
		this.m_ID = 994;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvGetTotalPayAwardMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_err == 0)
		{
			ScreenFlowWordMgr.Get().Add(10050);
			GameMain.m_sGameMain.m_Me.m_PlayerData.m_iTotalPayFlag = this.m_Flag;
			LeiChongBoardManager.Get().RecvGetTotalPayAward();
		}
		else if (this.m_err == 14)
		{
			ScreenFlowWordMgr.Get().Add(20008);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_err = NetMsg.UnFormatByte();
		this.m_Flag = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
