/*
 * Decodes a server message holding a priority byte and a text, then queues the text on
 * AfficheManager at that priority.
 */
using System;

public class RecvDynamicAfficheMsg : NetMsg
{
	public byte priority;

	public string content;
		
	public RecvDynamicAfficheMsg()
	{
		this.m_ID = 370;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvDynamicAfficheMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		AfficheManager.Get().AfficheQueue(this.content, (int)this.priority);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		// Field order must match the wire layout: the byte comes before the string.
		this.priority = NetMsg.UnFormatByte();
		this.content = NetMsg.UnFormatString();
		NetMsg.EndUnFormat();
	}
}
