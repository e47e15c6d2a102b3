/*
 * Decodes a type byte, a time span and a count. It stores the count on HellHuoDongManager and
 * passes type and span to both SetTime and SetMainUITime. FomatMsg serialises a request made of
 * the head plus the type byte only.
 */
using System;

public class RecvHellHuoDongTimeMsg : NetMsg
{
	private byte type;

	private int timeSpan;

	private short m_cnt;
		
	public RecvHellHuoDongTimeMsg()
	{
		this.m_ID = 1027;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellHuoDongTimeMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		HellHuoDongManager.Get().m_Cnt = this.m_cnt;
		HellHuoDongManager.Get().SetTime(this.type, this.timeSpan);
		HellHuoDongManager.Get().SetMainUITime(this.type, this.timeSpan);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.type = NetMsg.UnFormatByte();
		this.timeSpan = NetMsg.UnFormatInt();
		this.m_cnt = NetMsg.UnFormatShort();
		NetMsg.EndUnFormat();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		this.FormatHead();
		NetMsg.FormatByte(this.type);
		return NetMsg.EndFormat();
	}
}
