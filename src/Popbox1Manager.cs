/*
 * Shows a popup for a stored Deploy. Show(Deploy, bool) records it, and each show passes it to the
 * board and moves the board to a fixed local position. Hiding calls the board's ForbidOtherOperate
 * with false.
 */
using UnityEngine;
public class Popbox1Manager : UIBase
{

    static Popbox1Manager m_Manager = null;
    public Popbox1Broad m_broad;

    Deploy m_dep;
	/// <summary>
	/// Applied on every show, so any move of the board is undone the next time it opens.
	/// </summary>
	Vector3 pos = new Vector3(0,0,-200);
    public Popbox1Manager()
    { }
    public static Popbox1Manager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new Popbox1Manager();
        }
        return m_Manager;
    }
    public override void Init()
    {

        m_Name = "Popbox1Manager";
        m_SrcName = "Popbox1Broad";
        
    }
    public override void Show(bool isShow)
    {

        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load("Popbox1Broad");
        }
        if (m_broad != null)
        {
            m_broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_broad.Sets(m_dep);
				m_broad.transform.localPosition=pos;
            }
            else 
            {
                m_broad.ForbidOtherOperate(false);
            }
            
        }
    }
    public void Show(Deploy deploy, bool isShow)
    {

        m_dep = deploy;
        Show(isShow);
    }
}
