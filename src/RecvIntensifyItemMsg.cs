using System.Collections;

/// <summary>
/// 强化结果
/// The answer to a strengthening (SendNM_SPC_INTENSIFYITEM): the result (IntensifyItemRes), the
/// item's guid and its strengthening level now. On success the worn or carried item, or a
/// partner's, takes the level, the boards that show it redraw and the equipment board plays its
/// effect; otherwise the reason floats on the screen.
/// </summary>
public class RecvIntensifyItemMsg : NetMsg
{
    byte m_Result;
    long m_ItemGuid;
    short m_Level;

    public RecvIntensifyItemMsg()
    {
        m_ID = 3150;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvIntensifyItemMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch ((IntensifyItemRes)m_Result)
        {
            case IntensifyItemRes.INTENSIFYITEM_SUCCESS:
                Item item = FindItem(m_ItemGuid);
                if (item != null)
                {
                    item.attribute_equ.intensifyLevel = m_Level;
                }
                GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_EQUIP);
                GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_INTENSIFY);
                // The smith's list shows the level of the item it lists, the hero's or a partner's.
                ItemIntensifyBroad smith = StepData.ItemIntensifyManager.Get().mbd;
                if (smith != null && smith.gameObject.active && smith.tempequlist.Contains(item))
                {
                    smith.EQUMessageList[smith.tempequlist.IndexOf(item)].Refresh(item);
                }
                if (EquipManager.Get().m_EquipBroad != null)
                {
                    EquipManager.Get().m_EquipBroad.Refresh();
                    EquipManager.Get().m_EquipBroad.ShowQiangHuaEffect();
                }
                break;
            case IntensifyItemRes.INTENSIFYITEM_NOTENOUGHGOLD:
                ScreenFlowWordMgr.Get().Add(10001);
                break;
            case IntensifyItemRes.INTENSIFYITEM_NOTENOUGHMALLMONEY:
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                break;
            case IntensifyItemRes.INTENSIFYITEM_MAXLV:
                ScreenFlowWordMgr.Get().Add(24016);
                break;
            case IntensifyItemRes.INTENSIFYITEM_INBATTLEGROUND:
                ScreenFlowWordMgr.Get().Add(24025);
                break;
            default:
                ScreenFlowWordMgr.Get().Add(24019);
                break;
        }
    }

    /// <summary>
    /// The player's item of this guid, worn or in the bag, or worn by one of the partners
    /// (SeReNM_EQUIP_INFO), or null.
    /// </summary>
    public static Item FindItem(long guid)
    {
        foreach (eBroadType where in new eBroadType[] { eBroadType.WHERE_EQUIP, eBroadType.WHERE_CARRY })
        {
            foreach (Item item in GameMain.m_sGameMain.m_Me.m_ItemList[(int)where - 1])
            {
                if (item.attribute_normal.guid == guid)
                {
                    return item;
                }
            }
        }
        foreach (DataGeneral general in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Values)
        {
            foreach (Item item in general.m_EquipList)
            {
                if (item.attribute_normal.guid == guid)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_Result = NetMsg.UnFormatByte();
        m_ItemGuid = NetMsg.UnFormatInt64();
        m_Level = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
