/// <summary>
/// 怪物/NPC离开视野
/// A monster or NPC leaves the player's view: it is taken out of the scene with its model and off
/// the mini map.
/// </summary>
public class RecvNPCLeaveMsg : NetMsg
{
    long m_NPCGUID;

    public RecvNPCLeaveMsg()
    {
        m_ID = 3103;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCLeaveMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_NPCGUID);
        if (obj != null)
        {
            obj.Destroy();
        }
        MiniMapManager.Get().DeletePlayerData(m_NPCGUID);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_NPCGUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
