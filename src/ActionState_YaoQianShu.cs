/// <summary>
/// 摇钱树 (state 67): DoYaoQianShu on entry, OnYaoQianShu every tick.
/// </summary>
public class ActionState_YaoQianShu : ActionState
{
    public ActionState_YaoQianShu(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 67;
    }

    public override void EnterState()
    {
        m_Obj.DoYaoQianShu();
    }

    public override void Excute()
    {
        m_Obj.OnYaoQianShu();
    }
}
