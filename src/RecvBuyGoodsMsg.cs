/// <summary>
/// Reads a single result byte after the head and shows a floating text for code 0 or code 14. Any
/// other code is parsed but shows nothing.
/// </summary>
public class RecvBuyGoodsMsg : NetMsg
{
    /// <summary>
    /// Holds the code from UnFomatMsg until Execute checks it.
    /// </summary>
    private byte m_byErr;

    public RecvBuyGoodsMsg()
    {
        m_ID = 768;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvBuyGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Each branch only picks the dictionary text; no other state changes here.
        if (m_byErr == 0)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10052));
        }
        else if (m_byErr == 14)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20008));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_byErr = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
