/*
 * A skill entry on the skill board. Clicking selects it on the board, and dragging also starts an
 * icon drag into the shortcut system. ChangeIcon renames and re-skins the object once the skill is
 * learned.
 */
using UnityEngine;
using StepData;

public class FaliSkillInfo : SkillInfo
{
    public UILabel m_leftDescLabel;
    public UISprite m_bkSprite;

    void OnClick()
    {
        // Clicking the current selection again returns early, so ShowFaliInfo is not run again.
        if (m_skillBroad.m_curFaliSkillInfo == this)
        { 
            return;
        }
        m_skillBroad.m_curFaliSkillInfo = this;
        m_skillBroad.ShowFaliInfo();
    }

    void OnDrag()
    {
        OnClick();
        // A drag starts only for a learned skill whose type is not 4, and only while
        // ItemManegerEx.isnull holds. Code 100 is the value ShortcutInfo.OnDrop treats as an add.
        if (this.m_skillAttr.m_skillType != 4 && m_skillAttr.m_skillLevel > 0 && ItemManegerEx.isnull)
        {
            //启动拖拽并改变图标
            ItemManegerEx.Get().push(100, m_skillAttr.m_skillID, ShortcutManager.S_SKILLATLAS, m_skillAttr.m_iconname);
        } 
    }

    public override void ChangeIcon()
    {
        if (m_skillAttr.m_skillLevel > 0)
        {
            m_iconSprite.atlas = ShortcutManager.S_SKILLATLAS;
            m_iconSprite.spriteName = m_skillAttr.m_iconname;
            this.gameObject.name = m_skillPos.x.ToString() + "_" + m_skillPos.y.ToString() + m_skillAttr.m_skillname + (m_skillAttr.m_skillID + m_skillAttr.m_skillLevel-1).ToString();
        }
    }
}
