/*
 * A skill entry tied to a numbered slot. Clicking a learned skill that has no slot asks the server
 * to place it into m_lianjiSlot; in every other case the click selects the entry on the board.
 * ChangeIcon uses the gray icon for unlearned skills and dims the icon when slotid is outside 0 to
 * 5.
 */
using UnityEngine;

public class LianjiSkillInfo : SkillInfo
{
    public int m_lianjiSlot;

    void OnClick()
    {
        if (this.m_skillBroad.m_curLianjiSkillInfo == this && this.m_skillBroad.m_curLianjiSkillInfo.m_skillAttr.slotid > -1)
        {
            return;
        }

        if (this.m_skillAttr.m_skillLevel > 0 && this.m_skillAttr.slotid < 0)
        {
            new SkillAddSlotMsg()
            {
                // The ID sent is the base ID plus the level minus one, so base 2000 at level 3
                // gives 2002. m_lianjiSlot is one-based and is sent zero-based.
                skillID = this.m_skillAttr.m_skillID + this.m_skillAttr.m_skillLevel - 1,
                slotPos = this.m_lianjiSlot - 1,
                slotTypeID = 1
            }.Send();
        }
        else
        {
            this.m_skillBroad.m_curLianjiSkillInfo = this;
            this.m_skillBroad.ShowLianjiInfo();
        }
    }

    public override void ChangeIcon()
    {
        if (m_skillAttr.m_skillLevel > 0)
        {
            m_iconSprite.spriteName = this.m_skillAttr.m_iconname;
        }
        else
        {
            m_iconSprite.spriteName = this.m_skillAttr.m_iconname + "gray";
        }

        if (m_skillAttr.slotid < 0 || m_skillAttr.slotid > 5)//灰化
        {
            m_iconSprite.color = new UnityEngine.Color(1, 1, 1, 0.5f);
        }
        else
        {
            m_iconSprite.color = UnityEngine.Color.white;
        }
        
        this.gameObject.name = this.m_skillPos.x.ToString() + "_" + this.m_skillPos.y.ToString() + this.m_skillAttr.m_skillname + (this.m_skillAttr.m_skillID + this.m_skillAttr.m_skillLevel-1).ToString();
    }
}
