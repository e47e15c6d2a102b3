/*
 * Lazily created singleton that loads the newcomer helper board on its first show and forwards
 * show, page and exchange requests to that board once the reference exists. Until the board
 * reference is set from outside, every forwarded request is dropped; only a show request does
 * anything, by starting the load. m_CurIndex is only stored and returned here.
 */
using UnityEngine;
public class NewComerHelperManager : UIBase
{
    static NewComerHelperManager m_Manager = null;
    public NewComerHelperBroad m_NewComerHelperBroad;
	public JieDuanZhuiQiuBroad m_JieDuanZhuiQiuBroad;
    /// <summary>
    /// Starts at 4; in this class only SetIndex changes it and only GetIndex reads it.
    /// </summary>
    int m_CurIndex = 4;
	public bool bFromDanBoard = false;
	public bool bFromAthleBroad = false;
	public bool bFromZhaoMuBroad = false;
    public NewComerHelperManager()
    { }
    public static NewComerHelperManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewComerHelperManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "NewComerHelperManager";
        m_SrcName = "NewComerHelperBroad";
        new PriorityUI(this, PriorityType.PRIOR_NEWCOMERHELPER, WeightType.WEIGHT_ONE, true);
    }
    public override void Show(bool isShow)
    {
        // The load request goes out once, guarded by m_is_SendLoad, and a hide never triggers it.
        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)m_NewComerHelperBroad.OnShow();
        }
    }
    /// <summary>
    /// Toggles the board. With no board yet it asks for a show so the load starts; otherwise it
    /// inverts the board's current active state.
    /// </summary>
    public override void Show()
    {
        if (m_NewComerHelperBroad == null)
        {
            Show(true);
            return;
        }
        bool isShow = m_NewComerHelperBroad.gameObject.active;
        Show(!isShow);

    }
    public void Show(int index)
    {
        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.Show(index);
        }
    }
    public void DealDuiHuan()  
    {
        if (m_NewComerHelperBroad != null)
        {
            m_NewComerHelperBroad.DealDuiHuan();
        }
    }
	
	public void openSina()
	{
		Application.OpenURL("http://www.sina.com");
	}
	
	public void openTencent()
	{
		Application.OpenURL("http://www.qq.com");
	}

    public int GetIndex()
    {
        return m_CurIndex;
    }

    public void SetIndex(int index)
    {
        m_CurIndex = index;
    }
}
