/// <summary>
///被踢出轮回试炼副本
/// </summary>
public class RecvLHSLKickedMsg : NetMsg
{
    /// <summary>
    /// Reason byte sent with the kick, read once per message and not checked against any range.
    /// </summary>
    byte iErrorId;
    public RecvLHSLKickedMsg()
    {
        m_ID = 1067;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLKickedMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Casting the byte to TeamWorkInstaceKickType lets KickHome choose its handling by reason,
        // and values with no named member are passed on unchanged.
        LunHuiShiLianPrepareManager.Get().KickHome((TeamWorkInstaceKickType)iErrorId);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iErrorId = UnFormatByte();
        EndUnFormat();
    }
}
