/*
 * Same flow for the second popup board. The Deploy stored by Show(Deploy, bool) is handed to the
 * board on each show, and the board is placed at a fixed local position. Hiding calls the board's
 * ForbidOtherOperate with false.
 */
using UnityEngine;
public class Popbox2Manager : UIBase
{
    /// <summary>
    /// Public, so outside code can read or replace the instance without going through Get.
    /// </summary>
    public static Popbox2Manager m_Manager = null;
    public Popbox2Broad m_broad;

    Deploy m_dep;
	Vector3 pos = new Vector3(0,0,-200);
    public Popbox2Manager()
    { }
    public static Popbox2Manager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new Popbox2Manager();
        }
        return m_Manager;
    }
    public override void Init()
    {

        m_Name = "Popbox2Manager";
        m_SrcName = "Popbox2Broad";
        
    }
    public override void Show(bool isShow)
    {

        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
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
