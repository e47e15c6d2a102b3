/*
 * Decodes a new play-mode flag message. The two integers after the head, an order and a status,
 * are kept in private fields, and Execute compares the status with the EMM open value.
 */
using UnityEngine;  
 
public class RecvNewWanFaFlagMsg : NetMsg
{
	private int m_Order;
	private int m_type;

	/// <summary>
	/// These are the status codes that m_type is compared against; only the values 1 and 2 are
	/// named.
	/// </summary>
	private enum EMM
    {
    	GUIDE_STATUS_ING	= 1,		//开启中
        GUIDE_STATUS_OPEN    = 2,		//已经开启
    }
    
    public RecvNewWanFaFlagMsg()
    {
        m_ID = 1122;
        m_MsgLen = 0;
        m_Secret = 123;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvNewWanFaFlagMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
         if (m_type == (int)EMM.GUIDE_STATUS_OPEN)
		{
		    //新玩法图标开启
            bool showflag = true;
		}
        
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Order       		= NetMsg.UnFormatInt();
        m_type            	= NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
