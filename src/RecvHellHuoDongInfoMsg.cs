/*
 * Decodes a single byte count and stores it as m_iCurGuanCnt on HellJiShaManager, then shows its
 * ChangGuan info; the store comes first so the display sees the new value.
 */
using System;

public class RecvHellHuoDongInfoMsg : NetMsg
{
	private byte mCurLv;
		
	public RecvHellHuoDongInfoMsg()
	{
		this.m_ID = 1028;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellHuoDongInfoMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		HellJiShaManager.Get().m_data.m_iCurGuanCnt = (int)this.mCurLv;
		HellJiShaManager.Get().ShowChangGuanInfo(true);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.mCurLv = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
