using System.Collections;
using UnityEngine;

/// <summary>
/// The bag board, or with m_broadType WHERE_STORE the storehouse board: one BagItemBroad slot per
/// grid, in the order of the board's children, slot i showing the item of the board's list whose
/// index is i. Only the first bagItemNumber grids are open. The bag also shows the player's money.
/// </summary>
public class BagBroad : MonoBehaviour
{
    public eBroadType m_broadType = eBroadType.WHERE_CARRY;

    /// <summary>
    /// The slots' GameObjects, in grid order.
    /// </summary>
    public ArrayList bagItemList = new ArrayList();

    public UILabel m_GoldLabel;
    public UILabel m_YuanBaoLabel;

    byte m_bagItemNumber;

    /// <summary>
    /// The open grids; setting it redraws the board.
    /// </summary>
    public byte bagItemNumber
    {
        get { return m_bagItemNumber; }
        set
        {
            m_bagItemNumber = value;
            Refresh();
        }
    }

    void Start()
    {
        int index = 0;
        foreach (BagItemBroad slot in GetComponentsInChildren<BagItemBroad>(true))
        {
            slot.m_broadType = m_broadType;
            slot.m_iTypeIndex = (int)m_broadType - 1;
            slot.m_index = index++;
            if (slot.tooltip == null && ToolTipManager.Get().m_Broad != null)
            {
                slot.tooltip = ToolTipManager.Get().m_Broad.gameObject;
            }
            bagItemList.Add(slot.gameObject);
        }

        if (m_broadType == eBroadType.WHERE_STORE)
        {
            CangkuManager.Get().mbd = this;
            GameUI.Get().m_GameList.Add(CangkuManager.Get());
            m_bagItemNumber = GameMain.m_sGameMain.m_Me.m_PlayerData.m_CangkuItemCount;
        }
        else
        {
            BagManager.Get().mbd = this;
            BagItemMsg.bagForMSG = gameObject;
            GameUI.Get().m_GameList.Add(BagManager.Get());
            m_bagItemNumber = GameMain.m_sGameMain.m_Me.m_PlayerData.m_BagItemCount;
        }

        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        Refresh();
        ChangeMoney();
    }

    /// <summary>
    /// Draws each open grid's item of the board's list; grids without one, and the closed ones,
    /// are emptied.
    /// </summary>
    public void Refresh()
    {
        ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[(int)m_broadType - 1];
        foreach (GameObject go in bagItemList)
        {
            BagItemBroad slot = go.GetComponent<BagItemBroad>();
            Item found = null;
            if (slot.m_index < m_bagItemNumber)
            {
                foreach (Item item in items)
                {
                    if (item.index == slot.m_index)
                    {
                        found = item;
                        break;
                    }
                }
            }
            if (found != null)
            {
                slot.Refresh(found);
            }
            else
            {
                slot.m_iListIndex = -1;
                slot.clear();
            }
        }
    }

    /// <summary>
    /// Shows the player's gold and yuanbao.
    /// </summary>
    public void ChangeMoney()
    {
        DataRole role = GameMain.m_sGameMain.m_Me.m_PlayerData;
        if (m_GoldLabel != null)
        {
            m_GoldLabel.text = role.m_Gold.ToString();
        }
        if (m_YuanBaoLabel != null)
        {
            m_YuanBaoLabel.text = role.m_MallMoney.ToString();
        }
    }

    /// <summary>
    /// The bag's grids still free: its open grids less the items in it.
    /// </summary>
    public static int SurplusItemBroad()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        int free = me.m_PlayerData.m_BagItemCount - me.m_ItemList[(int)eBroadType.WHERE_CARRY - 1].Count;
        return free > 0 ? free : 0;
    }
}
