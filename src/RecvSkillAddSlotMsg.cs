/// <summary>
/// The server put a skill into a shortcut slot (the reply to SkillAddSlotMsg, and the kept slots on
/// entering): the bar shows it, and so does the skill board's row of slots while it is up.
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
		// Into the player's slot data, which the bar draws when it is loaded or shown (InitClose): the
		// slots told on entering come before the bar is loaded, or after a reconnect bound to the new data.
		ShortcutData data = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList[slotPos];
		data.m_shortcutType = shortcutType;
		data.m_shortcutID = shortcutId / SkillManager.Get().m_skillspellLengthx * SkillManager.Get().m_skillspellLengthx + 1;
		data.m_cdchannel = cdchannel;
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
