/*
 * Base class for UI boards, with empty virtual hooks for subclasses, shared name and load-state
 * fields, and PrioritySet, which records the open state with PriorityManager.
 */
using UnityEngine;

public class UIBase
{
	public string m_Name;
	public string m_SrcName;
	public int m_State = LOGICSTATE.INIT;
	public bool m_is_SendLoad = false;
    /// <summary>
    /// 是否处于Open状态
    /// </summary>
    public bool m_isOpen = false;
    public virtual void Init()
    {
    }
	public virtual void Update()
	{
	}
	public virtual void Tick()
	{
	}
	public virtual void Show(bool isShow)
	{
		
	}
	public virtual void Show()
	{
		
	}
	public virtual void Clear()
	{
	}
    public virtual void PrioritySet(bool isShow = true)
    {
        if (isShow)
        {
            m_isOpen = true;
            PriorityManager.Get().SetCurrentOpenUI(this);
        }
        else
        {
            // Opening always re-registers with PriorityManager. Closing updates it only when the
            // board was marked open, so repeated closes do nothing.
            if (m_isOpen != isShow)
            {
                m_isOpen = false;
                PriorityManager.Get().currentOpenType = PriorityManager.Get().CheckCurrentType(this);
            }
        }
    }
};
