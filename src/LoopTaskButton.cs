/*
 * Routes clicks by the GameObject's name to LoopTaskManager: refresh, accept, close, or the
 * GiveupLPTask call behind "YuanBao Finish".
 */
using UnityEngine;

public class LoopTaskButton : MonoBehaviour
{
    public LoopTaskDetail m_lptDetail;
    void OnClick()
    {
        if (this.name == "Sprite (refresh)")
        {
            LoopTaskManager.Get().YuanBaoRefresh();
        }
        else if (this.name == "Sprite (accept)")
        {
            // When no task is shown, accept instead posts flow message 12552 and calls UpdateAll.
            if (m_lptDetail.m_lptAttr != null)
            {
                LoopTaskManager.Get().AcceptLoopTask(m_lptDetail.m_lptAttr.m_loopTaskID);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(12552);
                LoopTaskManager.Get().UpdateAll();
            }
        }
        else if (this.name == "Close Button")
        {
            LoopTaskManager.Get().Show(false);
        }
        else if (this.name == "YuanBao Finish")
        {
            LoopTaskManager.Get().GiveupLPTask();
        }
    }
}
