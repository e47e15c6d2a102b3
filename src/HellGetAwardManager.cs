/*
 * Shows or hides the award board. The resource is requested on the first Show, and opening resets
 * the board. Closing tells HellHuoDongManager to refresh its award state. Clear is overridden to
 * do nothing, so no base clearing runs for this manager.
 */
using UnityEngine;

public class HellGetAwardManager : UIBase {

	public static HellGetAwardManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new HellGetAwardManager();
			m_Manager.Init();
		}

		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "HellGetAwardManager";
		m_SrcName = "HellGetAwardBoard";
	}

    public override void Clear()
    { }

	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			
			if(isShow)
			{
				m_Broad.Reset();
			}
            else
            {
                HellHuoDongManager.Get().SetGetAwardState();
            }
		}
		
	}

    public void SetGetAwardButtonState()
    {
        if (m_Broad != null)
        {
            m_Broad.SetGetAwardButtonState();
        }
    }

	static HellGetAwardManager m_Manager;
	public HellGetAwardBoard m_Broad;
}
