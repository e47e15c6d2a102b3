using System.Collections.Generic;

/// <summary>
/// 技能
/// One of the player's skills as the server holds it: the skill_main row of its level (spell times
/// m_skillspellLengthx plus the level) and its combo slot (-1 for none). It takes the place of the
/// same spell in the player's skill list, and the skill board shows it.
/// </summary>
public class RecvSkillMsg : NetMsg
{
    int m_SkillId;
    int m_SlotId;

    public RecvSkillMsg()
    {
        m_ID = 3104;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSkillMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        SkillAttr skill = SkillManager.Get().ReadFromSkillTable(m_SkillId, 0);
        if (skill == null)
        {
            return;
        }
        skill.slotid = m_SlotId;

        List<SkillAttr> skills = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
        int index = skills.FindIndex(s => s.m_skillSpell == skill.m_skillSpell);
        if (index < 0)
        {
            skills.Add(skill);
        }
        else
        {
            skills[index] = skill;
        }

        if (SkillManager.Get().m_skillBroad != null)
        {
            SkillManager.Get().m_skillBroad.UpdateSkillData(skill);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_SkillId = NetMsg.UnFormatInt();
        m_SlotId = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
