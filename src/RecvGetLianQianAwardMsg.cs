/*
 * Decodes a reply whose body after the head is a single result byte, which Execute parses into
 * mRes.
 */
using System;

public class RecvGetLianQianAwardMsg : NetMsg
{
	private byte mRes;
		
	public RecvGetLianQianAwardMsg()
	{
		this.m_ID = 1256;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvGetLianQianAwardMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		// The head must be read first so the cursor reaches the result byte.
		this.mRes = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
