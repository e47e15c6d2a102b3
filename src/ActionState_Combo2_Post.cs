/// <summary>
/// 连击2 后 (state 43): DoCombo2Post on entry, OnCombo2Post every tick.
/// </summary>
public class ActionState_Combo2_Post : ActionState
{
    public ActionState_Combo2_Post(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 43;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo2Post();
    }

    public override void Excute()
    {
        m_Obj.OnCombo2Post();
    }
}
