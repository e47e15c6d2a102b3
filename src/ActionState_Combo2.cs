/// <summary>
/// 连击2 (state 42): DoCombo2 on entry, OnCombo2 every tick.
/// </summary>
public class ActionState_Combo2 : ActionState
{
    public ActionState_Combo2(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 42;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo2();
    }

    public override void Excute()
    {
        m_Obj.OnCombo2();
    }
}
