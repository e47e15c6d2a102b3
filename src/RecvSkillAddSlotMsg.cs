/// <summary>
/// The server put a skill into a shortcut slot (the reply to SkillAddSlotMsg): the bar shows it,
/// and so does the skill board's row of slots while it is up.
/// </summary>
public class RecvSkillAddSlotMsg : NetMsg
{
	public int slotPos;

	public int shortcutType;

	public int shortcutId;

	public int cdchannel;

	public RecvSkillAddSlotMsg()
	{
		m_ID = 3115;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new RecvSkillAddSlotMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		if (ShortcutManager.Get().m_shortcutBroad != null)
		{
			ShortcutManager.Get().m_shortcutBroad.UpdateSlotInfoView(slotPos, shortcutType, shortcutId, cdchannel);
		}
		if (SkillManager.Get().m_skillBroad != null)
		{
			SkillManager.Get().m_skillBroad.FaliShortcutRefresh();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		slotPos = NetMsg.UnFormatInt();
		shortcutType = NetMsg.UnFormatInt();
		shortcutId = NetMsg.UnFormatInt();
		cdchannel = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
