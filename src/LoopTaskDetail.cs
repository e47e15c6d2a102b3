/*
 * Holds the labels, the accept sprite and the LoopTaskAttr for a shown loop task; LoopTaskButton
 * reads m_lptAttr.
 */
using UnityEngine;

public class LoopTaskDetail : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_GoalLabel;
    public UILabel m_Label;
    public UILabel m_expPrizeLabel;
    public UILabel m_goldPrizeLabel;

    public UILabel m_CharLabel;
    public UISprite m_AcceptGrey;
    public LoopTaskAttr m_lptAttr;
}
