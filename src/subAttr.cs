/// <summary>
/// One attribute of a piece of equipment: its type (arrt, or jewelrArrt for a gem), the value at
/// level 0 and what each intensify level adds. A value type, so a list entry is replaced whole.
/// </summary>
public struct subAttr
{
    public int attr_type;
    public float baseValue;
    public float growValue;
}
