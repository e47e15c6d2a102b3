/*
 * Shows or hides one board behind a switch. When UISwitch.m_haoliSwitch is off, Show returns at
 * once, with no priority change and no load request. Otherwise it requests the board resource on
 * the first call and, once the board exists, sets its visibility and resets it on each opening.
 */
using UnityEngine;

public class HaoLiSongBuTingManager : UIBase {

	public static HaoLiSongBuTingManager Get()
    {
        if(m_Manager == null)
        {
            m_Manager = new HaoLiSongBuTingManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

	public override void Init()
	{
		m_Name = "HaoLiSongBuTingManager";
		m_SrcName = "HaoLiSongBuTingBoard";


		new PriorityUI(this, PriorityType.PRIOR_HAOLISONGBUTING, WeightType.WEIGHT_ONE, true);

	}

	public override void Show(bool isShow)
	{
        if(!UISwitch.m_haoliSwitch)
            return;
		PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
            
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_Broad.Reset();
            }
        }


	}

    static HaoLiSongBuTingManager m_Manager;
    public HaoLiSongBuTingBoard m_Broad;
}
