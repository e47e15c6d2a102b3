/*
 * Switches the partner-info board between its picture, skill and detail tabs, or closes it,
 * choosing the action by the name of the clicked GameObject.
 */
using UnityEngine;


public class PartnerInfobut : MonoBehaviour {
	void Start () {

	}

	void Update () {

	}
    void OnClick()
    {
        // Names not listed here fall through to the empty default case.
        switch (gameObject.name)
        {
            case "Check(yuan)":
                {
                    if (PartnerInfoManager.Get().m_Broad != null)
                    {
                        // Each tab button passes its EM_PartnerInfoTag value as an int. The call
                        // is skipped while no board exists.
                        PartnerInfoManager.Get().m_Broad.ChangeYuanAndSkillTag((int)EM_PartnerInfoTag.T_Picture);
                    }
                }
                break;
            case "Check(skill)":
                {
                    if (PartnerInfoManager.Get().m_Broad != null)
                    {
                        PartnerInfoManager.Get().m_Broad.ChangeYuanAndSkillTag((int)EM_PartnerInfoTag.T_Skill);
                    }
                }
                break;
            case "Check(role)":
                {
                    if (PartnerInfoManager.Get().m_Broad != null)
                    {
                        PartnerInfoManager.Get().m_Broad.ChangeYuanAndSkillTag((int)EM_PartnerInfoTag.T_Detail);
                    }
                }
                break;
            case "Button(Yuanclose)":
                {
                    PartnerInfoManager.Get().Show(false);
                }
                break;
            default:
                break;
        }

    }
}
