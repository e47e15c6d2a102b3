using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景对象的基类
/// Every object of the world: the action and AI state machines with their command queues, the
/// animation request (current and next action), position and direction, buffs and the draw
/// object. ObjMonster and its subclasses override the getters and the DoX/OnX pair of each
/// action; ActionState_X calls DoX when the state is entered and OnX every tick in it.
/// </summary>
public class MyObj
{
    // The machines exist before a subclass constructor registers its states.
    public StateMachine m_StateMac = new StateMachine();   // 动作状态机
    public StateMachine m_AIMac = new StateMachine();      // AI状态机

    public EDrawObj m_DrawObj;
    public OBJ_TYPE m_Type;

    public EAction m_CurrentAction = new EAction();        // 正在播放的动作
    public EAction m_NextAction = new EAction();           // 请求播放的动作

    public Vector3 m_CPos = Vector3.zero;                  // 当前位置
    public Vector3 m_GPos = Vector3.zero;                  // 目标位置
    public float m_CurrentDir;                             // 朝向(绕Y轴的角度)

    public bool m_IsDead;
    public bool m_IsWaitToDel;
    public bool m_bSkillMove;                              // 技能控制移动时不接受其他动作
    public bool m_bSendMove;                               // 移动要通知服务器

    public List<BuffObj> m_BuffDataList = new List<BuffObj>();

    List<ObjActionCommond> m_ActCmdList = new List<ObjActionCommond>();
    List<AICommond> m_AICmdList = new List<AICommond>();

    /// <summary>
    /// Monsters, players, soldiers and clones join the object manager as they are made, so they
    /// are ticked and found by GUID; effects, which are objects too, are ticked by their owner.
    /// </summary>
    public MyObj()
    {
        if (this is ObjMonster)
        {
            ObjManager.Get().AddObj(this);
        }
    }

    public virtual void Init()
    {
        m_IsWaitToDel = false;
    }

    /// <summary>
    /// Leaves the object manager, drops queued commands and buffs, and destroys the model.
    /// Calling it again does nothing more.
    /// </summary>
    public virtual void Destroy()
    {
        m_IsWaitToDel = true;

        ClearActCmd();
        ClearAICmd();

        for (int i = 0; i < m_BuffDataList.Count; i++)
        {
            m_BuffDataList[i].Destory();
        }
        m_BuffDataList.Clear();

        if (m_DrawObj != null)
        {
            if (m_DrawObj.m_Model != null)
            {
                m_DrawObj.m_Model.Destroy();
                m_DrawObj.m_Model = null;
            }
            if (m_DrawObj.m_Obj != null)
            {
                GameObject.Destroy(m_DrawObj.m_Obj);
            }
            m_DrawObj = null;
        }

        ObjManager.Get().RemoveObj(this);
    }

    // 每帧: AI, 动作, 动画, 逻辑
    public virtual void Tick()
    {
        if (m_IsWaitToDel)
        {
            return;
        }

        RunAI();
        RunState();
        UpdateAction();
        Logic();
    }

    public virtual void Logic()
    {
        for (int i = 0; i < m_BuffDataList.Count; i++)
        {
            m_BuffDataList[i].Tick();
        }
    }

    public virtual void FixedTick()
    {
    }

    // 没有模型的对象没有动画可更新
    public virtual void UpdateAction()
    {
    }

    /// <summary>
    /// Runs the queued AI commands in order, then the current AI state.
    /// </summary>
    public void RunAI()
    {
        foreach (AICommond cmd in m_AICmdList.ToArray())
        {
            if (!m_AICmdList.Contains(cmd))
            {
                continue;
            }
            if (cmd.Excute() != COMMOND_EXC_TYPE.EXC_TYPE_OK)
            {
                break;
            }
        }

        m_AIMac.Run();
    }

