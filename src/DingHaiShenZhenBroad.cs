using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The DingHaiShenZhen (sea-market sign-in) board: one tab per activity (the data's m_Index), and
/// for the chosen one its title, dates, text, the reward of each sign-in day with its claimed mark,
/// and the needle (the make-up reward) bought with yuanbao through SeRecvNM_ASKBUY_SEAMARKETACTIVITY.
/// </summary>
public class DingHaiShenZhenBroad : MonoBehaviour
{
    /// <summary>
    /// The activity whose needle was last asked for; the manager takes it on the server's success.
    /// </summary>
    public int m_GetedNeedleIndex = -1;

    public List<UICheckbox> m_TagList = new List<UICheckbox>();
    public UILabel m_TitleLabel;
    public UILabel m_BeginDateLabel;
    public UILabel m_EndDateLabel;
    public UILabel m_ContentLabel;
    public UILabel m_CostLabel;
    /// <summary>
    /// One row per sign-in day, with the day's reward cells (BagItemBroad) under it.
    /// </summary>
    public List<Transform> m_AwardRowList = new List<Transform>();
    /// <summary>
    /// One mark per sign-in day, shown when the day's reward has been claimed.
    /// </summary>
    public List<UISprite> m_AwardStateList = new List<UISprite>();
    public Transform m_NeedleButton;

    private int m_CurIndex = 0;
    private int m_CanGetNeedleIndex = -1;

    void Start()
    {
        DingHaiShenZhenManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(DingHaiShenZhenManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        m_CanGetNeedleIndex = DingHaiShenZhenManager.Get().m_GetedNeedleIndex;
        InitScene();
    }

    /// <summary>
    /// Shows the tabs of the activities there are, and the first of them.
    /// </summary>
    public void InitScene()
    {
        DingHaiShenZhenData[] datas = DingHaiShenZhenManager.Get().m_ActivityData;
        int first = -1;
        for (int i = 0; i < m_TagList.Count; i++)
        {
            bool has = datas != null && i < datas.Length && datas[i] != null && datas[i].m_Title != null;
            m_TagList[i].gameObject.SetActiveRecursively(has);
            if (has && first == -1)
            {
                first = i;
            }
        }
        if (first != -1)
        {
            ShowActivity(first);
        }
    }

    void ShowActivity(int index)
    {
        m_CurIndex = index;
        for (int i = 0; i < m_TagList.Count; i++)
        {
            m_TagList[i].isChecked = i == index;
        }
        DingHaiShenZhenData data = DingHaiShenZhenManager.Get().m_ActivityData[index];
        m_TitleLabel.text = data.m_Title;
        m_BeginDateLabel.text = data.m_BeginDate;
        m_EndDateLabel.text = data.m_EndDate;
        m_ContentLabel.text = data.m_Content;
        m_CostLabel.text = data.m_CostMoney;
        for (int i = 0; i < m_AwardRowList.Count; i++)
        {
            BagItemBroad[] cells = m_AwardRowList[i].GetComponentsInChildren<BagItemBroad>(true);
            for (int j = 0; j < cells.Length; j++)
            {
                if (i < data.m_AwardItem.Length && j < data.m_AwardItem[i].Count)
                {
                    cells[j].Refresh(data.m_AwardItem[i][j] as Item);
                }
                else
                {
                    cells[j].clear();
                }
            }
        }
        for (int i = 0; i < m_AwardStateList.Count; i++)
        {
            bool claimed = data.m_AwardState != null && i < data.m_AwardState.Length && data.m_AwardState[i];
            m_AwardStateList[i].alpha = claimed ? 1f : 0f;
        }
        SetCanGetNeedleButtonState(m_CanGetNeedleIndex);
    }

    /// <summary>
    /// index is the activity whose needle has just been bought (-1 none). The button asks for the
    /// needle of the shown activity while that activity has not got it.
    /// </summary>
    public void SetCanGetNeedleButtonState(int index)
    {
        m_CanGetNeedleIndex = index;
        DingHaiShenZhenData[] datas = DingHaiShenZhenManager.Get().m_ActivityData;
        bool can = index != m_CurIndex && datas != null && m_CurIndex < datas.Length
            && datas[m_CurIndex] != null && !datas[m_CurIndex].m_NeedleGetedState;
        MailBoxBoardManager.setButtonActive(m_NeedleButton, can);
    }

    // Tab buttons pass the activity index as their parameter.
    void ChangeTag(int index)
    {
        ShowActivity(index);
    }

    void GetNeedle()
    {
        m_GetedNeedleIndex = m_CurIndex;
        SeRecvNM_ASKBUY_SEAMARKETACTIVITY msg = new SeRecvNM_ASKBUY_SEAMARKETACTIVITY();
        msg.m_Type = (byte)m_CurIndex;
        msg.Send();
    }

    void Close()
    {
        DingHaiShenZhenManager.Get().Show(false);
    }
}
