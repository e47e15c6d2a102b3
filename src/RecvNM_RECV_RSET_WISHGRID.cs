/*
 * Reads only the message header and closes the reader, without reading any payload or changing
 * game state.
 */
using UnityEngine;

public class RecvNM_RECV_RSET_WISHGRID : NetMsg {
		
		byte errorcode = 0;

		public RecvNM_RECV_RSET_WISHGRID ()
		{
				m_ID = 717;
				m_MsgLen = 0;
				m_Secret = 123;
		}
	
		public override NetMsg Clone ()
		{
				return new RecvNM_RECV_RSET_WISHGRID ();
		}
	
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
		}
	
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);

				UnFormatHead ();
								
				NetMsg.EndUnFormat ();
		}

}