    /// <summary>
    /// Runs the queued action commands in order, then the current action state. A command that
    /// cannot run yet (during a skill move) stays queued, and the ones behind it wait with it.
    /// </summary>
    public void RunState()
    {
        foreach (ObjActionCommond cmd in m_ActCmdList.ToArray())
        {
            if (!m_ActCmdList.Contains(cmd))
            {
                continue;
            }
            if (cmd.Excute() != COMMOND_EXC_TYPE.EXC_TYPE_OK)
            {
                break;
            }
        }

        m_StateMac.Run();
    }

    public void AddActCmd(ObjActionCommond cmd)
    {
        m_ActCmdList.Add(cmd);
    }

    // 命令执行完毕
    public void ProcActCmd(ObjActionCommond cmd)
    {
        m_ActCmdList.Remove(cmd);
    }

    public void ClearActCmd()
    {
        m_ActCmdList.Clear();
    }

    public void AddAICmd(AICommond cmd)
    {
        m_AICmdList.Add(cmd);
    }

    public void ProcAICmd(AICommond cmd)
    {
        m_AICmdList.Remove(cmd);
    }

    public void ClearAICmd()
    {
        m_AICmdList.Clear();
    }

    /// <summary>
    /// Asks for an action clip; UpdateAction swaps it in when it differs from the current one.
    /// actMode 0 plays once and 1 loops, actType picks how it starts (ECharModel.PlayAnimation),
    /// rewind restarts a clip that is still playing.
    /// </summary>
    public void SetNextAction(string actionID, int actMode, int actType, bool rewind = true)
    {
        m_NextAction.m_ActionIDS = actionID;
        m_NextAction.m_ActMode = actMode;
        m_NextAction.m_ActType = actType;
        m_NextAction.m_bRewind = rewind;
    }

    /// <summary>
    /// Forgets the current clip, so the next request starts from the beginning even when it is
    /// the same clip.
    /// </summary>
    public void ClearAction()
    {
        m_CurrentAction.m_ActionIDS = string.Empty;
        m_CurrentAction.m_CurrentPercent = 0f;
        m_CurrentAction.m_IsOver = false;
    }

    /// <summary>
    /// True once the clip actionID is the one playing and has run to its end (a looping clip after
    /// its first round).
    /// </summary>
    public bool PlayActionOK(string actionID)
    {
        if (m_CurrentAction.m_ActionIDS != actionID)
        {
            return false;
        }

        return m_CurrentAction.m_IsOver || m_CurrentAction.m_CurrentPercent >= 1f;
    }

    public OBJ_TYPE GetObjType()
    {
        return m_Type;
    }

    public bool IsDead()
    {
        return m_IsDead;
    }

    // 当前动作状态, 没有状态时算站立
    public OBJ_ACTION GetActionState()
    {
        if (m_StateMac.m_CurrentState == null)
        {
            return OBJ_ACTION.OBJ_STATE_STAND;
        }

        return (OBJ_ACTION)m_StateMac.m_CurrentState.GetState();
    }

    // 当前AI状态, 没有状态时算空闲
    public OBJ_AI_STATE GetAIState()
    {
        if (m_AIMac.m_CurrentState == null)
        {
            return OBJ_AI_STATE.STATE_IDLE;
        }

        return (OBJ_AI_STATE)m_AIMac.m_CurrentState.GetState();
    }

    public Vector3 GetPosition()
    {
        if (m_DrawObj != null)
        {
            return m_DrawObj.GetPosition();
        }

        return m_CPos;
    }

    /// <summary>
    /// The spawn point: the current and goal position, and the model's place when there is one.
    /// </summary>
    public void SetBorn(Vector3 pos)
    {
        m_CPos = pos;
        m_GPos = pos;

        if (m_DrawObj != null)
        {
            m_DrawObj.SetPosition(pos);
        }
    }

    public Vector3 GetDirection()
    {
        if (m_DrawObj != null && m_DrawObj.m_Obj != null)
        {
            return m_DrawObj.m_Obj.transform.eulerAngles;
        }

        return new Vector3(0f, m_CurrentDir, 0f);
    }

