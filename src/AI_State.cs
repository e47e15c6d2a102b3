/// <summary>
/// AI states for an ObjMonster, each built around m_Obj and fixing m_StateType in its constructor,
/// with some overriding the StateBase hooks EnterState, Excute and LeaveState. Ride-up attaches a
/// ride effect, lifts the object over a timed span and then moves the machine to the ride state.
/// Ride-down destroys that effect, drops waypoints, grounds the object and goes to idle. The effect
/// passes between these states through m_Obj.m_RideEffect. Attack chases the target and, for the
/// local player object, fires combo skills when in range.
/// </summary>
public class AIState : StateBase
{
    public ObjMonster   m_Obj;
}

//静止状态
public class AIState_Idle : AIState
{
    public AIState_Idle(ObjMonster Obj)
    {
        m_Obj    = Obj;
        m_StateType = (int)AIState_Type.AI_STATE_IDLE;
    }
}
public class AIState_RideUp : AIState
{
    public AIState_RideUp(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_StateType = (int)AIState_Type.AI_STATE_RIDEUP;
    }
    UnityEngine.Vector3 m_StartPos;
    /// <summary>
    /// Static, so one total rise height is shared by every ride-up instance.
    /// </summary>
    public static float m_Height = 1;
    ETimer m_Timer;
    float m_Time;

    /// <summary>
    /// Set only when the timer completes, so LeaveState keeps the effect for the ride state; any
    /// other exit destroys it.
    /// </summary>
    bool m_NormalLeave;
    public override void EnterState()
    {
        m_Time = 3;
        m_NormalLeave = false;
        // Excute offsets from this fixed start each frame instead of adding to the current
        // position, so the rise cannot drift.
        m_StartPos = m_Obj.GetPosition();
        
        m_Timer = new ETimer();
        m_Timer.Start();
       
        EEffect effect = new EEffect("e_pc_jindouyun_001_tx", m_Obj);
        effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
        effect.Init();

        // Kept on the object so LeaveState or AIState_RideDown can destroy it later.
        m_Obj.m_RideEffect = effect;
    }
    public override void Excute()
    {
        if (m_Timer.TimePass(m_Time))
        {
            m_NormalLeave = true;
            m_Obj.m_AIMac.ChangeState((int)AIState_Type.AI_STATE_RIDE);

            m_Timer.Destroy();
            return;
        }

        // Linear rise by elapsed fraction: with m_LastTime - m_StartTime at 1.5, m_Time 3 and
        // m_Height 1, the object sits 0.5 above the start.
        m_Obj.SetPosition(m_StartPos + UnityEngine.Vector3.up * m_Height * (m_Timer.m_LastTime - m_Timer.m_StartTime) / m_Time);
    }
    public override void LeaveState()
    {
        if(!m_NormalLeave)
        {
            if (m_Obj.m_RideEffect != null)
            {
                m_Obj.m_RideEffect.Destroy();
                m_Obj.m_RideEffect = null;
            }
        }
    }
}
public class AIState_RideDown : AIState
{
    public AIState_RideDown(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_StateType = (int)AIState_Type.AI_STATE_RIDEDOWN;
    }
    public override void EnterState()
    {
        if(m_Obj.m_RideEffect != null )
        {
            m_Obj.m_RideEffect.Destroy();
            m_Obj.m_RideEffect = null;
        }

        // Drops any queued waypoints left over from the ride.
        m_Obj.m_WayPointList.Clear();
        
        m_Obj.m_DrawObj.PlaceOnGround(); 

        // Switches on entry; Excute repeats the change if this state is still current.
        m_Obj.m_AIMac.ChangeState((int)AIState_Type.AI_STATE_IDLE);
    }

    public override void Excute()
    {
        m_Obj.m_AIMac.ChangeState((int)AIState_Type.AI_STATE_IDLE);
    }
}

public class AIState_Ride : AIState
{
    public AIState_Ride(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_StateType = (int)AIState_Type.AI_STATE_RIDE;
    }
}
//攻击状态
public class AIState_Attack : AIState
{
    public AIState_Attack(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_StateType = (int)AIState_Type.AI_STATE_ATTACK;
    }
    public override void EnterState()
    {
        // Without a target, entry does nothing and Excute falls back to idle.
        if(m_Obj.m_Target != null)
            m_Obj.MoveTo(m_Obj.m_Target.GetPosition(), null, 0);
    }
    public override void Excute()
    {
        if(m_Obj.m_Target == null || m_Obj.m_Target.IsDead())
        {
            // The command is created only for its constructor's effect; the instance is not kept.
            new AICommond_Idle(m_Obj);
            return;
        }
        UnityEngine.Vector3 TargetPos = m_Obj.m_Target.GetPosition();
        UnityEngine.Vector3 MyPos = m_Obj.GetPosition();

        float fMyTargetDist = UnityEngine.Vector3.Distance(MyPos, TargetPos);
        float fGTargetDist = UnityEngine.Vector3.Distance(m_Obj.m_GPos, TargetPos);

        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            // A target of type OTHER with IsHaveBatiBuff true is dropped rather than attacked.
            if (m_Obj.m_Target.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER && (m_Obj.m_Target as ObjOther).IsHaveBatiBuff() == true)
            {
                new AICommond_Idle(m_Obj);
                return;
            }

            if (SkillManager.Get().isInRange(fMyTargetDist) == true)
            {
                // When in range, the combo skill replaces movement, and the return skips any new
                // move order.
                SkillManager.Get().useComboSkill();
                //相应的时候停止移动和发送移动指令
                if (m_Obj.m_WayPointList.Count > 0)
                {
                    m_Obj.StopMoving();
                }
                return;
            }
        }

        bool bMoveTo = false;
        // Beyond 2 units from m_GPos a move is always reissued.
        if(fGTargetDist > 2)
        {
            bMoveTo = true;
        }
        else if(!m_Obj.m_Target.m_bSendMove && !m_Obj.m_bSendMove)//自己和目标都没有发送移动指令，可以通过距离差判断是否需要移动
        {
            // Example: with m_ReachTargetDist 1.5 and a target 3 away, a move is issued; at 1
            // away, none.
            if(fMyTargetDist > m_Obj.m_ReachTargetDist)   
            {
                bMoveTo = true;
            }
        }

        if(bMoveTo)
        {
            m_Obj.MoveTo(m_Obj.m_Target.GetPosition(), null, 0);
        }
    }
}
