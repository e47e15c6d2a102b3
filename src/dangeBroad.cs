using UnityEngine;

/// <summary>
/// One furnace grid of the bagualu board. Its state (m_bb.bs[index]) is 1 locked, 2 open and
/// empty, 3 brewing for cd more seconds, 4 ready; dange shows the pill in the grid.
/// </summary>
public class dangeBroad : MonoBehaviour
{
    public int index;
    public BagualuBroad m_bb;
    public BagItemBroad dange;
    public int cd;
    /// <summary>
    /// One object per state, shown only in that state (locked, empty, brewing, ready).
    /// </summary>
    public GameObject[] m_stataObjs;
    public UILabel m_cdLabel;
    private ETimer m_timer = new ETimer();

    /// <summary>
    /// Shows the object of the state and, while brewing, starts the count down.
    /// </summary>
    public void ChangeStata(bagualuStata stata)
    {
        for (int i = 0; i < m_stataObjs.Length; i++)
        {
            m_stataObjs[i].SetActiveRecursively(i == (int)stata - 1);
        }
        if (stata == bagualuStata.stata3)
        {
            m_timer.Stop();
            m_timer.Start();
            m_cdLabel.text = BufferBroad.Get().TimeFormat(cd * 1000);
        }
        else
        {
            m_timer.Stop();
            m_cdLabel.text = string.Empty;
        }
    }

    void Update()
    {
        if (m_bb == null || m_bb.bs[index] != bagualuStata.stata3)
        {
            return;
        }
        if (m_timer.TimePass(1.0f))
        {
            cd--;
            if (cd <= 0)
            {
                timeup();
            }
            else
            {
                m_cdLabel.text = BufferBroad.Get().TimeFormat(cd * 1000);
            }
        }
    }

    /// <summary>
    /// The brewing is over: the pill is ready to be taken.
    /// </summary>
    public void timeup()
    {
        cd = 0;
        m_bb.bs[index] = bagualuStata.stata4;
        ChangeStata(bagualuStata.stata4);
    }
}
