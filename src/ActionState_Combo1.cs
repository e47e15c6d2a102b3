/// <summary>
/// 连击1 (state 40): DoCombo1 on entry, OnCombo1 every tick.
/// </summary>
public class ActionState_Combo1 : ActionState
{
    public ActionState_Combo1(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 40;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo1();
    }

    public override void Excute()
    {
        m_Obj.OnCombo1();
    }
}
