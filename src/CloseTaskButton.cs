/*
 * Clicking this button hides the task window through WindowTaskManager.
 */
using UnityEngine;

public class CloseTaskButton : DragWinProc
{
    public GameObject m_taskbroadObj;

    void OnClick()
    {
        WindowTaskManager.Get().Show(false);
    }
}
