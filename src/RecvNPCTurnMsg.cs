/*
 * Decodes an NPC turn notice that carries a start point, a destination and a speed, and sets the
 * matching monster moving toward the destination. Execute also clears the target and, for NPC type
 * 5, sets the monster's direction from its m_CurrentDir.
 */
using UnityEngine;

public class RecvNPCTurnMsg:NetMsg
{
	public long m_NPCGUID;
	public string m_Name;
	public Vector3 m_Pos;
	public Vector3 m_Dest;
	public float m_Speed;	
	public RecvNPCTurnMsg()
	{
		m_ID = 59;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
    public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return new RecvNPCTurnMsg();
	}

    public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		ObjMonster monster =  ObjManager.Get().GetObjByGUID(m_NPCGUID) as ObjMonster;
		if(monster == null)return ;
		monster.MoveTo(m_Dest, null, 0);
		monster.m_Target = null;
		// For type 5 NPCs, the facing is set from m_CurrentDir around the y axis after the move
		// starts.
		if (monster.GetNPCType() == 5)
			monster.SetDirection(new Vector3(0f, monster.m_CurrentDir, 0f));
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		m_NPCGUID = NetMsg.UnFormatInt64();
		m_Name = NetMsg.UnFormatString();
		float offsetX = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float offsetZ = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		// Each coordinate is the sent integer divided by 1024, then shifted by half the scene
		// size. In a scene 100 wide, a raw 51200 gives 50 - 50 = 0.
		m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - offsetX;
		m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - offsetZ;
		m_Dest.x = NetMsg.UnFormatInt() * 0.0009765625f - offsetX;
		m_Dest.z = NetMsg.UnFormatInt() * 0.0009765625f - offsetZ;
		// Speed uses the same scale factor but no shift, so raw 2048 gives 2.
		m_Speed = NetMsg.UnFormatInt() * 0.0009765625f;
		
		NetMsg.EndUnFormat();
	}
}
