/// <summary>
/// The server took the skill out of a shortcut slot (the reply to SkillDelSlotMsg): the slot is
/// emptied and drawn empty.
/// </summary>
public class RecvSkillDelSlotMsg : NetMsg
{
	public int slotPos;

	public RecvSkillDelSlotMsg()
	{
		m_ID = 3116;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new RecvSkillDelSlotMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		if (ShortcutManager.Get().m_shortcutBroad != null)
		{
			ShortcutManager.Get().m_shortcutBroad.RecvDelShortcut(slotPos);
			ShortcutManager.Get().m_shortcutBroad.ShowShortcut(ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[slotPos]);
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
		NetMsg.EndUnFormat();
	}
}
