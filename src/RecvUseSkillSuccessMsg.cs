/*
 * Decodes a skill-use confirmation and plays the skill on the caster through
 * SkillManager.UseSkill. When the caster is the player object, it first advances the skill index.
 * While either GuajiManager mode flag is set, it also clears the m_bUseSKill flag for the slot
 * whose id matches the skill's group. Unknown casters, non-ObjMonster objects and dead casters
 * produce no skill playback.
 */
using System;
using UnityEngine;

public class RecvUseSkillSuccessMsg : NetMsg
{
    public long m_GUID;
    public int m_SkillID;
    public long m_TargetGUID;

    public RecvUseSkillSuccessMsg()
    {
        this.m_ID = 0x2f3;
        this.m_MsgLen = 0;
        this.m_Secret = 0x237;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvUseSkillSuccessMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        ObjMonster user = ObjManager.Get().GetObjByGUID(this.m_GUID) as ObjMonster;
        // An unknown GUID, or an object that is not an ObjMonster, makes the whole message a
        // no-op.
        if (user != null)
        {
            if (user.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                // The index update runs before the IsDead check, so it happens even when the
                // player is dead.
                SkillManager.Get().UpdateSkillIndex(this.m_SkillID);
            }
            if (!user.IsDead())
            {
                ObjMonster target = null;
                // A target GUID of 0 means no target: UseSkill then receives null, and m_Target is
                // left unchanged.
                if (this.m_TargetGUID != 0L)
                {
                    target = ObjManager.Get().GetObjByGUID(this.m_TargetGUID) as ObjMonster;
                    // For the player, a reply naming a target other than the one currently
                    // selected returns without playing the skill. An unresolved target counts as
                    // null here.
                    if ((user.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME) && (user.m_Target != target))
                    {
                        return;
                    }
                }
                if (target != null)
                {
                    user.m_Target = target;
                }
                SkillManager.Get().UseSkill(user, target, this.m_SkillID);
                if (GuajiManager.Get().m_bGuaji || GuajiManager.Get().m_bTaskGuaji)
                {
                    // The skill id divided by m_skillspellLengthx is tested against the three
                    // warrior slot ids and then the three mage slot ids, and the first match wins.
                    // Slot k of either list clears m_bUseSKill(k+1). For example, with a divisor
                    // of 100, id 10203 gives 102; if WarriorSkills[1] is 102, m_bUseSKill2 is
                    // cleared.
                    if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().WarriorSkills[0])
                    {
                        GuajiManager.Get().m_bUseSKill1 = false;
                    }
                    else if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().WarriorSkills[1])
                    {
                        GuajiManager.Get().m_bUseSKill2 = false;
                    }
                    else if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().WarriorSkills[2])
                    {
                        GuajiManager.Get().m_bUseSKill3 = false;
                    }
                    else if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().MageSkills[0])
                    {
                        GuajiManager.Get().m_bUseSKill1 = false;
                    }
                    else if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().MageSkills[1])
                    {
                        GuajiManager.Get().m_bUseSKill2 = false;
                    }
                    else if ((this.m_SkillID / SkillManager.Get().m_skillspellLengthx) == GuajiManager.Get().MageSkills[2])
                    {
                        GuajiManager.Get().m_bUseSKill3 = false;
                    }
                }
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_GUID = NetMsg.UnFormatInt64();
        this.m_TargetGUID = NetMsg.UnFormatInt64();
        this.m_SkillID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
