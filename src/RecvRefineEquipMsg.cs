/// <summary>
/// 炼化结果
/// The answer to a refining (SendNM_QUERY_REFINE_EQUIP): the result (0 done, 1 too little gold,
/// 2 too few materials, 3 an item that is not refined), the item's guid,
/// its equipbase id (the next quality's once its five stars are full), its star level and the
/// progress towards the next star. On success the worn or carried item takes them, the boards
/// that show it redraw and the equipment board plays its effect; otherwise the reason floats on
/// the screen. The materials used come as item changes before it.
/// </summary>
public class RecvRefineEquipMsg : NetMsg
{
    byte m_Result;
    long m_ItemGuid;
    int m_ItemId;
    int m_StarLevel;
    int m_Progress;

    public RecvRefineEquipMsg()
    {
        m_ID = 3151;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvRefineEquipMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (m_Result != 0)
        {
            ScreenFlowWordMgr.Get().Add(m_Result == 1 ? 10001 : m_Result == 2 ? 24023 : 24022);
            return;
        }
        Item item = RecvIntensifyItemMsg.FindItem(m_ItemGuid);
        if (item != null)
        {
            if (item.attribute_normal.itemNumber != m_ItemId)
            {
                // The next quality is another equipbase row: its table values, the same item.
                Item next = Item.GetItem(m_ItemId);
                next.attribute_equ.intensifyLevel = item.attribute_equ.intensifyLevel;
                item.attribute_normal = next.attribute_normal;
                item.attribute_normal.guid = m_ItemGuid;
                item.attribute_normal.count = 1;
                item.attribute_equ = next.attribute_equ;
            }
            item.attribute_equ.iStarLevel = m_StarLevel;
            item.attribute_equ.lianHuaProgressValue = m_Progress;
        }
        GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_EQUIP);
        if (EquipManager.Get().m_EquipBroad != null)
        {
            EquipManager.Get().m_EquipBroad.Refresh();
            EquipManager.Get().m_EquipBroad.ShowLianHuaEffect();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Result = NetMsg.UnFormatByte();
        m_ItemGuid = NetMsg.UnFormatInt64();
        m_ItemId = NetMsg.UnFormatInt();
        m_StarLevel = NetMsg.UnFormatInt();
        m_Progress = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
