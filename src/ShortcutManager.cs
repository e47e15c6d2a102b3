using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shortcut bar of the main screen: the attack button and iShortcutCount skill slots, each
/// holding the ShortcutData of the player's data collection. While the bar is up, its cooldown
/// fills follow the cooldowns every frame.
/// </summary>
public class ShortcutManager : UIBase
{
    static ShortcutManager m_Manager = null;

    /// <summary>
    /// The number of skill slots of the bar.
    /// </summary>
    public static int iShortcutCount = 3;
    /// <summary>
    /// The atlas of the skill icons, the one the bar's slots draw with.
    /// </summary>
    public static UIAtlas S_SKILLATLAS;

    public ShortcutBroad m_shortcutBroad;
    public Dictionary<int, ShortcutData> m_dicShortcutList;

    public ShortcutManager()
    {
    }

    public static ShortcutManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ShortcutManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "ShortcutManager";
        m_SrcName = "ShortcutBroad";
    }

    /// <summary>
    /// The bar is loaded once; each show redraws its slots.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (!GameUI.Get().m_GameList.Contains(this))
        {
            GameUI.Get().m_GameList.Add(this);
        }
        if (m_shortcutBroad != null)
        {
            m_shortcutBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_shortcutBroad.InitClose();
            }
        }
    }

    public override void Update()
    {
        if (m_shortcutBroad != null && m_shortcutBroad.gameObject.active)
        {
            m_shortcutBroad.RefreshAllCDSprites();
        }
    }
}
