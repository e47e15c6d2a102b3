using UnityEngine;

/// <summary>
/// Reports the position an object stepped to; m_bIsSoldier is 0 for a monster, 1 for a soldier and 2
/// for another player.
/// </summary>
public class NPCToPosMsg : NetMsg
{
	public long m_GUID;

	public Vector3 m_Pos;

	public byte m_bIsSoldier;

	public NPCToPosMsg()
	{
		m_ID = 3001;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Positions go as x, z, y ints at 1024 per world unit.
		NetMsg.FormatInt64(m_GUID);
		NetMsg.FormatInt((int)(m_Pos.x * 1024f));
		NetMsg.FormatInt((int)(m_Pos.z * 1024f));
		NetMsg.FormatInt((int)(m_Pos.y * 1024f));
		NetMsg.FormatByte(m_bIsSoldier);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new NPCToPosMsg();
	}
}
