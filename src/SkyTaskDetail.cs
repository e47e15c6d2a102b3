using UnityEngine;

/// <summary>
/// Display fields of one sky task row of SkyTaskBoard; m_skyAttr is the slot it shows.
/// </summary>
public class SkyTaskDetail : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_GoalLabel;
    public UILabel m_CharLabel;
    public UILabel m_NoticeLabel;
    public SkyTaskAttr m_skyAttr = new SkyTaskAttr();
}
