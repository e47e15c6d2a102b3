/*
 * Carries the GUID of an object whose casting stops. On receipt, Execute looks the object up and
 * ignores it unless it is an ObjMonster other than the local player. It then builds an idle AI
 * command and a stand action command for that object.
 */
using UnityEngine;

public class InterruptSkillMsg : NetMsg
{
	// 停止施法的GUID
	public long m_GUID;

	public InterruptSkillMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_SKILLINTERRUPT;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

		NetMsg.FormatInt64(m_GUID);

		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new InterruptSkillMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		ObjMonster obj = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
		if (obj == null)
		{
			return;
		}
		if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
		{
			return;
		}
		
		// Neither command is stored, so whatever they do happens in their constructors.
		AICommond_Idle idle = new AICommond_Idle(obj);

		ObjActionCommond_ZhanLi zhanli = new ObjActionCommond_ZhanLi( obj );
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

		m_GUID = NetMsg.UnFormatInt64();
		
		NetMsg.EndUnFormat();
	}
}
