/// <summary>
/// 连击3 (state 44): DoCombo3 on entry, OnCombo3 every tick.
/// </summary>
public class ActionState_Combo3 : ActionState
{
    public ActionState_Combo3(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 44;
    }

    public override void EnterState()
    {
        m_Obj.DoCombo3();
    }

    public override void Excute()
    {
        m_Obj.OnCombo3();
    }
}
