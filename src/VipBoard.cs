using UnityEngine;

/// <summary>
/// VIP reward page of the VIP and recharge-total panel. It registers with its manager on Awake;
/// VipBoardManager.initBoard binds the labels and buttons from these transforms.
/// </summary>
public class VipBoard : MonoBehaviour
{
    public Transform chargeButton;
    public Transform currentLevel;
    public Transform detailText;
    public Transform item;
    public Transform leftButton;
    public Transform modelView;
    public Transform needCharge;
    public Transform nextLevel;
    public Transform rightButton;
    public Transform takenButton;

    private void Awake()
    {
        VipBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(VipBoardManager.Get());
    }
}
