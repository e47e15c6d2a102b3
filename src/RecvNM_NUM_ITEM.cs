/*
 * Reads and discards this message. After the header it consumes one count byte and closes the
 * reader, leaving game state unchanged.
 */
using UnityEngine;

public class RecvNM_NUM_ITEM : NetMsg {
	
	public RecvNM_NUM_ITEM()
	{
		m_ID = 181;
		m_MsgLen = 0;
		m_Secret = 123;
		
	}
	
	public override NetMsg Clone ()
	{
		return new RecvNM_NUM_ITEM();
	}
	
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		
		UnFomatMsg(Data, Index, Cnt);
		
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();
		
		byte num = NetMsg.UnFormatByte();
		
		NetMsg.EndUnFormat();
	}
	
	
}
