/*
 * Reads the pick-up reply's object id, count and result, as a 64-bit int and two shorts in that
 * order. It then discards them without touching game state.
 */
using UnityEngine;

public class RecvNM_PICK_ITEM : NetMsg {
	
	public RecvNM_PICK_ITEM()
	{
		m_ID = 191;
		m_MsgLen = 0;
		m_Secret = 123;
		
	}
	
	public override NetMsg Clone ()
	{
		return new RecvNM_PICK_ITEM();
	}
	
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();
		long objid =NetMsg.UnFormatInt64();
		short count = NetMsg.UnFormatShort();
		short result = NetMsg.UnFormatShort();

		NetMsg.EndUnFormat();
	}
}
