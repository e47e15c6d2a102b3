using UnityEngine;

/// <summary>
/// One sky task row of SkyTaskBoard; m_skyAttr is the slot it shows and its button takes.
/// </summary>
public class SkyTaskDetail : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_GoalLabel;
    public UILabel m_CharLabel;
    public UILabel m_NoticeLabel;
    public SkyTaskAttr m_skyAttr = new SkyTaskAttr();

    // The row's accept button (its UIButtonMessage) takes the row's task, as LoopTaskButton takes a
    // loop task's.
    void OnAccept()
    {
        SkyTaskManager.Get().AcceptSkyTask(m_skyAttr.m_skyTaskID);
    }
}
