/// <summary>
/// 施法 (state 20): DoShiFa on entry, OnShiFa every tick.
/// </summary>
public class ActionState_ShiFa : ActionState
{
    public ActionState_ShiFa(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 20;
    }

    public override void EnterState()
    {
        m_Obj.DoShiFa();
    }

    public override void Excute()
    {
        m_Obj.OnShiFa();
    }
}
