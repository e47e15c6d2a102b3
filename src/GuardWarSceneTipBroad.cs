/*
 * Binds the guard-war scene tip to GuardWarSceneTipManager. Start registers this object as the
 * manager's m_Broad and adds the manager to GameUI's list. It then stores the time, hurt and
 * monster labels, the city sprite, the progress bar and the remaining-time sprite on the manager
 * before calling Show.
 */
using UnityEngine;

public class GuardWarSceneTipBroad : MonoBehaviour
{

    void Start()
    {
        GuardWarSceneTipManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GuardWarSceneTipManager.Get());

        GuardWarSceneTipManager.Get().m_SceneRemainTimeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
        GuardWarSceneTipManager.Get().m_SceneHurtLabel = transform.FindChild("HurtLabel").GetComponent<UILabel>();
        GuardWarSceneTipManager.Get().m_SceneMonsterLabel = transform.FindChild("MonosterLabel").GetComponent<UILabel>();
        GuardWarSceneTipManager.Get().m_CitySprite = transform.FindChild("HPPanel/CitySprite").GetComponent<UISprite>();
        GuardWarSceneTipManager.Get().m_ProgressBar = transform.FindChild("HPPanel/ProgressBarSprite").GetComponent<UIFilledSprite>();
        GuardWarSceneTipManager.Get().m_RemainTimeSprite = transform.FindChild("HurtSprite").GetComponent<UISprite>();

        // Show comes last, so every reference above is already set when it runs.
        GuardWarSceneTipManager.Get().Show(true);
    }

    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
}
