/*
 * Shows the upcoming-function hint board only while the player's level is at least the bound in a
 * global text entry and below the unlock level in the last row of the nextfunction table, and
 * never on the home map. Show(int, bool) stores the order and finish flag for the board.
 * ResetPoistion reruns the level check and then repositions the board.
 */
using System;
using UnityEngine;

public class NewWanFaSimpleManager : UIBase
{
    static NewWanFaSimpleManager m_Manager = null;
    public NewWanFaSimpleBoard m_Broad;
    public bool m_IsFinish;
    public int m_iOrder = 1;
   

    public NewWanFaSimpleManager ()
    {

    }

    public static NewWanFaSimpleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewWanFaSimpleManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "NewWanFaSimpleManager";
        m_SrcName = "NewWanFaSimpleBoard";
    }

    /// <summary>
    /// Loads the hint board the first time, then shows or hides it; shown again, it moves on to the
    /// next function above the role's level.
    /// </summary>
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad && isShow)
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

    /// <summary>
    /// Cached on the first parameterless Show and reused afterwards.
    /// </summary>
    Table temp;
    public void Show()
    {
        int minlevel = Convert.ToInt32(GameUI.Get().GetGlobalText("jijiangkaiqiyindao"));

        if(temp == null)
        {
            temp =  TableManager.Get().GetTableFrom("nextfunction");
        }

        // The row key is the row count as text, so the cap is the last row's order1Lv. For
        // example, with 12 rows, row "12" is read, and a level at or above its value hides the
        // board.
        int maxlevel = Convert.ToInt32(temp.GetIniData(temp.GetIniCount().ToString(), "order1Lv"));


        if ((GameMain.m_sGameMain.m_Me.GetLevel() < minlevel) || (GameMain.m_sGameMain.m_Me.GetLevel() >= maxlevel) || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
        {
            if (m_Broad != null)
            {
                Show(false);
            }
            return;
        }
        Show(true);
    }

    public void Show(int order, bool isFinish)
    {

        m_iOrder = order;
        m_IsFinish = isFinish;
        Show(true);
    }

    public void ResetPoistion()
    {
        Show();
        if (m_Broad != null)
        {
            m_Broad.ResetPositon();
        }
    }
}
