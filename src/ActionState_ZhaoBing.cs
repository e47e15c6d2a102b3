/// <summary>
/// 召兵 (state 61): DoZhaoBing on entry, OnZhaoBing every tick.
/// </summary>
public class ActionState_ZhaoBing : ActionState
{
    public ActionState_ZhaoBing(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 61;
    }

    public override void EnterState()
    {
        m_Obj.DoZhaoBing();
    }

    public override void Excute()
    {
        m_Obj.OnZhaoBing();
    }
}
