/*
 * Handles the trial result of a partner transmission; DealData runs between the header read and
 * EndUnFormat. On status 0 the attack, life and physical values fill the SanGong panel's right
 * side. Status 3 calls YuanBaoBuZu, and 1, 2 and 4 show floating texts.
 */
using UnityEngine;

public class RecvNM_PARTNER_TRANSMISSIONTRYRESULT : NetMsg
{

		public RecvNM_PARTNER_TRANSMISSIONTRYRESULT ()
		{
				m_ID = 884;
				m_MsgLen = 0;
				m_Secret = 123;
		}
	
		public override NetMsg Clone ()
		{
				return new RecvNM_PARTNER_TRANSMISSIONTRYRESULT ();
		}
	
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
		}
	
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();
				DealData();
				NetMsg.EndUnFormat ();
		}
		
		private void DealData()
		{
		byte success=NetMsg.UnFormatByte();
		// These three ints are read whatever the status, so the payload layout is the same in
		// every case.
		int attack=NetMsg.UnFormatInt();
		int  life=NetMsg.UnFormatInt();
		int physical=NetMsg.UnFormatInt();
		if(success==0)
		{
		SanGongManager.Get().m_SanGongBroad.ShowRightPanel(attack, life, physical);}
		else if(success==2)
		{ScreenFlowWordMgr.Get().Add(25018);}
		else if(success==1)
		{ScreenFlowWordMgr.Get().Add(25019);}
		else if(success==3){ScreenFlowWordMgr.Get().YuanBaoBuZu();}
		else if(success==4){ScreenFlowWordMgr.Get().Add(20019);}
		}
}
