using UnityEngine;

/// <summary>
/// Reports the player's position and heading at a path point.
/// </summary>
public class SPCPosMsg : NetMsg
{
	public long m_GUID;

	public Vector3 m_Pos;

	public float m_Dir;

	public SPCPosMsg()
	{
		m_ID = 3007;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Positions go as x, z, y ints at 1024 per world unit. m_Dir goes as an int of its value * 1024.
		NetMsg.FormatInt64(m_GUID);
		NetMsg.FormatInt((int)(m_Pos.x * 1024f));
		NetMsg.FormatInt((int)(m_Pos.z * 1024f));
		NetMsg.FormatInt((int)(m_Pos.y * 1024f));
		NetMsg.FormatInt((int)(m_Dir * 1024f));
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SPCPosMsg();
	}
}
