/// <summary>
///轮回试炼地图模块状态改变消息
/// </summary>
public class RecvLHSLMapStateMsg : NetMsg
{
    /// <summary>
    /// Id of the map whose state changed; it is read before the state byte.
    /// </summary>
    int iMapId;
    byte iMapState;
    public RecvLHSLMapStateMsg()
    {
        m_ID = 1063;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLMapStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The manager is updated with the state byte cast to TeamWorkMapState before any notice is
        // shown.
        LunHuiShiLianManager.Get().UpdateMapState(iMapId, (TeamWorkMapState)iMapState);
        //通关
        if (iMapState == 1)
        {
            // State 1 also shows dictionary text 26056, both as a floating word and as a system
            // chat line; all other states only update the manager.
            ScreenFlowWordMgr.Get().Add(26056);
            ChatManager.Get().AddSysText(GameUI.Get().GetDicText(26056));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iMapId = UnFormatInt();
        iMapState = UnFormatByte();
        EndUnFormat();
    }
}
