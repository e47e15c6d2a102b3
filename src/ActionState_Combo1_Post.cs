/// <summary>
/// 连击1 后 (state 41): DoCombo1Post on entry, OnCombo1Post every tick.
/// </summary>
public class ActionState_Combo1_Post : ActionState
{
    public ActionState_Combo1_Post(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 41;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo1Post();
    }

    public override void Excute()
    {
        m_Obj.OnCombo1Post();
    }
}
