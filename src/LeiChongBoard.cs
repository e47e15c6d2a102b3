/*
 * Holds the charge board's transforms. On Awake it registers the board with LeiChongBoardManager
 * and adds that manager to GameUI's game list.
 */
using UnityEngine;

public class LeiChongBoard : MonoBehaviour
{
    public Transform Common;
    public Transform chargeButton;
    public Transform closeButton;
    public Transform currentLevel;
    public Transform detailText;
    public Transform item;
    public Transform leftButton;
    public Transform modelView;
    public Transform needCharge;
    public Transform nextLevel;
    public Transform rightButton;
    public Transform takenButton;
    public Transform takenLabel;

    private void Awake()
    {
        LeiChongBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(LeiChongBoardManager.Get());

        var _labelColor = this.transform.FindChild("ChargeButton/Sprite (lijichongzhi)");
        // Scaling to zero hides this sprite without deactivating it, and the label built by
        // CretaLabel under ChargeButton takes its place.
        _labelColor.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("chongzhi", 0f, 0f, this.transform.FindChild("ChargeButton").gameObject, 50094, 24);
    }
}
