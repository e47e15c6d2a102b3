/// <summary>
/// Routes clicks by object name and parent name. "Operate Button" calls the fali or lianji operate
/// action, depending on whether the parent is "Fali Panel". "Close Button" hides the board from
/// Fali Panel but reopens it on the FALI tag from Lianji Panel. "SetLianjiBtn" opens the LIANJI
/// tag.
/// </summary>
public class SkillButton : DragWinProc
{
    void OnClick()
    {
        if (this.name == "Operate Button")
        {
            if (this.transform.parent.name == "Fali Panel")
            {
                SkillManager.Get().m_skillBroad.FaliBtnOperate();
            }
            else
            {
                SkillManager.Get().m_skillBroad.LianjiBtnOperate();
            }
        }
        else if (this.name == "Close Button" && this.transform.parent.name == "Fali Panel")
        {
            SkillManager.Get().Show(false);
        }
        else if (this.name == "Close Button" && this.transform.parent.name == "Lianji Panel")
        {
            SkillManager.Get().m_tag = SkillBoardTag.FALI;
            SkillManager.Get().Show(true);
        }else if( this.name == "SetLianjiBtn")
        {
            SkillManager.Get().m_tag = SkillBoardTag.LIANJI;
            SkillManager.Get().Show(true);
        }
    }
}