    public void SetDirection(Vector3 dir)
    {
        m_CurrentDir = dir.y;

        if (m_DrawObj != null)
        {
            m_DrawObj.SetDirection(dir);
        }
    }

    /// <summary>
    /// Turns to face target on the ground plane, with the angle signed as SPCPosMsg sends it.
    /// </summary>
    public void PointTo(MyObj target)
    {
        if (target == null)
        {
            return;
        }

        Vector3 forwardVector = target.GetPosition() - GetPosition();
        forwardVector.y = 0f;
        if (forwardVector == Vector3.zero)
        {
            return;
        }

        float dir = Vector3.Angle(Vector3.forward, forwardVector);
        if (Vector3.Cross(Vector3.forward, forwardVector).y < 0f)
        {
            dir = -dir;
        }

        SetDirection(new Vector3(0f, dir, 0f));
    }

    public float GetModelHeight()
    {
        if (m_DrawObj == null)
        {
            return 0f;
        }

        return m_DrawObj.m_fHeight;
    }

    public float GetModelWidth()
    {
        if (m_DrawObj == null)
        {
            return 0f;
        }

        return m_DrawObj.m_fWidth;
    }

    /// <summary>
    /// Where a flying effect hits: the centre of the model's collider, or the feet without one.
    /// </summary>
    public Vector3 GetColliderPosition()
    {
        if (m_DrawObj != null)
        {
            Collider collider = m_DrawObj.GetCollider();
            if (collider != null)
            {
                return collider.bounds.center;
            }
        }

        return GetPosition();
    }

    // 简单模型
    public void CreateDraw(string modName, float modSize)
    {
        PrepareDraw();
        m_DrawObj.m_Model = new ECharModel(m_DrawObj, modName, modSize);
    }

    // 简单模型带武器和法宝
    public void CreateDraw(string modName, float modSize, string weapon, string fabao)
    {
        PrepareDraw();
        m_DrawObj.m_Model = new ECharModel(m_DrawObj, modName, modSize, weapon, fabao);
    }

    // 组合模型
    public void CreateDraw(string skeleton, string face, string weapon, string wing,
        string hair, string body, string hand, string foot, float modSize)
    {
        PrepareDraw();
        m_DrawObj.m_Model = new ECharModel(m_DrawObj, skeleton, face, weapon, wing, hair, body, hand, foot, modSize);
    }

    // 模型换掉之前先销毁旧的
    void PrepareDraw()
    {
        if (m_DrawObj == null)
        {
            m_DrawObj = new EDrawObj(this);
            m_DrawObj.SetPosition(m_CPos);
            m_DrawObj.SetDirection(new Vector3(0f, m_CurrentDir, 0f));
        }
        else if (m_DrawObj.m_Model != null)
        {
            m_DrawObj.m_Model.Destroy();
            m_DrawObj.m_Model = null;
        }
    }

    // 法力(MP)
    public int GetCurMana()
    {
        return GetMp();
    }

