/// <summary>
/// 连击3 后 (state 45): DoCombo3Post on entry, OnCombo3Post every tick.
/// </summary>
public class ActionState_Combo3_Post : ActionState
{
    public ActionState_Combo3_Post(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 45;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo3Post();
    }

    public override void Excute()
    {
        m_Obj.OnCombo3Post();
    }
}
