using UnityEngine;

/// <summary>
/// 其他玩家进入视野
/// Another player comes into the player's view: it joins the scene's objects with the model of its
/// class and gender and its name board, and the mini map marks it. One already in view only takes
/// the new data and place.
/// </summary>
public class RecvPlayerEnterMsg : NetMsg
{
    DataRole m_Data = new DataRole();
    Vector3 m_Pos;
    int m_Dir;

    public RecvPlayerEnterMsg()
    {
        m_ID = 3105;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvPlayerEnterMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // In the offline arena the player who enters is the rival whose panel
        // (LiXiangJinJiDiRenBoard) the fight shows.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            LiXiangJinJiDiRenManager.Get().m_data = m_Data;
        }
        ObjOther obj = ObjManager.Get().GetObjByGUID(m_Data.m_GUID) as ObjOther;
        if (obj != null)
        {
            obj.m_PlayerData = m_Data;
            obj.SetPosition(m_Pos);
            obj.UpdateEuip();
            return;
        }

        obj = new ObjOther();
        obj.m_PlayerData = m_Data;
        obj.SetBorn(m_Pos);
        obj.SetDirection(new Vector3(0f, m_Dir, 0f));
        obj.Init();
        obj.UpdateEuip();
        obj.CreateName();
        MiniMapManager.Get().ChangeOtherPlayerData(obj);
    }

    /// <summary>
    /// Who a player is, as the server writes it here and at the head of RecvSpcInfoMsg.
    /// </summary>
    public static void UnFormatRole(DataRole data)
    {
        data.m_GUID = NetMsg.UnFormatInt64();
        data.m_Name = NetMsg.UnFormatString();
        data.m_Class = NetMsg.UnFormatInt();
        data.m_Gender = NetMsg.UnFormatByte();
        data.m_Level = NetMsg.UnFormatShort();
        data.m_HeadImgID = NetMsg.UnFormatInt();
        data.m_VipLevel = NetMsg.UnFormatInt();
        data.m_CurHp = NetMsg.UnFormatInt();
        data.m_MaxHp = NetMsg.UnFormatInt();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        UnFormatRole(m_Data);
        // As RecvNPCStandMsg: 1/1024 units from the scene's corner.
        m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        m_Dir = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
