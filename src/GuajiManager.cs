using System.Collections.Generic;

/// <summary>
/// Auto-battle (挂机). While it is on (m_bGuaji, or m_bTaskGuaji for a task that fights), each
/// tick in the game scene the player keeps a foe (the nearest, by tab selection), attacks it and
/// books the skills of the three skill slots of the shortcut bar as their cooldowns allow, one at
/// a time. m_bUseSKill1..3 are set while a slot's skill is asked for; the skill's success
/// (RecvUseSkillSuccessMsg) clears them by the skill groups in WarriorSkills / MageSkills (the
/// slots' skills for each class). A task that gathers (m_bCollecGuaji) does not fight; the gather
/// sets m_bIsCollecting and m_btaskguajifinish.
/// </summary>
public class GuajiManager
{
    public enum EGuaJiType
    {
        NORMAL,
        OFFLINECHALLENGE,
        DanLuShouWei,
    }

    // Which objects auto-battle and tab selection take for foes (ObjMonster.IsTabSelectType).
    public static EGuaJiType m_CurGuaJiType = EGuaJiType.NORMAL;

    static GuajiManager m_Instance;

    public bool m_bGuaji = false;
    public bool m_bTaskGuaji = false;
    public bool m_btaskguajifinish = false;
    public bool m_bCollecGuaji = false;
    public bool m_bIsCollecting = false;
    public bool m_bUseSKill1 = false;
    public bool m_bUseSKill2 = false;
    public bool m_bUseSKill3 = false;
    public int[] WarriorSkills = new int[3];
    public int[] MageSkills = new int[3];

    public static GuajiManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new GuajiManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Turns auto-battle on or off; the main screen's button shows which.
    /// </summary>
    public void ChangeGuajiStata()
    {
        if (m_bGuaji)
        {
            ExitGuaji();
        }
        else
        {
            m_CurGuaJiType = EGuaJiType.NORMAL;
            m_bGuaji = true;
            ClearSkills();
            MainManager.Get().ChangeGuaJiState(true);
        }
    }

    /// <summary>
    /// Auto-battle against the offline challenge's side.
    /// </summary>
    public void OffLineChallengeGuaJi()
    {
        m_CurGuaJiType = EGuaJiType.OFFLINECHALLENGE;
        m_bGuaji = true;
        ClearSkills();
    }

    public void ExitGuaji()
    {
        m_bGuaji = false;
        m_bTaskGuaji = false;
        m_bCollecGuaji = false;
        m_bIsCollecting = false;
        m_btaskguajifinish = false;
        m_CurGuaJiType = EGuaJiType.NORMAL;
        ClearSkills();
        MainManager.Get().ChangeGuaJiState(false);

        if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
            new AICommond_Idle(GameMain.m_sGameMain.m_Me);
    }

    void ClearSkills()
    {
        m_bUseSKill1 = false;
        m_bUseSKill2 = false;
        m_bUseSKill3 = false;
    }

    public void Tick()
    {
        if (!m_bGuaji && !(m_bTaskGuaji && !m_bCollecGuaji))
        {
            return;
        }
        GameMain game = GameMain.m_sGameMain;
        if (game == null || game.m_State != GAME_STATE.GAME_STATE_GAME || game.m_Me == null || game.m_Me.IsDead())
        {
            return;
        }
        ObjMe me = game.m_Me;

        ObjMonster target = me.m_Target as ObjMonster;
        if (target == null || target.IsDead() || !target.IsTabSelectType())
        {
            if (GameInput.Get().m_bTabFinish)
            {
                GameInput.Get().m_iPressedTab = 0;
                GameInput.Get().OnPressedTab(true, true);
            }
            return;
        }

        if (me.GetAIState() != OBJ_AI_STATE.STATE_ATTACK)
        {
            new AICommond_Attack(me, target);
        }
        UseSkills(me);
    }

    /// <summary>
    /// Books the first slot skill that is neither asked for nor cooling down.
    /// </summary>
    void UseSkills(ObjMe me)
    {
        int[] skills = (me.GetClass() == 0) ? WarriorSkills : MageSkills;
        Dictionary<int, ShortcutData> slots = me.m_Data.m_dicShortcutList;
        for (int i = 0; i < skills.Length; i++)
        {
            ShortcutData data;
            if (!slots.TryGetValue(i, out data) || data.m_shortcutType != 1 || data.m_shortcutID == 0)
            {
                skills[i] = 0;
                continue;
            }
            skills[i] = data.m_shortcutID / SkillManager.Get().m_skillspellLengthx;

            if (IsSkillAsked(i) || CDManager.Get().GetCDPercent(data.m_cdchannel) > 0f)
            {
                continue;
            }
            SkillManager.Get().BookSkill(i, data.m_shortcutID);
            SetSkillAsked(i);
            return;
        }
    }

    bool IsSkillAsked(int slot)
    {
        if (slot == 0)
        {
            return m_bUseSKill1;
        }
        if (slot == 1)
        {
            return m_bUseSKill2;
        }
        return m_bUseSKill3;
    }

    void SetSkillAsked(int slot)
    {
        if (slot == 0)
        {
            m_bUseSKill1 = true;
        }
        else if (slot == 1)
        {
            m_bUseSKill2 = true;
        }
        else
        {
            m_bUseSKill3 = true;
        }
    }
}
