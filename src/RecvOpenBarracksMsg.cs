/*
 * Opens the barracks panel on a server request. The message carries a single barracks id byte
 * after the head, which Execute passes to BarracksManager.ShowPanel.
 */
using UnityEngine;

public class RecvOpenBarracksMsg : NetMsg 
{
	private byte barracksId;
	
	public RecvOpenBarracksMsg()
    {
		m_ID				= 772;
		m_MsgLen			= 0;
		m_Secret			= 123;
    }
    
    public override NetMsg Clone()
    {
        return new RecvOpenBarracksMsg();
    }
	
	public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        
        BarracksManager.Get().ShowPanel(barracksId);
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
 		barracksId		= NetMsg.UnFormatByte();
 		NetMsg.EndUnFormat();
    }
}
