/*
 * Decodes a one-byte error reply and shows the YuanBaoBuZu message when it is 1; other codes show
 * nothing. FomatMsg writes the same single byte after the head.
 */
using System;

public class RecvKuaiSuWanChengMsg : NetMsg
{
	public byte m_err;
		
	public RecvKuaiSuWanChengMsg()
	{
		this.m_ID = 979;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvKuaiSuWanChengMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_err == 1)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_err = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		this.FormatHead();
		NetMsg.FormatByte(this.m_err);
		return NetMsg.EndFormat();
	}
}
