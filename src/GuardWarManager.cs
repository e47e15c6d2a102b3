/*
 * Drives the board for three guard-war scenes, indexed by the integer value of m_SceneType. Update
 * counts down a remaining time per scene each frame. While the tip page is visible, it writes the
 * current scene's state and time to m_RemainLabel. An honour ranking arrives through SetDataShow,
 * which reuses, trims or appends cell entries and pages them five at a time. SetMyselfData must
 * follow it, because it hides the player's own row when SetDataShow found the player in the list.
 * GuardWarSceneTipManager writes the score label here whenever the hurt total changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuardWarManager : UIBase
{
    #region 基础框架
    public static GuardWarManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GuardWarManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "GuardWarManager";
        m_SrcName = "GuardWarBroad";
        // Both arrays take their length from m_DefendWarListLength, which is 3 when Init runs, and
        // are indexed by the scene value.
        m_IsBeginRemainTime = new GuardWarInstanceState[m_DefendWarListLength];
        m_DefendWarNowRemainTimeList = new float[m_DefendWarListLength];
        m_CellDatas = new List<GuardWarHonourData>();
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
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
                // Every opening returns to the tip page and rebuilds its texts for the current
                // scene type.
                m_BroadType = GuardWarBroadType.GUARD_TIP;
                ShowScene();
            }
        }
    }

    public void ShowScene()
    {
        m_TipPanel.transform.localScale = Vector3.one;
        m_HonourPanel.transform.localScale = Vector3.zero;

        string levelKey = string.Empty;
        switch (m_SceneType)
        {
            case GuardWarSceneType.CHANGAN:
                levelKey = "changanshouweitime";
                break;
            case GuardWarSceneType.BAOXIANGGUO:
                levelKey = "baoxiangshouweitime";
                break;
            case GuardWarSceneType.NVERGUO:
                levelKey = "nverguoshouweitime";
                break;
            default:
                levelKey = "changanshouweitime";
                break;
        }
        m_Start1Label.text = string.Format(GameUI.Get().GetDicText(12627), GameUI.Get().GetGlobalText(levelKey));
        // Text ids are offset by the scene value, so scene value 2 reads ids 12591 and 12594.
        m_Start2Label.text = GameUI.Get().GetDicText(12589 + (int)m_SceneType);
        m_TipLabel.text = GameUI.Get().GetDicText(12592 + (int)m_SceneType);
        m_MyselfScoreLabel.text = GameUI.Get().GetDicText(12631) + GuardWarSceneTipManager.Get().m_SceneHurtNum;
    }

    public void SetCurPageNum()
    {
        if (m_Broad == null)
        {
            return;
        }

        for (int i = 0; i < m_CellDatas.Count; ++i)
        {
            // Page p shows indices from p*5 up to but not including (p+1)*5; with 12 cells, page 2
            // shows only indices 10 and 11.
            if (i < (m_CurPageNum + 1) * m_CurPageMaxCellNum && i >= m_CurPageNum * m_CurPageMaxCellNum)
            {
                m_CellDatas[i].m_CellObj.SetActiveRecursively(true);
            }
            else
            {
                m_CellDatas[i].m_CellObj.SetActiveRecursively(false);
            }
        }
        // The page count is count/5 rounded up, with a minimum of 1: 12 cells give 3 pages, and 0
        // cells give 1, so the label reads "1/1".
        int pageMax = m_CellDatas.Count / m_CurPageMaxCellNum;
        if (m_CellDatas.Count % m_CurPageMaxCellNum != 0)
        {
            pageMax++;
        }
        pageMax = Mathf.Max(pageMax, 1);
        m_PageTipLabel.text = (m_CurPageNum + 1) + "/" + pageMax;
    }

    public void ChangePage(int param)
    {
        if (m_CurPageNum <= 0 && param == -1)
        {
            return;
        }
        // Moving forward is blocked once the current page reaches the last cell: with 10 cells on
        // page 1, (1+1)*5 = 10 is not below 10.
        if ((m_CurPageNum + 1) * m_CurPageMaxCellNum >= m_CellDatas.Count && param == 1)
        {
            return;
        }
        // For -1 the byte cast gives 255 in the default unchecked context, and the byte addition
        // wraps, so page 2 becomes (2+255) mod 256 = 1.
        m_CurPageNum += (byte)param;
        SetCurPageNum();
    }

    #endregion

    #region Tip界面（守卫战副本）
    public void UpdataTipPanelTime()
    {
        if (m_Broad != null && m_Broad.gameObject.active && m_BroadType == GuardWarBroadType.GUARD_TIP)
        {
            if (m_IsBeginRemainTime[(int)m_SceneType] == GuardWarInstanceState.GUARDWARINSTANCESTATE_FINISHED)
            {
                m_RemainLabel.text = GameUI.Get().GetDicText(10598);      // 守卫战已完成
            }
            else if (m_IsBeginRemainTime[(int)m_SceneType] == GuardWarInstanceState.GUARDWARINSTANCESTATE_LISTEN)
            {
                // The cast applies before the multiply, so 12.7 seconds left is formatted from
                // 12000 ms.
                m_RemainLabel.text = string.Format(GameUI.Get().GetDicText(12584), BufferBroad.Get().TimeFormat((int)m_DefendWarNowRemainTimeList[(int)m_SceneType] * 1000));// 守卫战距结束剩余时间
            }
            else
            {
                m_RemainLabel.text = GameUI.Get().GetDicText(10599);      // 守卫战未开启
            }
        }
        // A countdown that went below zero is set to 0 on the next frame. This check then moves
        // the scene from LISTEN to FINISHED on the frame after that. It runs whether or not the
        // board is visible.
        if (m_DefendWarNowRemainTimeList[(int)m_SceneType] == 0 && m_IsBeginRemainTime[(int)m_SceneType] == GuardWarInstanceState.GUARDWARINSTANCESTATE_LISTEN)
        {
            m_IsBeginRemainTime[(int)m_SceneType] = GuardWarInstanceState.GUARDWARINSTANCESTATE_FINISHED;
        }

        // All three countdowns run every frame, not only the current scene's.
        for (byte i = 0; i < m_DefendWarListLength; ++i)
        {
            if (m_DefendWarNowRemainTimeList[i] > 0)
            {
                m_DefendWarNowRemainTimeList[i] -= Time.deltaTime;
            }
            else
            {
                m_DefendWarNowRemainTimeList[i] = 0;
            }
        }
    }


    public override void Update()
    {
        UpdataTipPanelTime();
    }

    public void SetDataShow(List<GuardWarHonourData> newHonourDatas)
    {
        m_IsInHonour = false;
        m_CurPageNum = 0;
        // An empty list destroys every existing cell and blanks the page label; SetCurPageNum is
        // not called.
        if (newHonourDatas.Count == 0)
        {
            foreach (GuardWarHonourData currCellData in m_CellDatas)
            {
                currCellData.Destroy();
            }
            m_CellDatas.Clear();
            if (m_PageTipLabel != null)
            {
                m_PageTipLabel.text = string.Empty;
            }
        }
        else
        {
            if (m_CellDatas.Count > newHonourDatas.Count)
            {
                // i is not advanced because each Remove shifts the list down; with 7 cells and 4
                // new entries, index 4 is removed three times until 4 cells remain.
                for (int i = newHonourDatas.Count; i < m_CellDatas.Count; )
                {
                    GuardWarHonourData currCellData = m_CellDatas[i];
                    m_CellDatas.Remove(currCellData);
                    currCellData.Destroy();
                    currCellData = null;
                }
            }

            for (int i = 0; i < newHonourDatas.Count; ++i)
            {
                if (i < m_CellDatas.Count)
                {
                    m_CellDatas[i].SetData(newHonourDatas[i]);
                }
                else
                {
                    // Entries beyond the existing cells are added as the passed objects themselves
                    // rather than copied into existing ones.
                    m_CellDatas.Add(newHonourDatas[i]);
                }
                m_CellDatas[i].SetObj();

                // m_IsInHonour records whether the player's GUID appears anywhere in the new list;
                // SetMyselfData reads it.
                if (!m_IsInHonour && m_CellDatas[i].m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
                {
                    m_IsInHonour = true;
                }
            }
            SetCurPageNum();
        }
    }

    /// <summary>
    /// Keeps one reusable entry for the player's own row; a null argument leaves it unchanged.
    /// </summary>
    public void SetMyselfData(GuardWarHonourData myData)
    {
        if (myData == null)
        {
            return;
        }
        if (m_MyselfCellData == null)
        {
            m_MyselfCellData = new GuardWarHonourData();
        }
        m_MyselfCellData.SetData(myData);
        m_MyselfCellData.SetMyselfObj();

        if (m_MyselfCellData.m_CellObj != null)
        {
            if (m_IsInHonour)
            {
                m_MyselfCellData.m_CellObj.SetActiveRecursively(false);
            }
            else
            {
                m_MyselfCellData.m_CellObj.SetActiveRecursively(true);
            }
        }
    }

    public void ResetRewardButtonState()
    {
        if (Get().m_HonourPanel != null && Get().m_HonourPanel.transform.FindChild("RewardButton") != null)
        {
            MailBoxBoardManager.setButtonActive(Get().m_HonourPanel.transform.FindChild("RewardButton"), true);
        }
    }


    #endregion

    /// <summary>
    /// Map ids 2001, 2002 and 2003 give scene values 0, 1 and 2; any other id leaves m_SceneType as
    /// it was.
    /// </summary>
    public void SetSceneTypeByMap(int mapID)
    {
        if (mapID >= 2001 && mapID < 2004)
        {
            m_SceneType = (GuardWarSceneType)(mapID - 2001);
        }
    }

    public bool IsCanEnter()
    {
        string levelKey = string.Empty;
        switch (m_SceneType)
        {
            case GuardWarSceneType.CHANGAN:
                levelKey = "levelchangan";
                break;
            case GuardWarSceneType.BAOXIANGGUO:
                levelKey = "levelbaoxiang";
                break;
            case GuardWarSceneType.NVERGUO:
                levelKey = "levelnver";
                break;
        }

        int levelNum = System.Convert.ToInt32(GameUI.Get().GetGlobalText(levelKey));
        // Entry is allowed when the level is at least the configured value: with 30 required, a
        // level-30 player may enter.
        if (levelNum > GameMain.m_sGameMain.m_Me.GetLevel())
        {
            return false;
        }
        return true;
    }

    public override void Clear()
    {
        base.Clear();
        // Entries are dropped without calling Destroy on them. Below, the children of the scroll
        // object are destroyed directly, all except the first.
        if (m_CellDatas.Count != 0)
        {
            m_CellDatas.Clear();
        }
        if (m_HonourScrollObj != null)
        {
            for (int idx = 1; idx < m_HonourScrollObj.transform.childCount; idx++)
            {
                GameObject.Destroy(m_HonourScrollObj.transform.GetChild(idx).gameObject);
            }
        }
        m_CurPageNum = 0;
        m_IsInHonour = false;
    }
    static GuardWarManager m_Manager = null;
    public GuardWarBroad m_Broad;
    public float[] m_DefendWarNowRemainTimeList;
    public GuardWarInstanceState[] m_IsBeginRemainTime;
    public GuardWarSceneType m_SceneType;
    public GuardWarBroadType m_BroadType;
    public GameObject m_TipPanel;
    public GameObject m_HonourPanel;
    public GameObject m_HonourScrollObj;
    public UILabel m_RemainLabel;
    public UILabel m_Start1Label;
    public UILabel m_Start2Label;
    public UILabel m_TipLabel;
    public UILabel m_MyselfScoreLabel;
    public GameObject m_HonourCellPrfab;
    public List<GuardWarHonourData> m_CellDatas;
    public GuardWarHonourData m_MyselfCellData;
    public UILabel m_PageTipLabel;
    public byte m_CurPageNum;
    public const byte m_CurPageMaxCellNum = 5;
    public byte m_DefendWarListLength = 3;
    bool m_IsInHonour;
}
