/*
 * Shows the partner info board for a partner id and tag stored by Show(bool, int, tag). The board
 * is reset with those values each time it is shown. Opening and closing pass the show flag to
 * ForbidOtherOperate. Get creates and initialises the singleton in one step.
 */
using UnityEngine;
public class PartnerInfoManager : UIBase
{
    static PartnerInfoManager m_Manager = null;

    public PartnerInfoBoard m_Broad;
    int m_id;
    EM_GENERALTAG m_tag;

    public PartnerInfoManager()
    { }
    public static PartnerInfoManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new PartnerInfoManager();
            m_Manager.Init();
        }
        return m_Manager;
    }
    public override void Init()
    {

        m_Name = "PartnerInfoManager";
        m_SrcName = "ParterInfoBoard";
        
    }
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if(m_Broad != null )
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            ForbidOperate.Get().ForbidOtherOperate(m_Broad.gameObject, isShow,false);


            if(isShow )
            {
                m_Broad.Reset(m_id, m_tag);
                
            }
        }
    }

    public void Show(bool IsShow, int id, EM_GENERALTAG tag = EM_GENERALTAG.TAG_GENERAL)
    {
        m_id = id;
        m_tag = tag;
        Show(IsShow);
    }

    public void OpenSkillUI(int partnerid)
    {
        // Forwarded only while the board exists and is active; otherwise the request is dropped.
        if (m_Broad != null && m_Broad.gameObject.active)
        {
            m_Broad.OpenSkillUI(partnerid);
        }
    }
}
