/*
 * Stops an NPC that the server reports as standing. UnFomatMsg reads the GUID, name, x and z
 * position and direction after the head. Execute then finds the ObjMonster with that GUID, sets
 * its m_GPos to the monster's current position, stops its movement and clears its target. If no
 * ObjMonster has that GUID, it does nothing.
 */
using UnityEngine;

public class RecvNPCStandMsg:NetMsg
{
	public long m_NPCGUID;
	public string m_Name;
	public Vector3 m_Pos;
	public int m_Dir;  
	public RecvNPCStandMsg()
	{
		m_ID = 57;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
    public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return new RecvNPCStandMsg();
	}

    public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		ObjMonster monster =  ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
		if(monster == null)return ;
		monster.m_GPos = monster.GetPosition();
		monster.StopMoving();	
		monster.m_Target = null;
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		m_NPCGUID = NetMsg.UnFormatInt64();
		m_Name = NetMsg.UnFormatString();
		// Each coordinate is the raw int divided by 1024, minus half the scene size. For example,
		// raw 153600 in a scene 200 wide gives 150 - 100 = 50.
		float offsetX = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float offsetZ = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - offsetX;
		m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - offsetZ;
		m_Dir = NetMsg.UnFormatInt();		
		NetMsg.EndUnFormat();
	}
}
