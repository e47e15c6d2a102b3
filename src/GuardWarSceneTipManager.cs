/*
 * Shows the in-scene panel for the current guard-war scene: city sprite, HP bar, monster count,
 * damage total and countdown. The setters always store their value but write labels only while the
 * board is active and GuardWarManager's page type is GUARD_SCENE. InitData reapplies the stored
 * values on each opening, so values set while hidden still appear. Update runs the countdown from
 * real time since startup. ShowTipScene opens a modal box whose confirm button leaves the scene.
 */
using UnityEngine;

public class GuardWarSceneTipManager : UIBase
{
    public static GuardWarSceneTipManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new GuardWarSceneTipManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "GuardWarSceneTipManager";
        m_SrcName = "GuardWarSceneTipBroad";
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
                InitData();
            }
        }
    }
    public override void Update()
    {
        UpdateSceneRemainTime();
    }
    public void InitData()
    {
        // The sprite name ends with the scene's integer value, for example "shou1" for value 1.
        m_CitySprite.spriteName = "shou" + (int)GuardWarManager.Get().m_SceneType;
        m_CitySprite.MakePixelPerfect();
        SetHpProgressBar(m_CurProgressBarValue);
        SetSceneHurtNum(m_SceneHurtNum);
        SetSceneMonsterRemainNum(m_SceneMonsterNum);
        SetSceneRemainTime((int)m_WarSceneNowRemainTime);
    }

    public void SetHpProgressBar(float progressValue)
    {
        // Only the upper end is clamped: 1.3 becomes 1, while a negative value passes through
        // unchanged.
        m_CurProgressBarValue = progressValue >= 1 ? 1 : progressValue;

        if (m_ProgressBar != null)
        {
            m_ProgressBar.fillAmount = m_CurProgressBarValue;
        }
    }

    public void UpdateSceneRemainTime()
    {
        if (m_Broad != null && m_Broad.gameObject.active && GuardWarManager.Get().m_BroadType == GuardWarBroadType.GUARD_SCENE)
        {
            m_SceneRemainTimeLabel.text = BufferBroad.Get().TimeFormat((int)m_WarSceneNowRemainTime * 1000).ToString();
            // The int cast makes 0.4 seconds count as 0, so the label and icon hide while the
            // float is still positive.
            if ((int)m_WarSceneNowRemainTime <= 0 && m_SceneRemainTimeLabel.gameObject.active)
            {
                m_SceneRemainTimeLabel.gameObject.active = false;
                m_RemainTimeSprite.enabled = false;
            }
        }

        // The first frame with time left records the start; after that, remaining = total minus
        // elapsed, so with 300 total and 10 seconds gone it is 290. At zero or below, the start
        // resets to -1.
        if (m_WarSceneNowRemainTime > 0)
        {
            if (m_WarSceneStartTime == -1)
            {
                m_WarSceneStartTime = Time.realtimeSinceStartup;
            }
            m_WarSceneNowRemainTime = m_WarSceneRemainTime - (Time.realtimeSinceStartup - m_WarSceneStartTime);
        }
        else
        {
            m_WarSceneStartTime = -1;
        }
    }

    /// <summary>
    /// Sets a new baseline; the -1 start makes the next Update record a fresh start time.
    /// </summary>
    public void SetSceneRemainTime(int time)
    {
        m_WarSceneRemainTime = time;
        m_WarSceneNowRemainTime = time;
        m_WarSceneStartTime = -1;
        if (m_RemainTimeSprite != null && time != 0)
        {
            m_RemainTimeSprite.enabled = true;
        }
    }

    public void SetSceneMonsterRemainNum(int num)
    {
        m_SceneMonsterNum = num;

        if (m_Broad != null && m_Broad.gameObject.active && GuardWarManager.Get().m_BroadType == GuardWarBroadType.GUARD_SCENE)
        {
            m_SceneMonsterLabel.text = m_SceneMonsterNum.ToString();
        }
    }

    public void SetSceneHurtNum(long num)
    {
        m_SceneHurtNum = num;
        if (m_Broad != null && m_Broad.gameObject.active && GuardWarManager.Get().m_BroadType == GuardWarBroadType.GUARD_SCENE)
        {
            
            m_SceneHurtLabel.text = m_SceneHurtNum.ToString();
        }
        // Also refreshes GuardWarManager's score label, which its ShowScene builds from this same
        // value.
        if (GuardWarManager.Get().m_Broad != null)
        {
            GuardWarManager.Get().m_MyselfScoreLabel.text = GameUI.Get().GetDicText(12631) +  m_SceneHurtNum;
        }
    }

    public void ShowTipScene(string tip)
    {
        Deploy depoly = new Deploy();
        depoly.m_bIsFoibidOtherOperate = true;     //禁止操作其他面板
        depoly.m_needXBtn = false;
        depoly.m_bIsShowNotNotice = false;
        depoly.m_sCenterNotice = tip;
        depoly.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        depoly.m_sTitle = GameUI.Get().GetDicText(10181); ; //"信息提示"
        depoly.m_sButText1 = GameUI.Get().GetDicText(10078); ;//确认  

        depoly.m_Function1 = CloseChangeScene;
        Popbox1Manager.Get().Show(depoly, true);
    }

    /// <summary>
    /// Requests scene 8100 only if the player is still on a guard-war map when the button is
    /// pressed.
    /// </summary>
    void CloseChangeScene(bool b)
    {
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, false);
        }
    }

    public override void Clear()
    {
        base.Clear();
        m_WarSceneRemainTime = 0;
        m_WarSceneNowRemainTime = 0;
        m_WarSceneStartTime = -1;
        m_SceneMonsterNum = 0;
        m_WarSceneStartTime = -1;
        m_SceneHurtNum = 0;
        m_CurProgressBarValue = 0;
    }


    static GuardWarSceneTipManager m_Manager;
    public GuardWarSceneTipBroad m_Broad;
    public GameObject m_SceneTipPanel;
    public int m_WarSceneRemainTime;
    public float m_WarSceneNowRemainTime;
    public float m_WarSceneStartTime = -1;
    public UILabel m_SceneRemainTimeLabel;
    public UILabel m_SceneHurtLabel;
    public UILabel m_SceneMonsterLabel;
    public UISprite m_CitySprite; 
    public UIFilledSprite m_ProgressBar;
    public UISprite m_RemainTimeSprite;
    public int m_SceneMonsterNum;
    public long m_SceneHurtNum;
    public float m_CurProgressBarValue;
}
