using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's skills: the skill board, reading skills from skill_main, and using them in a fight.
/// A skill id is its kind times m_skillidLengthx plus its spell's number times m_skillspellLengthx
/// plus its level (kind 1 is a combo skill); the shortcut bar keeps the first level's id of a spell.
/// While the player attacks, the combo skills of the three combo slots are used one after the
/// other, each asked for once until the server answers; a skill booked from the shortcut bar goes
/// before the combo, once.
/// </summary>
public class SkillManager : UIBase
{
    static SkillManager m_Manager = null;
    public SkillBroad m_skillBroad;

    /// <summary>
    /// Id / m_skillspellLengthx is a skill's spell, whatever its level.
    /// </summary>
    public int m_skillspellLengthx = 100;
    /// <summary>
    /// Id / m_skillidLengthx is a skill's kind; 1 is a combo skill.
    /// </summary>
    public int m_skillidLengthx = 10000;

    /// <summary>
    /// The tab (SkillBoardTag) the board opens on.
    /// </summary>
    public int m_tag = SkillBoardTag.FALI;
    /// <summary>
    /// The skill booked from the shortcut bar, 0 for none.
    /// </summary>
    public int m_lastbookskill = 0;
    /// <summary>
    /// A combo skill has been asked for and not answered yet.
    /// </summary>
    public bool m_currentComboSkillMsgSend = false;
    /// <summary>
    /// The board replays the player's skill list before it next opens.
    /// </summary>
    public bool m_needReset = true;
    /// <summary>
    /// The wings' skill range multiplier.
    /// </summary>
    public float m_wingSkillRangeRatio = 1f;

    // The booked skill has been asked for.
    bool m_bookSkillSend = false;
    // The combo slot whose skill comes next.
    int m_comboIndex = 0;
    Table m_skillTable;

    public SkillManager()
    {
    }

