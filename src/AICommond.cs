/*
 * Holds the AI commands for an ObjMonster. Each subclass registers itself with its owner through
 * AddAICmd as soon as it is constructed. When it is later executed, it switches the owner's
 * m_AIMac to a fixed state number and then passes itself to ProcAICmd. The base class only marks
 * the command type as AI, and its Excute just reports success.
 */
using UnityEngine;

public class AICommond : Commond
{
    public ObjMonster m_Obj;

    public AICommond()
    {
        m_CommondType = COMMOND_TYPE.AI;
    }
    public override COMMOND_EXC_TYPE Excute()
    {
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class AICommond_Idle : AICommond
{
    public AICommond_Idle(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_Obj.AddAICmd(this);

        // Construction drops the current path: the waypoint list is emptied and m_GPos is pinned
        // to where the monster stands, with a tight 0.01 reach distance, before Excute enters
        // state 0.
        m_Obj.m_WayPointList.Clear();
        m_Obj.m_GPos = m_Obj.GetPosition();
        m_Obj.m_ReachTargetDist = 0.01f;
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_AIMac.ChangeState(0);

        m_Obj.ProcAICmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class AICommond_RideUp : AICommond
{
    public AICommond_RideUp(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_Obj.AddAICmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_AIMac.ChangeState(2);

        m_Obj.ProcAICmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class AICommond_RideDown : AICommond
{
    public AICommond_RideDown(ObjMonster Obj)
    {
        m_Obj = Obj;
        m_Obj.AddAICmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_AIMac.ChangeState(3);

        m_Obj.ProcAICmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class AICommond_Attack : AICommond
{
    public AICommond_Attack(ObjMonster Obj, ObjMonster Target)
    {
        m_Obj = Obj;
        m_Target = Target;

        // With a null Target the owner's current target and reach distance are left untouched, but
        // the command is still queued and its m_Target stays null.
        if (m_Target != null)
        {
            // This check runs before m_Obj.m_Target is overwritten below, because it compares
            // against the old target. A skill interrupt is therefore sent only when switching from
            // one existing target to one with a different GUID. A first target, or the same target
            // again, sends nothing.
            if (m_Obj.m_Target != null && m_Obj.m_Target.GetGUID() != m_Target.GetGUID())
            {
                InterruptSkillMsg msg = new InterruptSkillMsg();
                msg.m_GUID = m_Obj.GetGUID();
                msg.Send();
            }

            m_Obj.m_Target = m_Target;

            if (m_Obj.m_Type == OBJ_TYPE.OBJ_TYPE_ME)
            {
                //如果是自己的话,则允许再次发送连击消息
                SkillManager.Get().m_currentComboSkillMsgSend = false;
            }

            // Attacks use a reach distance of 1, where Idle uses 0.01.
            m_Obj.m_ReachTargetDist = 1f;
        }

        m_Obj.AddAICmd(this);
    }
    
    public ObjMonster m_Target;

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_AIMac.ChangeState(1);

        m_Obj.ProcAICmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
