using UnityEngine;

/// <summary>
/// 怪物/NPC进入视野
/// A monster or NPC comes into the player's view: it joins the scene's objects with its model
/// (npc_main appearance) and its name board, and an NPC with a script (npc_main scriptID, the
/// clientscript name of its NpcBaseTalk class) gets that script, which registers its talk; the
/// mini map marks it. One already in view only takes the new data and place.
/// </summary>
public class RecvNPCEnterMsg : NetMsg
{
    DataMonster m_Data = new DataMonster();
    Vector3 m_Pos;

    public RecvNPCEnterMsg()
    {
        m_ID = 3102;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCEnterMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ObjMonster obj = ObjManager.Get().GetObjByGUID(m_Data.m_GUID) as ObjMonster;
        if (obj != null)
        {
            obj.m_MonsterData = m_Data;
            obj.SetPosition(m_Pos);
            return;
        }

        obj = new ObjMonster();
        obj.m_MonsterData = m_Data;
        obj.SetBorn(m_Pos);
        obj.SetDirection(obj.GetBornDir());
        obj.Init();

        string id = m_Data.m_NpcID.ToString();
        obj.CreateDraw(TableManager.Get().GetTableFrom("npc_main").GetIniData(id, "appearance"), 1f);
        obj.CreateName();
        MiniMapManager.Get().ChangeNpcData(obj);

        string script = ObjMonster.GetNpcScriptName(m_Data.m_NpcID);
        if (script != string.Empty)
        {
            NpcBaseTalk talk = obj.m_DrawObj.m_Obj.AddComponent(script) as NpcBaseTalk;
            talk.m_NpcID = m_Data.m_NpcID;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Data.m_GUID = NetMsg.UnFormatInt64();
        m_Data.m_NpcID = NetMsg.UnFormatInt();
        m_Data.m_NpcType = NetMsg.UnFormatByte();
        m_Data.m_Level = NetMsg.UnFormatShort();
        m_Data.m_CurHp = NetMsg.UnFormatInt();
        m_Data.m_MaxHp = NetMsg.UnFormatInt();
        // As RecvNPCStandMsg: 1/1024 units from the scene's corner.
        m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Data.m_iBornDir = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
