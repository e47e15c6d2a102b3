using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The BeiDouQiXing (seven stars) board: the seven star slots and the detail of the chosen star.
/// It registers with its manager on Awake, before the manager's load callback fills it.
/// </summary>
public class BeiDouQiXingBoard : MonoBehaviour
{
    /// <summary>
    /// The seven star slots, "Star0" to "Star6"; each has the children the manager looks up.
    /// </summary>
    public List<Transform> m_starList = new List<Transform>();
    public Transform m_clickTransf;

    public UISprite m_currentPartnerSprite;
    public UISprite m_currentPositionSprite;
    public UISprite m_currentStateSprite;
    public UISprite m_currentSuoSprite;
    public UILabel m_currentLabel;
    public UILabel m_currentPartnerLabel;
    public UILabel m_currentAttributeLabel;
    public UILabel m_tipsLabel1;
    public UILabel m_tipsLabel2;
    public UILabel m_anniuLabel1;
    public UILabel m_anniuLabel2;
    public UILabel m_anniuLabel3;

    void Awake()
    {
        BeiDouQiXingManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(BeiDouQiXingManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
}
