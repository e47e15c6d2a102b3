/// <summary>
/// Reads one result byte and shows floating text for codes 0, 14 and 27, while other codes show
/// nothing. On code 0 it also refreshes the yuanqi goods on the athletics honour board.
/// </summary>
public class RecvBuyShopGoodsMsg : NetMsg
{
    private byte m_Err;

    public RecvBuyShopGoodsMsg()
    {
        m_ID = 814;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvBuyShopGoodsMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_Err == 0)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10052));
            // The null test comes first so gameObject is not touched when no board exists. A
            // hidden board is skipped.
            if (AthleticsHonourManager.Get().m_Broad != null
                        && AthleticsHonourManager.Get().m_Broad.gameObject.activeSelf)//刷新元气商城
            {
                AthleticsHonourManager.Get().m_Broad.UpdateYuanqiGoods();
            }
        }
        else if (m_Err == 14)
        {
            // Code 14 uses the same text id as the other purchase result message in this set.
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20008));
        }
        else if (m_Err == 27)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10053));
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        m_Err = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
