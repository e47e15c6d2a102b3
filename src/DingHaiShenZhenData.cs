/*
 * Holds one sign-in activity's display data: title, dates, content, award strings for each day,
 * claim flags, and the cost of a make-up sign-in. SetDingHaiShenZhenBaseData stores the text
 * fields, then parses the award strings into item lists and picks a button index from the title.
 * SetDingHaiShenZhenStateData is called separately with byte flags to fill the claim states.
 */
using UnityEngine;
using System.Collections;

public class DingHaiShenZhenData 
{
    public int m_ActivityId;                      //活动ID
    public int m_Index;                           //活动标题索引
    public string m_Title;                        //活动标题
    public string m_BeginDate;                    //活动开始日期
    public string m_EndDate;                      //活动结束日期
    public string m_Content;                      //活动内容
    public string[] m_Award;                      //签到奖励
    public bool[] m_AwardState;                   //签到奖励状态
    public string m_CostMoney;                    //补签花费

    public bool m_NeedleGetedState;               //补签奖励是否已经领取
    public ArrayList[] m_AwardItem;               //奖励物品列表
    /// <summary>
    /// 设置界面基础数据
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="beginDate">开始时间</param>
    /// <param name="endDate">结束时间</param>
    /// <param name="content">活动内容</param>
    /// <param name="Award">活动奖励</param>
    /// <param name="CostMoney">补签花费</param>
    /// <param name="ActivityId">活动ID</param>
    public void SetDingHaiShenZhenBaseData(string title, string beginDate, string endDate, string content, string[] Award, string CostMoney, int ActivityId)
    {
        m_Title = title;
        m_BeginDate = beginDate;
        m_EndDate = endDate;
        m_Content = content;

        m_Award = Award;
        m_CostMoney = CostMoney;
        m_ActivityId = ActivityId;

        // SetAwardItem reads m_Award, so it has to run after the assignment above.
        SetAwardItem();
        // If the title matches none of the three dictionary texts, m_Index keeps its previous
        // value, which is 0 on a fresh object.
        SetIndex();
    }

    /// <summary>
    /// 默认活动数据状态
    /// </summary>
    /// <param name="AwardState">签到奖励状态</param>
    /// <param name="NeedleState">补签状态</param>
    public void SetDingHaiShenZhenStateData(byte[] AwardState, int NeedleState)
    {
        // One bool per byte, and only a byte of exactly 1 counts as claimed. Example: {1,0,2}
        // gives {true,false,false}.
        m_AwardState = new bool[AwardState.Length];
        for (int i = 0; i < AwardState.Length; i++)
        {
            m_AwardState[i] = AwardState[i] == 1 ? true : false;
        }
        m_NeedleGetedState = NeedleState == 1 ? true : false;
    }

    /// <summary>
    /// 设置按钮index
    /// </summary>
    private void SetIndex()
    {
        if (m_Title.Equals(GameUI.Get().GetDicText(10591)))
        {
            m_Index = 0;
        }
        else if (m_Title.Equals(GameUI.Get().GetDicText(10592)))
        {
            m_Index = 1;
        }
        else if (m_Title.Equals(GameUI.Get().GetDicText(10593)))
        {
            m_Index = 2;
        }
    }

    /// <summary>
    /// Each award string holds an item id and a count, alternating, split on '-' or ';'. Example:
    /// "101-2;205-1" splits to [101,2,205,1] and yields item 101 with count 2 and item 205 with
    /// count 1.
    /// </summary>
    private void SetAwardItem()
    {
        m_AwardItem = new ArrayList[m_Award.Length];
        for (int i = 0; i < m_Award.Length; i++)
        {
            m_AwardItem[i] = new ArrayList();
            string[] FirstStr = m_Award[i].Split('-', ';');
            for (int j = 0; j < FirstStr.Length; j = j + 2)
            {
                // A pair is skipped when its id or count is empty or when the count token is
                // missing. For example, a trailing ';' produces an empty last token, and that
                // token is dropped.
                if (string.IsNullOrEmpty(FirstStr[j]) || (j + 1) >= FirstStr.Length || string.IsNullOrEmpty(FirstStr[j + 1]))
                {
                    continue;
                }
                Item TempItem = Item.GetItem(System.Convert.ToInt32(FirstStr[j]), 0);
                // The count from the string is written onto the item returned by Item.GetItem,
                // which overrides whatever count it had.
                TempItem.attribute_normal.count = System.Convert.ToInt32(FirstStr[j + 1]);
                m_AwardItem[i].Add(TempItem);
            }
        }
    }
}
