/// <summary>
/// 幻灭乱舞 (state 47): DoHuanMieLuanWu on entry, OnHuanMieLuanWu every tick.
/// </summary>
public class ActionState_HuanMieLuanWu : ActionState
{
    public ActionState_HuanMieLuanWu(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 47;
    }

    public override void EnterState()
    {
        m_Obj.DoHuanMieLuanWu();
    }

    public override void Excute()
    {
        m_Obj.OnHuanMieLuanWu();
    }
}
