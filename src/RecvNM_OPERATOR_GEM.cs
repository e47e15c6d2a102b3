/*
 * Consumes the gem operation reply by reading the header and one status byte. The status is then
 * dropped and no game state changes.
 */
using UnityEngine;

public class RecvNM_OPERATOR_GEM : NetMsg {
	
	public RecvNM_OPERATOR_GEM()
	{
		m_ID = 285;
		m_MsgLen = 0;
		m_Secret = 123;
		
	}
	
	public override NetMsg Clone ()
	{
		return new RecvNM_OPERATOR_GEM();
	}
	
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		
		UnFomatMsg(Data, Index, Cnt);
		
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();
		
		byte success = NetMsg.UnFormatByte();
		
		NetMsg.EndUnFormat();
	}
	
	
}
