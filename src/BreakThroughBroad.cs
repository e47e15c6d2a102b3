/*
 * Shows the breakthrough target held by BreakThroughManager. On Start the board registers itself
 * with the manager, adds the manager to GameUI's list, sends GameUI's font to its child labels
 * through SetLabel, and then shows or hides itself by the manager's open flag. Refresh copies the
 * manager's current data onto the head sprite and the labels.
 */
using UnityEngine;

/// <summary>
/// The breakthrough board: the destination partner (name, breakthrough level) and the points the
/// picked souls add.
/// </summary>
public class BreakThroughBroad : MonoBehaviour
{
    public UISprite m_DestHead;
    public UILabel m_DestNameLabel;
    public UILabel m_LevelLabel;
    public UILabel m_PointLabel;

    void Start()
    {
        BreakThroughManager.Get().m_btBroad = this;
        GameUI.Get().m_GameList.Add(BreakThroughManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        BreakThroughManager.Get().Show(BreakThroughManager.Get().m_isOpen);
    }

    public void Refresh()
    {
        BreakThroughData data = BreakThroughManager.Get().m_btData;
        DataGeneral general;
        // If the player's general table has no entry for the target id, the head and name keep
        // whatever the last refresh set. The level and point labels are still updated.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(data.curDestId, out general))
        {
            m_DestHead.spriteName = general.m_sHeadImg;
            m_DestNameLabel.text = general.m_sName;
        }
        m_LevelLabel.text = data.curDestBTLv.ToString();
        m_PointLabel.text = data.tempBreakThroughPoint.ToString();
    }
}
