using UnityEngine;

/// <summary>
/// One slot of the task tracker (main line, loop or sky): the task it shows, its title, its goal
/// line under m_GoalPivot, and the claim mark (m_Lingqu) shown once the task is finished.
/// </summary>
public class ZhuizongGoal : MonoBehaviour
{
    public TaskStruct ts;
    public UILabel m_TitleLabel;
    public GameObject m_GoalPivot;
    public UILabel m_ContentLabel;
    public Transform m_Lingqu;

    /// <summary>
    /// Empties what the slot shows. The task stays: the tracker still compares it while it looks
    /// for the next task to put here.
    /// </summary>
    public void Clear()
    {
        m_TitleLabel.text = string.Empty;
        m_ContentLabel.text = string.Empty;
        m_Lingqu.localScale = Vector3.zero;
    }
}
