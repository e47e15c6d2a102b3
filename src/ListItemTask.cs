/*
 * Adds and removes task title labels in the category that matches each task's type, and shifts
 * rows to keep the list packed. Both operations find the category by taskType and change its
 * TweenBroad. When the category's RadioButton state is false, they then move every category
 * sibling after it by one TweenBroad height. tempListItem is a field shared by both calls, so it
 * holds whichever category was touched last.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItemTask : MonoBehaviour
{
    public GameObject tweenTargetItem;
    public GameObject ItemTarget;


    private TweenBroad m_tweenBroad;
    public List<ListItem> m_allTypeList = new List<ListItem>();

    private ListItem tempListItem;

    public void AddTaskItem(TaskStruct addtask)
    {
        tempListItem = MatchListItem(addtask.taskType);

        if (tempListItem != null)
        {
            tempListItem.m_tweenBroad.AddLabel(addtask, addtask.taskName);

            //如果列表折叠着，那么addTask后要排序

            if (tempListItem.m_radioButton.State == false)
            {
                bool switchOn = false;

                // switchOn turns true at this item, so only siblings after it in the parent's
                // child order are moved.
                for (int i = 0; i < tempListItem.transform.parent.GetChildCount(); i++)
                {
                    if (tempListItem == tempListItem.transform.parent.GetChild(i).GetComponent<ListItem>())
                    {
                        switchOn = true;
                    }
                    else if (switchOn)
                    {
                        tempListItem.transform.parent.GetChild(i).localPosition -= Vector3.up * tempListItem.m_tweenBroad.height;
                    }
                }
            }
        }
    }

    public void DelTaskItem(TaskStruct deltask)
    {
        tempListItem = MatchListItem(deltask.taskType);

        if (tempListItem != null)
        {
            Transform childToDel = null;

            for (int i = 0; i < tempListItem.m_tweenBroad.transform.GetChildCount(); i++)
            {
                // A child matches only if both its name and its TaskTitleButton's task equal the
                // deleted task, so tasks with the same name are not confused.
                if ((tempListItem.m_tweenBroad.transform.GetChild(i).name == deltask.taskName) && (tempListItem.m_tweenBroad.transform.GetChild(i).GetComponent<TaskTitleButton>().m_taskStruct == deltask))
                {
                    childToDel = tempListItem.m_tweenBroad.transform.GetChild(i);
                    break;
                }

            }

            if (childToDel != null)
            {
                // Rows below the removed one (lower y) move up by one height to close the gap.
                for (int i = 0; i < tempListItem.m_tweenBroad.transform.GetChildCount(); i++)
                {
                    Vector3 temppos = tempListItem.m_tweenBroad.transform.GetChild(i).localPosition;

                    if (temppos.y < childToDel.localPosition.y)
                    {
                        temppos.y += tempListItem.m_tweenBroad.height;
                        tempListItem.m_tweenBroad.transform.GetChild(i).localPosition = temppos;
                    }
                }
            }

            tempListItem.m_tweenBroad.DeleLabel(childToDel);


            //如果列表折叠着，那么deltask后要排序

            if (tempListItem.m_radioButton.State == false)
            {
                bool switchOn = false;

                for (int i = 0; i < tempListItem.transform.parent.GetChildCount(); i++)
                {
                    if (tempListItem == tempListItem.transform.parent.GetChild(i).GetComponent<ListItem>())
                    {
                        switchOn = true;
                    }
                    else if (switchOn)
                    {
                        tempListItem.transform.parent.GetChild(i).localPosition += Vector3.up * tempListItem.m_tweenBroad.height;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first category with this type, or null. On null, both callers
    /// do nothing.
    /// </summary>
    public ListItem MatchListItem(int tasktype)
    {
        foreach (var item in m_allTypeList)
        {
            if (item.m_taskType == tasktype)
            {
                return item;
            }
        }

        return null;
    }

}
