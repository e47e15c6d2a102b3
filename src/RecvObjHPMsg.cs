/// <summary>
/// 对象血量
/// A monster's or player's life as the server now holds it, after a hit: the object takes it,
/// and at 0 it dies (the player is offered the revive board).
/// </summary>
public class RecvObjHPMsg : NetMsg
{
    long m_GUID;
    int m_Hp;

    public RecvObjHPMsg()
    {
        m_ID = 3106;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvObjHPMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_GUID);
        if (obj == null)
        {
            return;
        }
        obj.SetHp(m_Hp);
        // The player's own life shows on its status panel.
        if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME && MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.UpdateData();
        }
        if (m_Hp == 0 && !obj.IsDead())
        {
            new ObjActionCommond_SiWang(obj);
            // The player's death offers the revive board.
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                DiedReliveManager.Get().Show(true);
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        m_Hp = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
