/// <summary>
/// A skill booked from the shortcut bar: id is the cooldown channel it waits on, pos the slot it
/// was booked from.
/// </summary>
public class SkillInfoStruct
{
    public int id;
    public int pos;
}
