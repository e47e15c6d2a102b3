/*
 * One collapsible task category. Start links its TweenBroad back to this item so the board can
 * reach it. CallWhenFinished does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem : MonoBehaviour
{
    public int m_taskType;
    public List<TaskTitleButton> m_taskTitleBtnList = new List<TaskTitleButton>();
    public ListItemTask m_listItemTask;
    public TweenBroad m_tweenBroad;
    public RadioButton m_radioButton;
    public bool showstate = true;
    void Start()
    {
        m_tweenBroad.m_listItem = this;
    }

    public void CallWhenFinished(UITweener tween)
    {
    }
}
