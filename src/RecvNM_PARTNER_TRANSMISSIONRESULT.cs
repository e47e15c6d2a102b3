/*
 * Turns the result byte of a partner transmission reply into a UI reaction. 0 plays the effect and
 * closes the SanGong panel, and 3 calls YuanBaoBuZu. 1, 2 and 4 each show a different floating
 * text id, and other values do nothing.
 */
using UnityEngine;

public class RecvNM_PARTNER_TRANSMISSIONRESULT : NetMsg {

	public RecvNM_PARTNER_TRANSMISSIONRESULT () {
		m_ID = 880;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override NetMsg Clone () {
		return new RecvNM_PARTNER_TRANSMISSIONRESULT ();
	}
	
	public override void Execute (byte[] Data, int Index, int Cnt) {
		UnFomatMsg (Data, Index, Cnt);
	}
	
	public override void UnFomatMsg (byte[] Data, int Index, int Cnt) {
		NetMsg.BeginUnFormat (Data, Index, Cnt);
		UnFormatHead ();
		
		byte result=NetMsg.UnFormatByte();
		if(result==0)
		{SanGongManager.Get().m_SanGongBroad.ShowRHEffect();SanGongManager.Get().m_SanGongBroad.ClosePanel();}
		else if(result==2)
		{ScreenFlowWordMgr.Get().Add(25018);}
		else if(result==1)
		{ScreenFlowWordMgr.Get().Add(25019);}
		else if(result==3){ScreenFlowWordMgr.Get().YuanBaoBuZu();}
		else if(result==4){ScreenFlowWordMgr.Get().Add(20026);}
		NetMsg.EndUnFormat ();
	}
}
