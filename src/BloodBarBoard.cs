using UnityEngine;

/// <summary>
/// Holds the hidden templates of the bars over heads, one per bar type; BloodBarBoardManager
/// clones them.
/// </summary>
public class BloodBarBoard : MonoBehaviour
{
    public Transform m_Normal;
    public Transform m_Large;
    public Transform m_Blue;
    public Transform m_Vip;
    public Transform m_Npc;

    void Awake()
    {
        BloodBarBoardManager.Get().m_Board = this;
    }
}
