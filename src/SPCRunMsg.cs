using UnityEngine;

/// <summary>
/// Tells the server the player runs to a point; m_Dist is the distance at which the point counts as
/// reached.
/// </summary>
public class SPCRunMsg : NetMsg
{
	public long m_GUID;

	public Vector3 m_Pos;

	public float m_Dist;

	public SPCRunMsg()
	{
		m_ID = 3008;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Positions go as x, z, y ints at 1024 per world unit. m_Dist goes as an int of its value * 1024.
		NetMsg.FormatInt64(m_GUID);
		NetMsg.FormatInt((int)(m_Pos.x * 1024f));
		NetMsg.FormatInt((int)(m_Pos.z * 1024f));
		NetMsg.FormatInt((int)(m_Pos.y * 1024f));
		NetMsg.FormatInt((int)(m_Dist * 1024f));
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SPCRunMsg();
	}
}
