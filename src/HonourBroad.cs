/*
 * Pages through three leaderboards that HonourManager holds: power, partner and wealth, chosen by
 * m_SceneType. The page number is kept on the manager, not on the board. ShowScene therefore
 * clamps it into range before it fills the rows, the time label and the page label. The tab, page
 * and row buttons change the type or the page and then call ShowScene again. ViewPlayer maps a row
 * back to its entry, stores that player's guid and name on the manager, and asks MusterManager to
 * show the player.
 */
using UnityEngine;
using System.Collections.Generic;
using StepData;

/// <summary>
/// The honour leaderboards board: three pages (m_SceneType 0 power, 1 partner, 2 wealth), each
/// showing its rows five at a time and the time left to its award.
/// </summary>
public class HonourBroad : MonoBehaviour
{
    public int m_SceneType = 0;
    public List<UICheckbox> m_TagList = new List<UICheckbox>();
    /// <summary>
    /// The rows of a page, each with the labels "Label(rank)", "Label(name)" and "Label(value)".
    /// </summary>
    public List<Transform> m_CellList = new List<Transform>();
    public UILabel m_TimeLabel;
    public UILabel m_PageLabel;

    void Start()
    {
        // The manager gets this board and its page label here. The font goes to every child that
        // has SetLabel, and children without that method are skipped instead of raising an error.
        HonourManager.Get().m_HonourBroad = this;
        HonourManager.Get().m_PageTipLabel = m_PageLabel;
        GameUI.Get().m_GameList.Add(HonourManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        ShowScene();
    }

    /// <summary>
    /// Gives the number of entries on the current leaderboard. A null array counts as zero, so a
    /// leaderboard that is not loaded yet shows one empty page instead of throwing.
    /// </summary>
    int GetCellCount()
    {
        HonourManager manager = HonourManager.Get();
        switch (m_SceneType)
        {
            case 0:
                return manager.m_PowerCellData == null ? 0 : manager.m_PowerCellData.Length;
            case 1:
                return manager.m_PartnerCellData == null ? 0 : manager.m_PartnerCellData.Length;
            default:
                return manager.m_WealthCellData == null ? 0 : manager.m_WealthCellData.Length;
        }
    }

    int GetPageCount()
    {
        int count = GetCellCount();
        // Ceiling division. With a page size of 5, 12 entries give (12 + 4) / 5 = 3 pages. No
        // entries still give one page, so the label reads 1/1.
        return count == 0 ? 1 : (count + HonourManager.m_CurPageMaxCellNum - 1) / HonourManager.m_CurPageMaxCellNum;
    }

    /// <summary>
    /// Shows the current page of the current leaderboard and its time.
    /// </summary>
    public void ShowScene()
    {
        HonourManager manager = HonourManager.Get();
        for (int i = 0; i < m_TagList.Count; i++)
        {
            m_TagList[i].isChecked = i == m_SceneType;
        }
        // The stored page can be left over from another leaderboard or from a longer earlier list.
        // It is clamped to the range 1 to GetPageCount() before any index is worked out from it.
        if (manager.m_CurPageNum < 1)
        {
            manager.m_CurPageNum = 1;
        }
        if (manager.m_CurPageNum > GetPageCount())
        {
            manager.m_CurPageNum = (byte)GetPageCount();
        }
        // Index of the first entry on this page. With 5 rows a page, page 3 starts at entry 10.
        int first = (manager.m_CurPageNum - 1) * HonourManager.m_CurPageMaxCellNum;
        for (int i = 0; i < m_CellList.Count; i++)
        {
            int index = first + i;
            // A row shows only if it lies within the page size and has an entry. With 12 entries,
            // page 3 shows rows 0 and 1 and hides rows 2 to 4. Rows in m_CellList past the page
            // size are always hidden, together with their children.
            bool show = i < HonourManager.m_CurPageMaxCellNum && index < GetCellCount();
            m_CellList[i].gameObject.SetActiveRecursively(show);
            if (!show)
            {
                continue;
            }
            int rank;
            string name;
            long value;
            switch (m_SceneType)
            {
                case 0:
                    rank = manager.m_PowerCellData[index].m_Rank;
                    name = manager.m_PowerCellData[index].m_PlayerName;
                    value = manager.m_PowerCellData[index].m_Power;
                    break;
                case 1:
                    rank = manager.m_PartnerCellData[index].m_Rank;
                    name = manager.m_PartnerCellData[index].m_PlayerName;
                    value = manager.m_PartnerCellData[index].m_PartnerPower;
                    break;
                default:
                    rank = manager.m_WealthCellData[index].m_Rank;
                    name = manager.m_WealthCellData[index].m_PlayerName;
                    value = manager.m_WealthCellData[index].m_Money;
                    break;
            }
            // Each row needs children with exactly these names. Otherwise FindChild returns null
            // and the GetComponent call throws.
            m_CellList[i].FindChild("Label(rank)").GetComponent<UILabel>().text = rank.ToString();
            m_CellList[i].FindChild("Label(name)").GetComponent<UILabel>().text = name;
            m_CellList[i].FindChild("Label(value)").GetComponent<UILabel>().text = value.ToString();
        }
        m_PageLabel.text = manager.m_CurPageNum + "/" + GetPageCount();
        UpdateTime();
    }

    /// <summary>
    /// Shows the time left to the current leaderboard's award; nothing once it has run out.
    /// </summary>
    public void UpdateTime()
    {
        float remain;
        switch (m_SceneType)
        {
            case 0:
                remain = HonourManager.Get().m_PowerRemainTime;
                break;
            case 1:
                remain = HonourManager.Get().m_PartnerRemainTime;
                break;
            default:
                remain = HonourManager.Get().m_WealthRemainTime;
                break;
        }
        // The remaining time is cut to whole seconds before it is multiplied, because the cast
        // applies to remain only. So 90.7 is passed as 90000. Zero or a negative value clears the
        // label.
        m_TimeLabel.text = remain > 0 ? BufferBroad.Get().TimeFormat((int)remain * 1000) : string.Empty;
    }

    // Tab buttons pass the leaderboard as their parameter.
    void ChangeScene(int type)
    {
        // Changing leaderboard always goes back to page 1.
        m_SceneType = type;
        HonourManager.Get().m_CurPageNum = 1;
        ShowScene();
    }

    void PageUp()
    {
        // Page buttons do nothing at either end of the list, so ShowScene runs only when the page
        // number really changes.
        if (HonourManager.Get().m_CurPageNum > 1)
        {
            HonourManager.Get().m_CurPageNum--;
            ShowScene();
        }
    }

    void PageDown()
    {
        if (HonourManager.Get().m_CurPageNum < GetPageCount())
        {
            HonourManager.Get().m_CurPageNum++;
            ShowScene();
        }
    }

    /// <summary>
    /// Row buttons pass their row on the page: the player of that row is viewed.
    /// </summary>
    void ViewPlayer(int row)
    {
        HonourManager manager = HonourManager.Get();
        // Uses the same index rule as ShowScene: row 2 on page 2, with 5 rows a page, is entry 7.
        // A row past the last entry does nothing.
        int index = (manager.m_CurPageNum - 1) * HonourManager.m_CurPageMaxCellNum + row;
        if (index >= GetCellCount())
        {
            return;
        }
        switch (m_SceneType)
        {
            case 0:
                manager.m_OtherPlayerGuid = manager.m_PowerCellData[index].m_PlayerGuid;
                manager.m_OtherPlayerName = manager.m_PowerCellData[index].m_PlayerName;
                break;
            case 1:
                manager.m_OtherPlayerGuid = manager.m_PartnerCellData[index].m_PlayerGuid;
                manager.m_OtherPlayerName = manager.m_PartnerCellData[index].m_PlayerName;
                break;
            default:
                manager.m_OtherPlayerGuid = manager.m_WealthCellData[index].m_PlayerGuid;
                manager.m_OtherPlayerName = manager.m_WealthCellData[index].m_PlayerName;
                break;
        }
        // The chosen player's guid and name stay on the manager after this call. Only the guid is
        // passed to MusterManager.
        MusterManager.Get().ViewInfo(manager.m_OtherPlayerGuid);
    }

    void Close()
    {
        HonourManager.Get().Show(false);
    }
}
