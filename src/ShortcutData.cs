/// <summary>
/// What one slot of the shortcut bar holds: m_shortcutType 1 is a skill, m_shortcutID the skill's
/// first-level id (0 for an empty slot), m_cdchannel the cooldown channel it waits on.
/// </summary>
public class ShortcutData
{
    public int m_slotPos;
    public int m_shortcutType;
    public int m_shortcutID;
    public int m_cdchannel;
}
