/// <summary>
/// Reads a result byte followed by a 64-bit goods GUID and shows floating text for code 0 or code
/// 14. Both fields have to be read in this order to consume the body.
/// </summary>
public class RecvBuybackGoodsMsg : NetMsg
{
    private byte m_byErr;
    private long m_i64GoodsGUID;

    public RecvBuybackGoodsMsg()
    {
        m_ID = 770;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvBuybackGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_byErr == 0)
        {
            // This branch passes the text id itself to Add, while the code 14 branch passes text
            // already looked up with GetDicText.
            ScreenFlowWordMgr.Get().Add(10088);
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
        m_i64GoodsGUID = NetMsg.UnFormatInt64();

        NetMsg.EndUnFormat();
    }
}
