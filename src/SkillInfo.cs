/*
 * Base for skill board entries that hold the board, the attribute, a position and the icon.
 * ChangeIcon does nothing here, and Clear switches to the gray icon variant.
 */
using UnityEngine;


public class SkillInfo : MonoBehaviour
{
    public SkillBroad m_skillBroad;
    public SkillAttr m_skillAttr;
    public Vector2 m_skillPos;
    public UISprite m_iconSprite;

    public virtual void ChangeIcon()
    { 
    }

    public virtual void Clear()
    {
        if (m_skillAttr != null)
        {
            m_iconSprite.spriteName = m_skillAttr.m_iconname + "gray";
        }
    }
}
