/*
 * Groups UI managers by priority type so that opening one closes conflicting ones. Each PriorityUI
 * adds itself to the singleton's uilist when constructed. SetCurrentOpenUI closes what conflicts
 * and records the new current type. currentOpenType is the shared state; PRIOR_DEFAULT makes both
 * close methods return at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class PriorityUI
{
    public PriorityType pt = 0;
    public UIBase ub;
    public WeightType wt = WeightType.WEIGHT_ONE;
    public  bool CanBeReplace = true;
    public PriorityUI(UIBase ub1, PriorityType pt1, WeightType wt1 ,bool CanBeReplace1 = true)
    {
        ub = ub1;
        pt = pt1;
        wt = wt1;
        CanBeReplace = CanBeReplace1;
        // Registration happens in the constructor, so callers can discard the object. Constructing
        // twice for one UIBase registers it twice.
        PriorityManager.Get().uilist.Add(this);
    }
}

public class PriorityManager
{
    static PriorityManager priorMgr = null;
    public PriorityType currentOpenType;
    public List<PriorityUI> uilist = new List<PriorityUI>();
    public PriorityManager()
    { }

    public static PriorityManager Get()
    {
        if (priorMgr == null)
        {
            priorMgr = new PriorityManager();
        }
        return priorMgr;
    }
    public void Init()
    {

    }
    /// <summary>
    /// 关闭与当前打开的UI类型不同的界面
    /// </summary>
    public void CloseOtherTypeUI()
    {

        if (currentOpenType == PriorityType.PRIOR_DEFAULT)
        {
            return;
        }

        // Closes each open, replaceable UI of the current type, plus each open, replaceable UI
        // weighted above WEIGHT_ONE whatever its type. After that, no type is current.
        for (int i = 0; i < uilist.Count; i++)
        {
            if (uilist[i].pt == currentOpenType && uilist[i].ub.m_isOpen && uilist[i].CanBeReplace)
            {
                uilist[i].ub.Show(false);
            }
            if (uilist[i].wt > WeightType.WEIGHT_ONE && uilist[i].ub.m_isOpen && uilist[i].CanBeReplace)
            {
                uilist[i].ub.Show(false);
            }
        }

        currentOpenType = PriorityType.PRIOR_DEFAULT;
    }
    /// <summary>
    /// 关闭与打开的UI相同类型的界面
    /// </summary>
    public void CloseSameTypeUI(PriorityUI pu)
    {
        if (currentOpenType == PriorityType.PRIOR_DEFAULT)
        {
            return;
        }

        for (int i = 0; i < uilist.Count; i++)
        {
            // Closes at most one other open UI with the same type and weight; CanBeReplace is not
            // checked.
            if (uilist[i] != pu && uilist[i].pt == pu.pt && uilist[i].wt == pu.wt && uilist[i].ub.m_isOpen)
            {
                uilist[i].ub.Show(false);
                return;
            }
        }
        return;
    }
    /// <summary>
    /// 设置当前优先级界面
    /// </summary>
    public void SetCurrentOpenUI(UIBase ub)
    {
        if (ub != null)
        {
            for (int i = 0; i < uilist.Count; i++)
            {    
                // Only the first matching entry counts, and a null or unregistered UI resets the
                // type to PRIOR_DEFAULT. For example, with type A current and a registered B
                // opening, open A entries and heavier entries close, then B becomes current.
                if (uilist[i].ub == ub)
                {
                    if (uilist[i].pt == currentOpenType)
                    {
                        CloseSameTypeUI(uilist[i]);
                    }
                    else
                    {
                        CloseOtherTypeUI();
                    }
                  
                    currentOpenType = uilist[i].pt;
                    return;
                }
            }
           
        }
        currentOpenType = PriorityType.PRIOR_DEFAULT;
    }

    /// <summary>
    /// 检测与自己同组的UI是否已经被打开了
    /// </summary>

    public PriorityType CheckCurrentType(UIBase ub)
    {
        if (ub != null)
        {
            for (int i = 0; i < uilist.Count; i++)
            {
                // Returns the current type only if another open UI shares it, else PRIOR_DEFAULT.
                if (uilist[i].ub != ub && uilist[i].pt == currentOpenType && uilist[i].ub.m_isOpen)
                {
                    return currentOpenType;

                }
            }

        }
        return PriorityType.PRIOR_DEFAULT;
    }

}
