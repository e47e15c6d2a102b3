using UnityEngine;

/// <summary>
/// The server's answer to SendMeReliveMsg: the revived role's life and the point it stands on
/// again (fixed point, 1/1024 units from a scene corner, as the NPC messages have it). The death
/// board closes.
/// </summary>
public class RecvMeReliveMsg : NetMsg
{
    long m_GUID;
    int m_Hp;
    Vector3 m_Pos;

    public RecvMeReliveMsg()
    {
        m_ID = 3125;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvMeReliveMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_GUID);
        if (obj == null)
        {
            return;
        }
        obj.OnRelive(m_Pos.x, m_Pos.z);
        obj.SetHp(m_Hp);
        if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            if (MusterManager.Get().mbd != null)
            {
                MusterManager.Get().mbd.UpdateData();
            }
            DiedReliveManager.Get().Show(false);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        m_Hp = NetMsg.UnFormatInt();
        m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.x;
        m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - 0.5f * GameMain.m_sGameMain.m_SceneSize.z;
        NetMsg.EndUnFormat();
    }
}
