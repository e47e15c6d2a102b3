using UnityEngine;

/// <summary>
/// The transmission board: the source partner on the left, the target on the right (picked in the
/// partner list, GeneralItem.EventRongHe), the target's values after a try, and the merge effect
/// once it is done.
/// </summary>
public class SanGongBroad : MonoBehaviour
{
    public UISprite m_LeftHead;
    public UISprite m_RightHead;
    public GameObject m_RightPanel;
    public UILabel m_AttackLabel;
    public UILabel m_LifeLabel;
    public UILabel m_PhysicalLabel;
    public GameObject m_RHEffect;
    public int m_iTargetId;

    Table m_GeneralTable;

    void Start()
    {
        SanGongManager.Get().m_SanGongBroad = this;
        GameUI.Get().m_GameList.Add(SanGongManager.Get());
        m_GeneralTable = TableManager.Get().GetTableFrom("general_main");
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        SanGongManager.Get().Show(SanGongManager.Get().m_isOpen);
    }

    /// <summary>
    /// A new source empties the right side until a target is picked.
    /// </summary>
    public void SetLeft(int generalId)
    {
        m_LeftHead.spriteName = m_GeneralTable.GetIniData(generalId.ToString(), "icon");
        m_iTargetId = 0;
        m_RightHead.spriteName = string.Empty;
        m_RightPanel.SetActiveRecursively(false);
        m_RHEffect.SetActiveRecursively(false);
    }

    public void SetRightTargetIndex(int generalId)
    {
        m_iTargetId = generalId;
        m_RightHead.spriteName = m_GeneralTable.GetIniData(generalId.ToString(), "icon");
        m_RightPanel.SetActiveRecursively(false);
    }

    /// <summary>
    /// The try result (884): the target's attack, life and physique after the transmission.
    /// </summary>
    public void ShowRightPanel(int attack, int life, int physical)
    {
        m_AttackLabel.text = attack.ToString();
        m_LifeLabel.text = life.ToString();
        m_PhysicalLabel.text = physical.ToString();
        m_RightPanel.SetActiveRecursively(true);
    }

    /// <summary>
    /// The try button: what the transmission would make of the target, shown by ShowRightPanel.
    /// </summary>
    public void SendTry()
    {
        new SendNM_PARTNER_TRANSMISSIONTRY() { m_iSrcId = SanGongManager.Get().m_iFriendId, m_iTargetId = m_iTargetId }.Send();
    }

    /// <summary>
    /// The confirm button: the transmission itself; its result shows the merge effect and closes.
    /// </summary>
    public void SendConfirm()
    {
        new SendNM_PARTNER_TRANSMISSION() { m_iSrcId = SanGongManager.Get().m_iFriendId, m_iTargetId = m_iTargetId }.Send();
    }

    public void ShowRHEffect()
    {
        m_RHEffect.SetActiveRecursively(true);
    }

    public void ClosePanel()
    {
        SanGongManager.Get().Show(false);
    }

    /// <summary>
    /// Closing from outside the board (the partner board's close, EM_WinCloseWay.AnHand).
    /// </summary>
    public void SendCloseMsg(int way)
    {
        ClosePanel();
    }
}
