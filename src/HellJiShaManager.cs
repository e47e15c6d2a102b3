/*
 * Singleton controller for the hell kill-hint board, holding the shared HellData. If a board
 * method is called before the prefab exists, it stores itself in m_Func and calls Show(false). On
 * the first load, Show hands m_Func to EUI.Load and keeps the board hidden. Clear empties the data
 * and drops the stored callback.
 */
using UnityEngine;

public class HellJiShaManager : UIBase
{
    static private HellJiShaManager m_Manager = null;

    public HellJiShaBoard m_Broad;
    private EUISectionFunc m_Func = null;

    public HellData m_data = new HellData();

    public HellJiShaManager()
    {

    }

    static public HellJiShaManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new HellJiShaManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name      = "HellJiShaManager"    ;
        m_SrcName   = "HellJiShaBoard"      ;
        PriorityUI jijiPriority = new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_ONE);
    }

    
    public override void Clear()
    {
        m_data.Clear();
        m_Func = null;
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, m_Func);
        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
        }
    }

    /// <summary>
    /// 显示杀怪提示
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowJiShaTiShi(bool isShow)
    {
        if (m_Broad == null)
        {
            // Show(false) sends the load with this callback if no load has been sent yet, without
            // making the board visible.
            m_Func = new EUISectionFunc(ShowJiShaTiShi);
            Show(false);
        }
        else if (m_Broad != null)
        {
            m_Broad.ShowJiShaTiShi(isShow);
        }
    }


    public void ShowChangGuanInfo(bool isShow)
    {
        if (m_Broad == null)
        {
            m_Func = new EUISectionFunc(ShowChangGuanInfo);
            Show(false);
        }
        else if (m_Broad != null)
        {
            // The info panel is shown first and the board is toggled with it. If m_iSkillBossCnt
            // is zero, the kill hint is then switched off.
            m_Broad.ShowChuangGuanInfo(isShow);
            Show(isShow);

            if(m_data.m_iSkillBossCnt ==0)
            {
                m_Broad.ShowJiShaTiShi(false);
            }
        }
    }
}
