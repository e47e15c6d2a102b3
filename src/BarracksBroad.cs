using UnityEngine;

/// <summary>
/// The barracks panel: three race checkboxes, confirm and random buttons (BarracksBut), and a
/// notice that asks to confirm (type 0: ok and cancel) or tells a result (type 1: one button).
/// The chosen race is static so the buttons read it without a board.
/// </summary>
public class BarracksBroad : MonoBehaviour
{
    /// <summary>
    /// The race ticked: 1 ren, 2 xian, 3 yao; -1 none.
    /// </summary>
    public static int s_iSelectRaceID = -1;
    /// <summary>
    /// The random button was pressed last, so the confirm asks for a random barracks.
    /// </summary>
    public static bool s_IsRandom = false;

    public GameObject m_NoticeObj;
    public UILabel m_NoticeLabel;
    public GameObject m_ConfirmButtons;
    public GameObject m_CenterButton;

    void Start()
    {
        BarracksManager.Get().m_broad = this;
        GameUI.Get().m_GameList.Add(BarracksManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        BarracksManager.Get().Show(BarracksManager.Get().m_isOpen);
    }

    /// <summary>
    /// Shows or hides the notice; a cancelled confirmation also forgets the random choice.
    /// </summary>
    public void ShowNotice(bool isShow, int type, string content, bool isCancel)
    {
        if (isCancel)
        {
            s_IsRandom = false;
        }
        m_NoticeObj.SetActiveRecursively(isShow);
        if (!isShow)
        {
            return;
        }
        m_NoticeLabel.text = content;
        m_ConfirmButtons.SetActiveRecursively(type == 0);
        m_CenterButton.SetActiveRecursively(type != 0);
    }
}
