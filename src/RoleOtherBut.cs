/*
 * Handles clicks on RoleOtherManager's panel by the clicked object's name. The two checkboxes
 * switch the board's tag to 0 or 1, and the close button hides the manager. "Model" and any other
 * name do nothing.
 */
using UnityEngine;

public class RoleOtherBut : MonoBehaviour {

    private void OnClick()
    {
        switch (gameObject.name)
        {
            case "Check(yuan)":
                if (RoleOtherManager.Get().m_Broad != null)
                {
                    RoleOtherManager.Get().m_Broad.ChangeYuanAndSkillTag(0);
                }
                break;
            case "Check(skill)":
                if (RoleOtherManager.Get().m_Broad != null)
                {
                    RoleOtherManager.Get().m_Broad.ChangeYuanAndSkillTag(1);
                }
                break;
            case "Button(close)":
                RoleOtherManager.Get().Show(false);
                break;
            case "Model":
                break;
            default:
                break;
        }
    }

    
}
