using UnityEngine;

/// <summary>
/// One row of the task list: the task it shows. TweenBroad.AddLabel makes the row.
/// </summary>
public class TaskTitleButton : MonoBehaviour
{
    public TaskStruct m_taskStruct;
}
