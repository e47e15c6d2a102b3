using UnityEngine;

/// <summary>
/// The role board (RoleBroad): the player's and the deployed partners' stats, equipment, bonds and
/// skills, with the equipment board (EquipManager) docked in its tabs. It opens on m_CurTag.
/// </summary>
public class RoleManager : UIBase
{
    static RoleManager m_Manager = null;
    public RoleBroad m_Broad;

    /// <summary>
    /// The tab the board opens on.
    /// </summary>
    public RoleBroad.EM_TAG m_CurTag = RoleBroad.EM_TAG.TAG_QiangHua;

    public RoleManager()
    {
    }

    public static RoleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RoleManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RoleManager";
        m_SrcName = "RoleBroad";
        new PriorityUI(this, PriorityType.PRIOR_EQUIP, WeightType.WEIGHT_ONE, true);
    }

    /// <summary>
    /// The board is loaded once, with the equipment board that docks in it; each show redraws it
    /// for the player on m_CurTag.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
            if (EquipManager.Get().m_EquipBroad == null)
            {
                EquipManager.Get().Show(true);
            }
        }
        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Reset();
            }
            else if (EquipManager.Get().m_EquipBroad != null)
            {
                EquipManager.Get().Show(false);
            }
        }
    }

    /// <summary>
    /// Opens the board, or closes it when it is open.
    /// </summary>
    public override void Show()
    {
        if (m_Broad == null)
        {
            Show(true);
        }
        else
        {
            Show(!m_Broad.gameObject.active);
        }
    }

    /// <summary>
    /// Opens the board on the given tab.
    /// </summary>
    public void ShowByTag(RoleBroad.EM_TAG tag)
    {
        m_CurTag = tag;
        Show(true);
    }
}
