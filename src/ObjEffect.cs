using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An effect that plays out over time as an object of its own: started, it runs through the run
/// state (DoPaoBu once, then OnPaoBu every tick) until it destroys itself. m_FireObj is the object
/// it comes from, m_TargetObj or m_TargetPos where it goes; m_StartWithEffect false plays it
/// without visuals. The engine ticks every effect made and not yet destroyed.
/// </summary>
public class ObjEffect : MyObj
{
    /// <summary>
    /// One prototype of each skill effect, by name (the class name after "ObjEffect_"); a skill
    /// plays a Clone of it.
    /// </summary>
    public static Dictionary<string, ObjEffect> m_ObjEffectDic = new Dictionary<string, ObjEffect>();

    static List<ObjEffect> ms_EffectList = new List<ObjEffect>();

    public MyObj m_FireObj;
    public MyObj m_TargetObj;
    public Vector3 m_TargetPos;
    public EEffect m_Effect;
    public ETimer m_Timer = new ETimer();
    public bool m_StartWithEffect = true;

    /// <summary>
    /// Made, the effect is ticked by the engine until it is destroyed.
    /// </summary>
    public ObjEffect()
    {
        m_StateMac.RegState(new ActionState_PaoBu(this));
        ms_EffectList.Add(this);
    }

    public static void RegObjEffect()
    {
        Reg("232", new ObjEffect_232());
        Reg("233", new ObjEffect_233());
        Reg("8001", new ObjEffect_8001());
        Reg("8002", new ObjEffect_8002());
        Reg("CangLeiPo", new ObjEffect_CangLeiPo());
        Reg("DianYao", new ObjEffect_DianYao());
        Reg("HaiNaTianDi", new ObjEffect_HaiNaTianDi());
        Reg("HanTianDongDi", new ObjEffect_HanTianDongDi());
    }

    // A prototype only serves to be cloned: it is not ticked.
    static void Reg(string name, ObjEffect proto)
    {
        ms_EffectList.Remove(proto);
        proto.m_Timer.Destroy();
        m_ObjEffectDic[name] = proto;
    }

    public static void TickEffects()
    {
        foreach (ObjEffect effect in ms_EffectList.ToArray())
        {
            effect.Tick();
        }
    }

    public virtual ObjEffect Clone()
    {
        return new ObjEffect();
    }

    /// <summary>
    /// Whether to show the visuals; the subclass then queues its run.
    /// </summary>
    public virtual bool start(bool withEffect)
    {
        m_StartWithEffect = withEffect;
        return true;
    }

    /// <summary>
    /// Runs the queued run command, then the run state.
    /// </summary>
    public override void Tick()
    {
        RunState();
    }

    /// <summary>
    /// The effect moves to another object.
    /// </summary>
    public void ChangeOwner(MyObj obj)
    {
        m_FireObj = obj;
        if (m_Effect != null)
        {
            m_Effect.m_Owner = obj;
            m_Effect.Create();
        }
    }

    public override void Destroy()
    {
        if (m_Effect != null)
        {
            m_Effect.Destroy();
            m_Effect = null;
        }
        m_Timer.Destroy();
        ClearActCmd();
        ms_EffectList.Remove(this);
    }
}
