/*
 * Records which player's client is chosen to sync an NPC. Execute reads the player GUID and then
 * the NPC GUID, stores the player GUID in the monster's m_SyncGUID and sends the monster's current
 * position back.
 */
using System;

using UnityEngine;

public class RecvNPCSyncChooseMsg : NetMsg
{    
    public long m_SPCGUID;
    public long m_NPCGUID;
    
    
    public RecvNPCSyncChooseMsg()
    {
        m_ID        = 753;
        m_MsgLen    = 0;
        m_Secret    = 123;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvNPCSyncChooseMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
   		ObjMonster monster =  ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
   		if(monster == null)return ;
   		monster.m_SyncGUID = m_SPCGUID;
   		monster.SendNPCToPosMsg(monster.GetPosition());
   		// When the chosen player is the local hero, its m_SyncCount goes up by one for each such
   		// notice.
   		if( m_SPCGUID == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			GameMain.m_sGameMain.m_Me.m_SyncCount += 1;
		}
        
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The player GUID comes before the NPC GUID on the wire; swapping these reads would look
        // up the wrong object.
        m_SPCGUID= NetMsg.UnFormatInt64();
		m_NPCGUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
