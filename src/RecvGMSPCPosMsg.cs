/*
 * Snaps another object to a server-sent position. Execute finds the ObjOther by GUID (returning if
 * there is none), corrects the point via GetHitPoint, sets position and yaw, and resets its
 * waypoints to that point.
 */
using System;
using UnityEngine;

public class RecvGMSPCPosMsg : NetMsg
{
	public long m_GUID;

	public Vector3 m_Pos;

	public float m_Dir;

	private float m_Speed;

	public RecvGMSPCPosMsg()
	{
		this.m_ID = 869;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new RecvGMSPCPosMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		ObjOther objOther = ObjManager.Get().GetObjByGUID(this.m_GUID) as ObjOther;
		if (objOther == null)
		{
			return;
		}
		this.m_Pos = objOther.GetHitPoint(this.m_Pos);
		objOther.SetPosition(this.m_Pos);
		objOther.SetDirection(new Vector3(0f, this.m_Dir, 0f));
		objOther.m_WayPointList.Clear();
		objOther.m_WayPointList.Add(this.m_Pos);
		objOther.m_GPos = this.m_Pos;
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_GUID = NetMsg.UnFormatInt64();
		// A string field is read and discarded to keep the read cursor aligned.
		NetMsg.UnFormatString();
		float halfWidth = 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
		float halfHeight = 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
		// Coordinates are fixed-point over 1024 and shifted by half the current scene size, so a
		// raw 10240 in a scene 20 wide gives x = 10 - 10 = 0.
		this.m_Pos.x = (float)NetMsg.UnFormatInt() / 1024f - halfWidth;
		this.m_Pos.z = (float)NetMsg.UnFormatInt() / 1024f - halfHeight;
		this.m_Pos.y = (float)NetMsg.UnFormatInt() / 1024f;
		this.m_Dir = (float)NetMsg.UnFormatInt() / 1024f;
		this.m_Speed = (float)NetMsg.UnFormatInt() / 1024f;
		NetMsg.EndUnFormat();
	}
}
