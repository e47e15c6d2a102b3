/*
 * Runs the partner board. Each Show requests the board resource once and applies priority. Once
 * the board exists, Show sets its visibility, resets it on opening, and closes the NewTrain,
 * SanGong and BreakThrough boards if they are active. Show compares m_iNewComerIndex with fixed
 * values to hide or advance NewComerGuideManager. The send and receive methods forward to m_Broad
 * only when it exists. Clear empties partner data kept on GameMain's player data.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralManager : UIBase {
    /// <summary>
    /// Creates the shared instance on first call; unlike the other managers' Get, this one does not
    /// call Init.
    /// </summary>
    public static GeneralManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GeneralManager();
        }

        return m_Manager;
    }
    public override void Init() {
        m_Name = "GeneralManager";
        m_SrcName = "GeneralBroad";
        new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_ONE, true);

    }

    /// <summary>
    /// Empties the enemy-partner data and the player's arrangement, general and soul collections,
    /// so every reader sees them empty until they are refilled.
    /// </summary>
    public override void Clear()
    {
        GameMain.m_sGameMain.m_dataEnemyPartner.Clear();
        GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Clear();
        GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.Clear();
        GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.Clear();
        if(m_Broad != null)
        {
            m_Broad.Clear();
        }
    }
    public override void Show(bool isShow) {

        if(isShow)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 32 || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 26)
            {
                NewComerGuideManager.Get().Show(false);
            }
        }

        // When m_iNewComerIndex is 13, 14 or 15 and m_IsDisPatchpartner is set, hiding clears that
        // flag and calls Guide(16, 1) once; showing does nothing here.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 15 || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 14 || GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 13)
        {
            if (NewComerGuideManager.Get().m_IsDisPatchpartner && !isShow)
            {
                NewComerGuideManager.Get().m_IsDisPatchpartner = false;
                NewComerGuideManager.Get().Guide(16, 1);
            }
        }
        // Close() returns this, so it is true after Show(true) and false after Show(false).
        bIsClose = isShow;
		PrioritySet(isShow);
        // m_bIsSign makes closing this board show RoleManager again; clearing it means that
        // happens once.
        if(m_bIsSign && !isShow)
        {
            RoleManager.Get().Show(true);
            m_bIsSign = false;
        }
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
        }

		if (m_Broad != null) {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if(isShow)
            {
                m_Broad.Reset();
            }
            else
            {
                // Resetting on hide means an open type passed to Show(isShow, mtype) lasts only
                // for the current opening.
                m_eOpenType = EM_OPENTYPE.OPEN_NORMAL;
            }

            if ( NewTrainManager.Get().m_newtrainBroad != null && NewTrainManager.Get().m_newtrainBroad.gameObject.active) {
                NewTrainManager.Get().Show(false);
            }
            if ( SanGongManager.Get().m_SanGongBroad != null && SanGongManager.Get().m_SanGongBroad.gameObject.active) {
                SanGongManager.Get().Show(false);
            }
            if ( BreakThroughManager.Get().m_btBroad != null && BreakThroughManager.Get().m_btBroad.gameObject.active) {
                BreakThroughManager.Get().Show(false);
            }
        }
    }

    public void Show(bool isShow , EM_OPENTYPE mtype)
    {
        m_eOpenType = mtype;
        Show(isShow);
    }

    public override void Show()
    {
        if(m_Broad == null)
        {
            Show(true);
            return;
        }

        bool bActive = m_Broad.gameObject.active;
        Show(!bActive);
    }

    public void SendZhaoMu()
    {
        if (m_Broad != null)
        {
            SendPartnerZhaoMuMsg msg = new SendPartnerZhaoMuMsg();
            // Reads the static selection on GeneralBroad, so an item must already be selected.
            msg.m_iParterID = GeneralBroad.s_SelItem.m_iGeneralId;
            msg.Send();
        }
    }

    public void SendShangXiaZhen()
    {
        if (m_Broad != null)
        {
            m_Broad.SetShangXiaZhen();
        }
    }

	public void SendHuFa()
	{
		if (m_Broad != null)
		{
			m_Broad.SendHuFa();
		}
	}

    public void RecvZhaoMu(int partnerid)
    {
        // The response is ignored unless the board is active; otherwise it switches to the general
        // tab, selects the given partner and plays the recruit effect on the displayed general.
        if (m_Broad != null && m_Broad.gameObject.active)
        {
            m_Broad.ChangParterTag(EM_GENERALTAG.TAG_GENERAL, false);
            m_Broad.SelectPartner(partnerid);
            new ObjEffect_ZhaoMu(UICharacterManager.Get().GetGeneral());
        }
    }

    public bool Close()
    {
        return bIsClose;
    }

    static GeneralManager m_Manager;
    public GeneralBroad m_Broad;
    public EM_OPENTYPE m_eOpenType;

	public System.Collections.Generic.Dictionary<int, int> m_PointList = new System.Collections.Generic.Dictionary<int, int>();
	public System.Collections.Generic.Dictionary<int, int> m_PointListLv = new System.Collections.Generic.Dictionary<int, int>(); 

    public bool m_bIsSign;
    bool bIsClose;
}