    public static SkillManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkillManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SkillManager";
        m_SrcName = "SkillBroad";
    }

    /// <summary>
    /// The board is loaded once; each show opens it on m_tag.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_skillBroad != null)
        {
            m_skillBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_skillBroad.InitClose();
            }
        }
    }

    /// <summary>
    /// Opens the board, or closes it when it is open.
    /// </summary>
    public override void Show()
    {
        if (m_skillBroad == null)
        {
            Show(true);
        }
        else
        {
            Show(!m_skillBroad.gameObject.active);
        }
    }

    /// <summary>
    /// The skill of row id + level of skill_main, or null when the table has no such row.
    /// </summary>
    public SkillAttr ReadFromSkillTable(int id, int level)
    {
        if (m_skillTable == null)
        {
            m_skillTable = TableManager.Get().GetTableFrom("skill_main");
        }
        int rowId = id + level;
        string row = rowId.ToString();
        string name = m_skillTable.GetIniData(row, "name");
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }

        SkillAttr skill = new SkillAttr();
        skill.m_skillname = name;
        skill.m_skillLevel = rowId % m_skillspellLengthx;
        skill.m_skillID = rowId - skill.m_skillLevel + 1;
        skill.m_skillSpell = rowId / m_skillspellLengthx;
        skill.m_skillType = rowId / m_skillidLengthx;
        skill.m_iconname = m_skillTable.GetIniData(row, "icon");
        skill.m_skillLevelDesc = m_skillTable.GetIniData(row, "desc");
        skill.m_activeLv = ReadInt(row, "activeLv");
        skill.m_learnCost = ReadInt(row, "learnCost");
        skill.m_mpCost = ReadInt(row, "mpCost");
        skill.m_TrigCDTime = ReadFloat(row, "cdTime");
        skill.m_waitCDChannel = ReadInt(row, "cdChannel");
        skill.m_range = ReadFloat(row, "range");
        skill.m_effect = m_skillTable.GetIniData(row, "effect");
        return skill;
    }

    int ReadInt(string row, string col)
    {
        string value = m_skillTable.GetIniData(row, col);
        return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
    }

    float ReadFloat(string row, string col)
    {
        string value = m_skillTable.GetIniData(row, col);
        return string.IsNullOrEmpty(value) ? 0f : Convert.ToSingle(value);
    }

    /// <summary>
    /// The player's learned skill of the same spell as id, at the level learned; null when the
    /// player has not learned it.
    /// </summary>
    public SkillAttr GetSkillByID(int id)
    {
        if (GameMain.m_sGameMain == null || GameMain.m_sGameMain.m_Me == null)
        {
            return null;
        }
        foreach (SkillAttr skill in GameMain.m_sGameMain.m_Me.m_Data.m_skillList)
        {
            if (skill.m_skillID / m_skillspellLengthx == id / m_skillspellLengthx)
            {
                return skill;
            }
        }
        return null;
    }

    /// <summary>
    /// Plays a skill (or the effect of that id) that the server confirmed: its effect starts from
    /// the user towards the target. The player's own skills show their name.
    /// </summary>
    public void UseSkill(ObjMonster user, ObjMonster target, int skillID)
    {
        if (user == null)
        {
            return;
        }
        user.m_CurSkillID = skillID;

        SkillAttr skill = ReadFromSkillTable(skillID, 0);
        string effectName = skillID.ToString();
        if (skill != null && !string.IsNullOrEmpty(skill.m_effect) && skill.m_effect != "0")
        {
            effectName = skill.m_effect;
        }
        ObjEffect proto;
        if (ObjEffect.m_ObjEffectDic.TryGetValue(effectName, out proto))
        {
            ObjEffect effect = proto.Clone();
            effect.m_FireObj = user;
            effect.m_TargetObj = target;
            if (target != null)
            {
                effect.m_TargetPos = target.GetPosition();
            }
            effect.start(true);
        }

        // Combo skills go by without their name.
        if (skill != null && skill.m_skillType != 1 && user.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            if (SkillNameManager.Get().m_SkillNameBroad == null)
            {
                SkillNameManager.Get().Show(true);
            }
            else
            {
                SkillNameManager.Get().m_SkillNameBroad.ShowSkillNameAction(skill.m_skillname.ToCharArray(), 0, user);
            }
        }
    }

    /// <summary>
    /// Attacks the player's target, or else the nearest foe that can be selected.
    /// </summary>
    public void AttackNearMonster()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        if (me == null || me.IsDead())
        {
            return;
        }
        ObjMonster target = me.m_Target as ObjMonster;
        if (target == null || target.IsDead() || !target.IsTabSelectType())
        {
            GameInput.Get().sortdislist();
            target = null;
            foreach (MyObj obj in GameInput.Get().m_dislist.Keys)
            {
                target = obj as ObjMonster;
                break;
            }
            if (target == null)
            {
                return;
            }
            GameMain.m_sGameMain.CreateSelectedCircle(target);
        }
        new AICommond_Attack(me, target);
    }

    /// <summary>
    /// Books the skill of a shortcut slot: it is asked for as soon as the player is in its range.
    /// With no foe to fight, the nearest one is attacked.
    /// </summary>
    public void BookSkill(int slotPos, int skillID)
    {
        m_lastbookskill = skillID;
        m_bookSkillSend = false;
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.BookSkillBySlot(slotPos);
        }
        ObjMe me = GameMain.m_sGameMain.m_Me;
        if (me != null && me.GetAIState() != OBJ_AI_STATE.STATE_ATTACK)
        {
            AttackNearMonster();
        }
    }

    /// <summary>
    /// The server could not take the booked skill yet: it is asked for again.
    /// </summary>
    public void ReBookSkill(int skillID)
    {
        m_lastbookskill = skillID;
        m_bookSkillSend = false;
        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.BookSkillBySkill(skillID);
        }
    }

    /// <summary>
    /// Whether a foe at this distance is in the range of the skill to use next.
    /// </summary>
    public bool isInRange(float dist)
    {
        float range = 0f;
        SkillAttr skill = GetNextSkill();
        if (skill != null)
        {
            range = skill.m_range;
        }
        if (range <= 0f && GameMain.m_sGameMain.m_Me != null)
        {
            range = GameMain.m_sGameMain.m_Me.m_ReachTargetDist;
        }
        return dist <= range * m_wingSkillRangeRatio;
    }

    /// <summary>
    /// Asks for the booked skill once, or else for the next combo skill while none is on its way.
    /// </summary>
    public void useComboSkill()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        if (me == null || me.IsDead())
        {
            return;
        }
        if (m_lastbookskill != 0)
        {
            if (!m_bookSkillSend)
            {
                SkillAttr booked = GetSkillByID(m_lastbookskill);
                if (booked != null && CDManager.Get().GetCDPercent(booked.m_waitCDChannel) > 0f)
                {
                    return;
                }
                int bookedID = booked != null ? booked.m_skillID + booked.m_skillLevel - 1 : m_lastbookskill;
                SendUseSkill(me, bookedID);
                m_bookSkillSend = true;
            }
            return;
        }
        if (m_currentComboSkillMsgSend)
        {
            return;
        }
        SkillAttr combo = GetComboSkill();
        if (combo == null || CDManager.Get().GetCDPercent(combo.m_waitCDChannel) > 0f)
        {
            return;
        }
        SendUseSkill(me, combo.m_skillID + combo.m_skillLevel - 1);
        m_currentComboSkillMsgSend = true;
    }

    /// <summary>
    /// The player's skill went off: its cooldown starts; a combo skill hands on to the next combo
    /// slot, a booked skill is done.
    /// </summary>
    public void UpdateSkillIndex(int skillID)
    {
        SkillAttr skill = GetSkillByID(skillID);
        if (skill != null && skill.m_TrigCDTime > 0f)
        {
            CDManager.Get().StartCD(skill.m_waitCDChannel, skill.m_TrigCDTime);
        }

        if (skillID / m_skillidLengthx == 1)
        {
            m_comboIndex = (m_comboIndex + 1) % ShortcutManager.iShortcutCount;
            m_currentComboSkillMsgSend = false;
        }
        else if (skillID / m_skillspellLengthx == m_lastbookskill / m_skillspellLengthx)
        {
            m_bookSkillSend = false;
            if (ShortcutManager.Get().m_shortcutBroad != null)
            {
                ShortcutManager.Get().m_shortcutBroad.BookFinish(skillID);
            }
            m_lastbookskill = 0;
        }

        if (ShortcutManager.Get().m_shortcutBroad != null)
        {
            ShortcutManager.Get().m_shortcutBroad.RefreshAllCDSprites();
        }
    }

    void SendUseSkill(ObjMe me, int skillID)
    {
        UseSkillMsg msg = new UseSkillMsg();
        msg.m_GUID = me.GetGUID();
        msg.m_TargetGUID = me.m_Target != null ? me.m_Target.GetGUID() : 0L;
        msg.m_SkillID = skillID;
        msg.Send();
    }

    SkillAttr GetNextSkill()
    {
        if (m_lastbookskill != 0)
        {
            return GetSkillByID(m_lastbookskill);
        }
        return GetComboSkill();
    }

    /// <summary>
    /// The combo skill of the combo slot next in turn; a slot without one starts the turn again.
    /// </summary>
    SkillAttr GetComboSkill()
    {
        SkillAttr skill = GetComboSkillInSlot(m_comboIndex);
        if (skill == null && m_comboIndex != 0)
        {
            m_comboIndex = 0;
            skill = GetComboSkillInSlot(0);
        }
        return skill;
    }

    SkillAttr GetComboSkillInSlot(int slot)
    {
        MeDataCollection data = GameMain.m_sGameMain.m_Me.m_Data;
        SkillAttr skill;
        if (data.m_dicSelectedLianjiList.TryGetValue(slot, out skill) && skill != null)
        {
            return skill;
        }
        foreach (SkillAttr learned in data.m_skillList)
        {
            if (learned.m_skillType == 1 && learned.m_skillLevel > 0 && learned.slotid == slot)
            {
                return learned;
            }
        }
        return null;
    }
}
