/// <summary>
/// 一莲托生 (state 53): DoYiLianTuoSheng on entry, OnYiLianTuoSheng every tick.
/// </summary>
public class ActionState_YiLianTuoSheng : ActionState
{
    public ActionState_YiLianTuoSheng(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 53;
    }

    public override void EnterState()
    {
        m_Obj.DoYiLianTuoSheng();
    }

    public override void Excute()
    {
        m_Obj.OnYiLianTuoSheng();
    }
}
