/// <summary>
/// 警戒 (state 14): DoJingJie on entry, OnJingJie every tick.
/// </summary>
public class ActionState_JingJie : ActionState
{
    public ActionState_JingJie(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 14;
    }

    public override void EnterState()
    {
        m_Obj.DoJingJie();
    }

    public override void Excute()
    {
        m_Obj.OnJingJie();
    }
}