    public virtual long GetGUID() { return 0L; }
    public virtual int GetNPCID() { return 0; }
    public virtual byte GetNPCType() { return 0; }
    public virtual string GetName() { return string.Empty; }
    public virtual short GetLevel() { return 0; }
    public virtual void SetLevel(short level) { }
    public virtual void SetName(string Name) { }
    public virtual int GetHp() { return 0; }
    public virtual int GetMaxHp() { return 0; }
    public virtual void SetHp(int hp) { }
    public virtual int GetMp() { return 0; }
    public virtual int GetMaxMp() { return 0; }
    public virtual void SetMp(int mp) { }
    public virtual int GetAnger() { return 0; }
    public virtual int GetMaxAnger() { return 0; }
    public virtual int GetCurAnger() { return 0; }
    public virtual void SetCurAnger(int curAnger) { }
    public virtual void SetMaxAnger(int maxAnger) { }
    public virtual void SetCurMana(int curMana) { }
    public virtual void SetMaxMana(int maxmana) { }
    public virtual short GetFastAdd() { return 0; }
    public virtual int GetHead() { return 0; }
    public virtual int GetClass() { return 0; }
    public virtual byte GetGender() { return 0; }
    public virtual int GetCurExp() { return 0; }
    public virtual void SetCurExp(int curexp) { }
    public virtual int GetNeedExp() { return 0; }
    public virtual void SetNeedExp(int needexp) { }
    public virtual int GetGold() { return 0; }
    public virtual int GetYuanBao() { return 0; }
    public virtual int GetVipLv() { return 0; }
    public virtual void SetVipLv(int viplv) { }
    public virtual int GetJiFen() { return 0; }
    public virtual void SetJiFen(int cnt) { }
    public virtual int GetBagItemCount() { return 0; }
    public virtual int GetCangkuItemCount() { return 0; }
    public virtual int GetBarrackId() { return 0; }
    public virtual string GetBarracksName() { return null; }
    public virtual byte GetRank() { return 0; }
    public virtual Color GetRankColor() { return Color.white; }
    public virtual string GetCurTitle() { return string.Empty; }
    public virtual string GetCurTitle(int titleID) { return string.Empty; }
    // 帮会: 没有帮会数据的对象为空
    public virtual string GetGuild() { return string.Empty; }
    public virtual bool IsModelVisible() { return true; }
    // 死亡的对象不能攻击也不能被攻击
    public virtual bool CanAttack() { return !IsDead(); }
    public virtual bool CanBeAttacked() { return !IsDead(); }
    public virtual void UpdateEuip() { }

    public virtual bool AddBuff(int id, int TimeSpan) { return false; }
    public virtual bool DelBuf() { return false; }
    public virtual bool DelBuf(int id) { return false; }

    public virtual void OnRelive(float m_X, float m_Y) { m_IsDead = false; }
    public virtual int CheckPos() { return 1; }
    public virtual void Walk() { }
    public virtual void LeaveTalk() { }
    public virtual void BeginCaiji(int i) { }

