using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Another player's role view (RoleOtherManager): his heads (RoleOtherHeadItem), one selected,
/// and two pages, 0 the bonds and 1 the skills. The selected head's name and level are shown: the
/// player's own from his object in the scene, a partner's name from general_main.
/// </summary>
public class RoleOtherBroad : MonoBehaviour
{
    public GameObject m_goYuan;
    public GameObject m_goSkill;
    public UILabel m_lblName;
    public UILabel m_lblLevel;

    public long m_MasterGUID;
    public int m_iPartnerId = -1;

    List<RoleOtherHeadItem> m_Heads = new List<RoleOtherHeadItem>();

    void Start()
    {
        RoleOtherManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(RoleOtherManager.Get());
        m_Heads.AddRange(GetComponentsInChildren<RoleOtherHeadItem>(true));
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        ChangeYuanAndSkillTag(0);
    }

    /// <summary>
    /// 0 shows the bonds page, 1 the skills page.
    /// </summary>
    public void ChangeYuanAndSkillTag(int type)
    {
        if (m_goYuan != null)
        {
            m_goYuan.SetActiveRecursively(type == 0);
        }
        if (m_goSkill != null)
        {
            m_goSkill.SetActiveRecursively(type == 1);
        }
    }

    /// <summary>
    /// Selects the head of the player masterGuid (partnerId -1) or of his partner partnerId.
    /// </summary>
    public void SetSelectObj(long masterGuid, int partnerId)
    {
        m_MasterGUID = masterGuid;
        m_iPartnerId = partnerId;
        foreach (RoleOtherHeadItem head in m_Heads)
        {
            bool selected = head.m_MasterGUID == masterGuid && head.m_iPartnerId == partnerId;
            head.m_sprHeadSel.alpha = selected ? 1 : 0;
        }

        string name = string.Empty;
        string level = string.Empty;
        if (partnerId <= 0)
        {
            ObjOther other = ObjManager.Get().GetObjByGUID(masterGuid) as ObjOther;
            if (other != null)
            {
                name = other.m_PlayerData.m_Name;
                level = other.m_PlayerData.m_Level.ToString();
            }
        }
        else
        {
            name = TableManager.Get().GetTableFrom("general_main").GetIniData(partnerId.ToString(), "name");
        }
        if (m_lblName != null)
        {
            m_lblName.text = name;
        }
        if (m_lblLevel != null)
        {
            m_lblLevel.text = level;
        }
    }
}
