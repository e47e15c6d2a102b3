/*
 * Holds the client state of a defence mode: stage numbers, the two life values and rage (all
 * starting at 100), supply points, boss and prize data, wave counters, skip and buff costs, and
 * lists of supplies, monster waves and UI panels waiting to be shown. Clear returns the per-run
 * values to their starting numbers and empties all three lists. It leaves the current stage, the
 * daily limit, the VIP and skip fields, the sweep state, the buff flag and the tower fields
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class DanGuardData
{
    public int m_iCurrentStageNo;       //当前阶段
    public int m_iNextStageNo = 1;      //下一阶段
    public int m_iDanHouseLife = 100;   //奶襠生命
    public int m_iRoleLife = 100;       //人物生命
    public int m_iRoleRage = 100;       //人物怒气
    public int m_iSupplyPoint;			//补给点
    public int m_iRemainSupplyPoint;	//剩余补给点
    public int m_iBossId;	//防守BossId
    public int m_iPrizeLevel;	//奖励等级
    public int activeLevel;	//活动等级
    public int m_iDanMaxTimes = 3;      //每天通关最大次数
    public int m_iCurrentWaveNO;		//怪物波数
    public int m_iTotalWaveCount;		//总怪物波数
    
    public int m_VipPassLevel;			//vip直接通关的等级
    public int m_danGuardPassStage;		//可直接通关的阶段
    public int m_danGuardPassStageCost;	//跳阶段消耗元宝数
    public int m_danGuardBuffCost;		//购买buff消耗元宝数
    public int m_danGuardBuffID;		//Buff ID
    
    public enumDanGuardSweepState m_sweepState; //扫荡状态
    	
    public bool bBuff;  //是否激活Buff
    
    /// <summary>
    /// Static, so one supply cap is shared by every instance, and Clear does not touch it.
    /// </summary>
    public static int m_DanSupplyMax = 3;   //补给点上限

    public List<Supply> m_supplyStateList = new List<Supply>();        //补给点状态列表
    public List<MonsterWave> m_monsterWaveList = new List<MonsterWave>(); //每波怪物信息
    public List<UIBase> m_NeedShowUI = new List<UIBase>();

    /// <summary>
    /// 升星塔相关数据
    /// </summary>
    public int beginlevel;//开始等级
    public int endlevel;//结束等级
    public float remaintime;//剩余时间
    public int totaltime;//总时间

    public void Clear()
    {
        // The next stage goes back to 1, not 0, which matches its field initialiser;
        // m_iCurrentStageNo is not reset.
        m_iNextStageNo = 1;
        m_iDanHouseLife = 100;
        m_iRoleLife = 100;
        m_iRoleRage = 100;

        m_iSupplyPoint = 0;			//总补给点
        m_iRemainSupplyPoint = 0;   //剩余补给点
        m_iBossId = 0;
        m_iPrizeLevel = 0;
        m_iCurrentWaveNO = 0;
        m_iTotalWaveCount = 0;

        m_supplyStateList.Clear();
        m_monsterWaveList.Clear();
        m_NeedShowUI.Clear();
    }
}
