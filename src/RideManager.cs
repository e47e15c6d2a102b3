/*
 * Lazily created singleton for the ride board: Init registers it with PriorityUI, Show loads
 * RideBroad once and toggles it, and on show resets its position and refreshes it through
 * updateUI. Show() with no argument flips the current visibility, and getData copies the player's
 * ride list into an array.
 */
using System.Linq;
using UnityEngine;

public class RideManager : UIBase
{
    private static RideManager m_Manager;

    public RideBroad m_RideBroad;

    public bool m_NeedUpdate = true;

    public static RideManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RideManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RideManager";
        m_SrcName = "RideBroad";
        new PriorityUI(this, PriorityType.PRIOR_RIDE, WeightType.WEIGHT_ONE,true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_RideBroad != null)
        {
            m_RideBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_RideBroad.transform.localPosition = Vector3.zero;
                // m_NeedUpdate is only ever set to true here, since this runs only while showing.
                m_NeedUpdate = isShow;
                m_RideBroad.updateUI();
            }

        }
    }

    public override void Show()
    {

        if (m_RideBroad == null)
        {
            Show(true);
        }
        else
        {
            bool isShow=m_RideBroad.gameObject.active;
            Show(!isShow);
        }
    }

    public RideData[] getData()
    {
        return GameMain.m_sGameMain.m_Me.m_Data.m_RideList.ToArray();
    }
}
