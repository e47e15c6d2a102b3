/*
 * Manages the post-battle reward board and the timed steps around it. Show toggles the board under
 * priority control, blocks other input while it is visible and creates two ETimers. Update uses
 * those timers to open the draw panel and then start a shuffle. While m_IsWait is set, it delays
 * showing the board until a boss model has had two seconds, or shows it at once when there is no
 * boss model. Clear resets the reward lists, counters and animation flags.
 */
using System;
using System.Collections;
using UnityEngine;

public class RewardManager : UIBase
{
    private static RewardManager m_Manager;

    public RewardBroad m_RB;

    public byte m_ZhongHeChengJi;

    private ObjMonster m_BossMonster;

    public bool m_IsWait = false;

    /// <summary>
    /// The setter caps the value at 3, so assigning 5 stores 3; there is no lower bound.
    /// </summary>
    public int m_RewardNum
    {
        get
        {
            return rewardNum;
        }
        set
        {
            rewardNum = value >3 ? 3 : value;
        }
    }
    private int rewardNum;//3选1打开的数量

    public int money = 0;

    public int exp = 0;

    public GameObject m_ShieldObj;

    public int m_CurCount = 0;

    public int m_SumCount = 0;

    public int m_CostMoney = 0;

    public bool m_FinishStarAni = false;

    public bool m_FinishLabelAni = false;//经验、铜钱动画

    public System.Collections.ArrayList suijijiangl = new System.Collections.ArrayList();

    public System.Collections.ArrayList gudingjiangli = new System.Collections.ArrayList();

    public ETimer m_ETimer = null;

    public ETimer m_ETimerPlayShuffle = null;

    public bool m_IsFinishRotationAni = false;

    public float m_PlayDieAniStartTimer;

    public float m_PlayDieAniEndTimer;

    public static RewardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new RewardManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "RewardManager";
        m_SrcName = "RewardBroad";
        new PriorityUI(this, PriorityType.PRIOR_REWARD, WeightType.WEIGHT_ONE, false);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_RB != null)
        {
            // Both animation flags are reset whenever the board exists, on show and on hide alike.
            m_FinishStarAni = false;
            m_FinishLabelAni = false;
            m_RB.gameObject.SetActiveRecursively(isShow);
            ForbidOperate.Get().ForbidOtherOperate(m_RB.gameObject, isShow, false);
            if (isShow)
            {
                m_RB.ShowScene();    
            }
        }

        // The timers are created on the first Show; Update uses them once m_FinishLabelAni is set,
        // so Show must run before that flag becomes true.
        if (m_ETimer == null)
        {
            m_ETimer = new ETimer();
        }

        if (m_ETimerPlayShuffle == null)
        {
            m_ETimerPlayShuffle = new ETimer();
        }
    }

    /// <summary>
    /// Creates once a full-screen BoxCollider object at z -100 under the UI anchor, then only
    /// switches it on or off.
    /// </summary>
    public void ShieldOtherOp(bool isShield)
    {
        if (m_ShieldObj == null)
        {
            m_ShieldObj = new GameObject("ShieldObj");
            m_ShieldObj.transform.parent = GameObject.Find("UIRoot/Camera/Anchor").transform;
            m_ShieldObj.transform.localScale = new Vector3(1000, 1000, 1);
            m_ShieldObj.transform.localPosition = new Vector3(0, 0, -100);
            m_ShieldObj.AddComponent<BoxCollider>();
        }
        m_ShieldObj.active = isShield;
    }

    public void SetShieldObjParent(Transform parent)
    {
        if (m_ShieldObj != null)
        {
            UnityEngine.Object.DestroyObject(m_ShieldObj);
        }
    }

    /// <summary>
    /// Toggles the board: shows it if it is not loaded yet or inactive, hides it if it is active.
    /// </summary>
    public override void Show()
    {
        if (m_RB == null)
        {
            Show(true);
        }
        else
        {
            if (m_RB.gameObject.active)
            {
                Show(false);
            }
            else
            {
                Show(true);
            }
        }
    }

    public void SetMonster(long id)
    {
        m_BossMonster = ObjManager.Get().GetObjByGUID(id) as ObjMonster;
        // Both timestamps start equal, so the two-second wait in Update is measured from this
        // call.
        m_PlayDieAniStartTimer = m_PlayDieAniEndTimer = Time.realtimeSinceStartup;
    }

    public override void Update()
    {
        // 0.05 s after the label animation ends the draw panel opens and the shuffle timer starts;
        // 1.2 s later the board runs StartCoroutine(0.4f) and that timer stops.
        if (m_FinishLabelAni && m_ETimer.TimePass(0.05f))
        {
            m_RB.ShowChouJiangPanel();
            m_ETimer.Stop();
            m_ETimerPlayShuffle.Start();
        }

        if (m_FinishLabelAni && m_ETimerPlayShuffle.TimePass(1.2f))
        {
            m_RB.StartCoroutine(0.4f);
            m_ETimerPlayShuffle.Stop();
        }
        if (!m_IsWait)
        {
            return;
        }
        if (m_BossMonster != null && m_BossMonster.m_DrawObj != null && m_BossMonster.m_DrawObj.m_Model != null)
        {
            m_PlayDieAniEndTimer = Time.realtimeSinceStartup;
            // With SetMonster at t=10.0 and an Update at t=12.1, 2.1 ≥ 2, so the board is shown
            // and the wait ends.
            if (m_PlayDieAniEndTimer - m_PlayDieAniStartTimer >= 2)
            {
                m_IsWait = false;
                m_PlayDieAniEndTimer = m_PlayDieAniStartTimer;
                m_BossMonster = null;
                Show(true);
            }

        }
        else
        {
            // Without a boss or its model, the board is shown on the first waiting Update.
            Show(true);
            m_IsWait = false;
        }       
    }

    public void SetRestartData(int CurCount, int SumCount, int CostMoney)
    {
        m_CurCount = CurCount;

        m_SumCount = SumCount;

        m_CostMoney = CostMoney;
    }

    public int GetRewardCost()
    {
        Table table=TableManager.Get().GetTableFrom("globalconf");
        // Reads the globalconf key "choosecard" plus one more than the number opened, so 2 opened
        // reads choosecard3; Convert.ToInt32 throws if the value is not numeric.
        int cost = Convert.ToInt32(table.GetIniData("choosecard" + (m_RewardNum + 1), "Value"));
        return cost; 
    }
    public override void Clear()
    {
        // Clearing the lists and counters makes the next reward start from zero values.
        base.Clear();
        if (suijijiangl.Count != 0)
            suijijiangl.Clear();
        if (gudingjiangli.Count != 0)
            gudingjiangli.Clear();
        m_IsWait = false;
        money = 0;
        exp = 0;
        m_CurCount = 0;
        m_SumCount = 0;
        m_CostMoney = 0;
        m_FinishStarAni = false;
        m_FinishLabelAni = false;
        m_IsFinishRotationAni = false;
        m_PlayDieAniStartTimer = 0;
        m_PlayDieAniEndTimer = 0;
    }

}
