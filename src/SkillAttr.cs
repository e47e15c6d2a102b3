/// <summary>
/// One skill at one level, as a row of skill_main holds it (SkillManager.ReadFromSkillTable).
/// A skill id is the spell times SkillManager.m_skillspellLengthx plus the level, so m_skillID
/// (the first level's id) plus m_skillLevel minus 1 is the id of the level held; level 0 is the
/// row of a skill not learned yet (what learning it needs). m_skillSpell, the id divided by
/// m_skillspellLengthx, tells the levels of one skill apart from other skills.
/// </summary>
public class SkillAttr
{
    public int m_skillID;           //第一级的技能ID
    public int m_skillSpell;        //技能编号(ID去掉等级)
    public int m_skillLevel;        //等级,0为未学
    public int m_skillType;         //类型,1为连击技能
    public string m_skillname;      //名称
    public string m_iconname;       //图标
    public string m_skillLevelDesc; //本级描述
    public int m_activeLv;          //学习所需人物等级
    public int m_learnCost;         //学习花费
    public int m_mpCost;            //消耗法力
    public float m_TrigCDTime;      //冷却时间(秒)
    public int m_waitCDChannel;     //冷却通道
    public float m_range;           //施放距离
    public string m_effect;         //表现(ObjEffect的名字)
    public int slotid = -1;         //连击槽位,-1为未装备

    /// <summary>
    /// The board's widget of this skill (SkillBroad carries it over to the skill's new level).
    /// </summary>
    public SkillInfo m_skillInfo;
}
