/// <summary>
/// Takes a skill out of a shortcut slot.
/// </summary>
public class SkillDelSlotMsg : NetMsg
{
	public int slotPos;

	public int skillID;

	public int slotTypeID;

	public int shortcuttype;

	public SkillDelSlotMsg()
	{
		m_ID = 3095;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// Same four ints in the same order as SkillAddSlotMsg. The two differ only in message id,
		// so the fields must describe the slot being emptied.
		NetMsg.FormatInt(slotPos);
		NetMsg.FormatInt(skillID);
		NetMsg.FormatInt(slotTypeID);
		NetMsg.FormatInt(shortcuttype);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SkillDelSlotMsg();
	}
}
