/*
 * Decodes an NPC state change and acts on it. UnFomatMsg reads the GUID and state code after the
 * head, and Execute switches on the code. Only state 10 is handled, by hiding the monster with
 * that GUID; every other code is read and then ignored.
 */
using System;

using UnityEngine;

public class RecvNPCStateMsg : NetMsg
{
    //monster GUID
    public long npcguid;
    
    //0.normal 1.die 2.stop 3.rush attack,4.attack,5.air attack
    //6.dance 7.get hurt 8.ante,9.fly,10.hide, border: 1-10
    public int npcstate;    
    
    public RecvNPCStateMsg()
    {
        m_ID = 831;
        m_MsgLen = 0;
        m_Secret = 123;
        
    }    
    
    public override NetMsg Clone()
    {
        return new RecvNPCStateMsg();
    }
    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
   		MyObj monster;
   		switch(npcstate)
   		{
   			case 10:
   				monster = ObjManager.Get().GetObjByGUID(npcguid);
   				// GetObjByGUID returns a MyObj, so the result is cast to ObjMonster before Hide is
   				// called on it.
   				if (monster != null)
		   			(monster as ObjMonster).Hide();
   				break;
   			default:
   				break;
   		}
        
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        npcguid		= NetMsg.UnFormatInt64();
        npcstate	= NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
    
}
