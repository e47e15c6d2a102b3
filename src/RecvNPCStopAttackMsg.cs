/*
 * Handles a server notice that an NPC stops attacking. After reading the NPC's GUID, it finds the
 * monster, gives it an idle AI command and clears its target. It does nothing if no ObjMonster has
 * that GUID.
 */
using UnityEngine;

public class RecvNPCStopAttackMsg:NetMsg
{
	public long m_NPCGUID;
	public RecvNPCStopAttackMsg()
	{
		m_ID = 68;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
    public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return new RecvNPCStopAttackMsg();
	}

    public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		ObjMonster monsterinfo = ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
		if(monsterinfo == null) return;
		new AICommond_Idle(monsterinfo);
		monsterinfo.m_Target = null;
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		m_NPCGUID = NetMsg.UnFormatInt64();
		NetMsg.EndUnFormat();
	}
}
