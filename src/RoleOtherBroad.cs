using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Another player's role view (RoleOtherManager): his heads (RoleOtherHeadItem), one selected,
/// and two pages, 0 the bonds and 1 the skills. The selected head's name and level are shown: the
/// player's own as the server told of him (RoleOtherManager), a partner's name from general_main.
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
        ShowPlayer();
    }

    /// <summary>
    /// The heads of the manager's player (the first) and his partners, the others hidden; the
    /// player selected.
    /// </summary>
    public void ShowPlayer()
    {
        RoleOtherManager manager = RoleOtherManager.Get();
        Table general = TableManager.Get().GetTableFrom("general_main");
        for (int i = 0; i < m_Heads.Count; i++)
        {
            RoleOtherHeadItem head = m_Heads[i];
            head.gameObject.SetActiveRecursively(i <= manager.m_Partners.Count);
            head.m_MasterGUID = manager.m_MasterGUID;
            if (i == 0)
            {
                head.m_iPartnerId = -1;
                head.m_sprHead.spriteName = MusterBroad.GetHeadImgName(manager.m_Head);
            }
            else if (i <= manager.m_Partners.Count)
            {
                head.m_iPartnerId = manager.m_Partners[i - 1];
                head.m_sprHead.spriteName = general.GetIniData(head.m_iPartnerId.ToString(), "icon");
                head.m_PinJie = System.Convert.ToInt32(general.GetIniData(head.m_iPartnerId.ToString(), "rank"));
            }
        }
        SetSelectObj(manager.m_MasterGUID, -1);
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
            name = RoleOtherManager.Get().m_Name;
            level = RoleOtherManager.Get().m_Level.ToString();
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
