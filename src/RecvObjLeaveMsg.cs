/// <summary>
/// 对象离开视野
/// A monster, NPC or other player leaves the player's view: it is taken out of the scene with its
/// model and off the mini map.
/// </summary>
public class RecvObjLeaveMsg : NetMsg
{
    long m_GUID;

    public RecvObjLeaveMsg()
    {
        m_ID = 3103;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvObjLeaveMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(m_GUID);
        if (obj != null)
        {
            obj.Destroy();
        }
        MiniMapManager.Get().DeletePlayerData(m_GUID);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