    // 各动作: DoX 进入状态时, OnX 状态中每帧
    public virtual void DoZhanLi() { }
    public virtual void OnZhanLi() { }
    public virtual void DoXiuXian() { }
    public virtual void OnXiuXian() { }
    public virtual void DoGuiBai() { }
    public virtual void OnGuiBai() { }
    public virtual void DoTiaoYue1() { }
    public virtual void OnTiaoYue1() { }
    public virtual void DoTiaoYue2() { }
    public virtual void OnTiaoYue2() { }
    public virtual void DoTiaoYue3() { }
    public virtual void OnTiaoYue3() { }
    public virtual void DoCaiJi() { }
    public virtual void OnCaiJi() { }
    public virtual void DoZhaoBing() { }
    public virtual void OnZhaoBing() { }
    public virtual void DoXingLi() { }
    public virtual void OnXingLi() { }
    public virtual void DoTiaoXin() { }
    public virtual void OnTiaoXin() { }
    public virtual void DoDaZuo1() { }
    public virtual void OnDaZuo1() { }
    public virtual void DoDaZuo2() { }
    public virtual void OnDaZuo2() { }
    public virtual void DoDaZuo3() { }
    public virtual void OnDaZuo3() { }
    public virtual void DoPaoBu() { }
    public virtual void OnPaoBu() { }
    public virtual void DoFeiXing() { }
    public virtual void OnFeiXing() { }
    public virtual void OnRide() { }
    public virtual void DoJingJie() { }
    public virtual void OnJingJie() { }
    public virtual void DoShouJi() { }
    public virtual void OnShouJi() { }
    public virtual void DoGongJi1() { }
    public virtual void OnGongJi1() { }
    public virtual void DoGongJi2() { }
    public virtual void OnGongJi2() { }
    public virtual void DoGongJi3() { }
    public virtual void OnGongJi3() { }
    public virtual void DoJiDao() { }
    public virtual void OnJiDao() { }
    public virtual void DoShiFa() { }
    public virtual void OnShiFa() { }
    public virtual void DoJiYun() { }
    public virtual void OnJiYun() { }
    public virtual void DoSiWang() { }
    public virtual void OnSiWang() { }
    public virtual void DoTalk() { }
    public virtual void OnTalk() { }
    public virtual void DoFengYingJianLan() { }
    public virtual void OnFengYingJianLan() { }
    public virtual void DoJueYingZhan() { }
    public virtual void OnJueYingZhan() { }
    public virtual void DoHuanMieSha() { }
    public virtual void OnHuanMieSha() { }
    public virtual void DoJianQiZongHeng() { }
    public virtual void OnJianQiZongHeng() { }
    public virtual void DoShiPoTianJing() { }
    public virtual void OnShiPoTianJing() { }
    public virtual void DoCangLeiPo() { }
    public virtual void OnCangLeiPo() { }
    public virtual void DoSanWeiZhenHuo() { }
    public virtual void OnSanWeiZhenHuo() { }
    public virtual void DoYuJianShu() { }
    public virtual void OnYuJianShu() { }
    public virtual void DoJiuTianLeiDong() { }
    public virtual void OnJiuTianLeiDong() { }
    public virtual void DoXuanHuJiShi() { }
    public virtual void OnXuanHuJiShi() { }
    public virtual void DoDianYao() { }
    public virtual void OnDianYao() { }
    public virtual void DoYanBoJingYing() { }
    public virtual void OnYanBoJingYing() { }
    public virtual void DoZhouTianNiXing() { }
    public virtual void OnZhouTianNiXing() { }
    public virtual void DoZhuFaGuiYuan() { }
    public virtual void OnZhuFaGuiYuan() { }
    public virtual void DoTianRenHeYi() { }
    public virtual void OnTianRenHeYi() { }
    public virtual void DoCombo1() { }
    public virtual void OnCombo1() { }
    public virtual void DoCombo1Post() { }
    public virtual void OnCombo1Post() { }
    public virtual void DoCombo2() { }
    public virtual void OnCombo2() { }
    public virtual void DoCombo2Post() { }
    public virtual void OnCombo2Post() { }
    public virtual void DoCombo3() { }
    public virtual void OnCombo3() { }
    public virtual void DoCombo3Post() { }
    public virtual void OnCombo3Post() { }
    public virtual void DoJinGangBuHuai() { }
    public virtual void OnJinGangBuHuai() { }
    public virtual void DoHuanMieLuanWu() { }
    public virtual void OnHuanMieLuanWu() { }
    public virtual void DoWuXiangMieSha() { }
    public virtual void OnWuXiangMieSha() { }
    public virtual void DoTianDiBengHuai() { }
    public virtual void OnTianDiBengHuai() { }
    public virtual void DoShenHunJuJi() { }
    public virtual void OnShenHunJuJi() { }
    public virtual void DoZhuFaWuWo() { }
    public virtual void OnZhuFaWuWo() { }
    public virtual void DoJiuSiYiSheng() { }
    public virtual void OnJiuSiYiSheng() { }
    public virtual void DoZhuXingWuChang() { }
    public virtual void OnZhuXingWuChang() { }
    public virtual void DoYiLianTuoSheng() { }
    public virtual void OnYiLianTuoSheng() { }
    public virtual void DoHanTianDongDi() { }
    public virtual void OnHanTianDongDi() { }
    public virtual void DoXuanFengYingZhan() { }
    public virtual void OnXuanFengYingZhan() { }
    public virtual void DoHaiNaTianDi() { }
    public virtual void OnHaiNaTianDi() { }
    public virtual void DoNiePanZhiQu() { }
    public virtual void OnNiePanZhiQu() { }
    public virtual void DoHuiChun() { }
    public virtual void OnHuiChun() { }
    public virtual void DoYaoQianShu() { }
    public virtual void OnYaoQianShu() { }
}
