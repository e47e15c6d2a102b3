/// <summary>
/// The tabs of the skill board (SkillManager.m_tag): FALI the spell skills, LIANJI the combo
/// skills.
/// </summary>
public static class SkillBoardTag
{
    public const int FALI = 0;
    public const int LIANJI = 1;
}
