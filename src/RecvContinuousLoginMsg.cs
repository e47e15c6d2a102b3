/// <summary>
/// The continuous-login reward's state (sent on entering, and as the answer to a sign-in,
/// SendNM_SPC_SIGN_INMsg, or a claim, SendNM_GET_CONTINUOUS_REWARDMsg): the days signed in, the
/// days needed, whether today can still be signed, and the reward's (item id, count) pairs. It
/// fills coutinuousLoginData, which the JinDan NPC and its board read.
/// </summary>
public class RecvContinuousLoginMsg : NetMsg
{
    ContinuousLoginData m_Data;

    public RecvContinuousLoginMsg()
    {
        m_ID = 3140;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvContinuousLoginMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData = m_Data;
        T49JinDan.setEggEffectVisible(m_Data.canSign);
        LianXuDengRuJiangLiManager.Get().Refresh();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Data = new ContinuousLoginData();
        m_Data.curDay = NetMsg.UnFormatInt();
        m_Data.totalDay = NetMsg.UnFormatInt();
        m_Data.canSign = NetMsg.UnFormatByte() == 1;
        short count = NetMsg.UnFormatShort();
        for (int i = 0; i < count; i++)
        {
            int id = NetMsg.UnFormatInt();
            m_Data.selectedItems.Add(new Pair<int, int>(id, NetMsg.UnFormatInt()));
        }
        NetMsg.EndUnFormat();
    }
}
