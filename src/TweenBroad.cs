using UnityEngine;

/// <summary>
/// The rows of one task group in the task list, one row of height units per task, the first at
/// y 0 and each next one lower. Rows are made from m_RowTemplate, named after the task and holding
/// it in their TaskTitleButton, which is how ListItemTask finds the row of a task again.
/// </summary>
public class TweenBroad : MonoBehaviour
{
    public ListItem m_listItem;
    public GameObject m_RowTemplate;
    public float height;

    public void AddLabel(TaskStruct task, string name)
    {
        GameObject row = (GameObject)Object.Instantiate(m_RowTemplate);
        row.name = name;
        row.transform.parent = transform;
        row.transform.localScale = Vector3.one;
        // Below the rows already there.
        row.transform.localPosition = new Vector3(0, -height * (transform.GetChildCount() - 1), 0);

        UILabel label = row.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = name;
        }

        TaskTitleButton button = row.GetComponent<TaskTitleButton>();
        if (button == null)
        {
            button = row.AddComponent<TaskTitleButton>();
        }
        button.m_taskStruct = task;
        row.SetActiveRecursively(true);
    }

    /// <summary>
    /// ListItemTask has already moved the rows below it up; a null row (no match) is ignored.
    /// </summary>
    public void DeleLabel(Transform row)
    {
        if (row == null)
        {
            return;
        }
        // Taken out of the group at once, so the child count is right before Destroy runs.
        row.parent = null;
        Object.Destroy(row.gameObject);
    }
}
