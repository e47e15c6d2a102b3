using UnityEngine;

/// <summary>
/// 西游记界面
/// </summary>
public class RoadToWestBoard : MonoBehaviour
{
    /// <summary>
    /// 领取按钮
    /// </summary>
    public Transform mDayButton;

    /// <summary>
    /// 已领取条件
    /// </summary>
    public Transform mCondition;

    /// <summary>
    /// 已领取标志
    /// </summary>
    public Transform mTaken;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Transform mClose;

    /// <summary>
    /// 物品供ROOT遍历
    /// </summary>
    public Transform mItem;

    /// <summary>
    /// 通用句柄供ROOT遍历
    /// </summary>
    public Transform mCommon;

    /// <summary>
    /// 当前天数
    /// </summary>
    public Transform mCurrentDay;
	
	void Awake()
	{
        // The board registers itself with its manager; the fields set in the editor are used by
        // the manager, and its two buttons reach it through the handlers below.
        RoadToWestBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(RoadToWestBoardManager.Get());
	}

    // mDayButton's click (UIButtonMessage)
    void OnDayButton()
    {
        RoadToWestBoardManager.Get().Take();
    }

    // mClose's click (UIButtonMessage)
    void OnClose()
    {
        RoadToWestBoardManager.Get().Show(false);
    }
}
