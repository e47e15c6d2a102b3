using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The task window: the accepted tasks in collapsible groups by type (ListItemTask), and a notice
/// line for a task just accepted or finished. It links itself to WindowTaskManager in Start.
/// </summary>
public class WindowTaskBroad : MonoBehaviour
{
    public ListItemTask m_listItemTask;
    public UILabel m_NoticeLabel;

    // The tasks that have a row, so a task is listed once however often it is added.
    List<TaskStruct> m_shownList = new List<TaskStruct>();

    void Start()
    {
        WindowTaskManager.Get().m_windowTaskBroad = this;
        GameUI.Get().m_GameList.Add(WindowTaskManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        m_NoticeLabel.text = string.Empty;
        WindowTaskManager.Get().Show(WindowTaskManager.Get().m_isOpen);
    }

    /// <summary>
    /// Rows for the given tasks that have none yet.
    /// </summary>
    public void ShowTasks(List<TaskStruct> tasks)
    {
        foreach (TaskStruct ts in tasks)
        {
            AddTask(ts);
        }
    }

    public void AddTask(TaskStruct ts)
    {
        if (m_shownList.Contains(ts))
        {
            return;
        }
        m_shownList.Add(ts);
        m_listItemTask.AddTaskItem(ts);
    }

    public void DelTask(TaskStruct ts)
    {
        if (!m_shownList.Remove(ts))
        {
            return;
        }
        m_listItemTask.DelTaskItem(ts);
    }

    /// <summary>
    /// The same words the tip of a new task shows (RecvTaskNewMsg).
    /// </summary>
    public void ShowNewNotice()
    {
        m_NoticeLabel.text = GameUI.Get().GetDicText(10165);
    }

    /// <summary>
    /// The same words the tip of a finished task shows (RecvTaskFinishMsg).
    /// </summary>
    public void ShowFinishNotice()
    {
        m_NoticeLabel.text = GameUI.Get().GetDicText(12013);
    }
}
