using UnityEngine;

/// <summary>
/// One tab of a board's tab row: type is the tab's number; m_Checkmark and m_Checkmark2 show when
/// it is the current tab, m_Checkmark3 (its background) when it is not.
/// </summary>
public class Tag
{
    public int type;
    public UISprite m_Checkmark;
    public UISprite m_Checkmark2;
    public UISprite m_Checkmark3;
}
