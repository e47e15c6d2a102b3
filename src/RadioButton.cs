using UnityEngine;

/// <summary>
/// The fold switch of a task group in the task list: State is true while the group is open, false
/// while it is folded (ListItemTask then moves the groups below it when rows come and go).
/// </summary>
public class RadioButton : MonoBehaviour
{
    public bool State = true;
}
