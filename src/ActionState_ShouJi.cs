/// <summary>
/// 受击 (state 15): DoShouJi on entry, OnShouJi every tick.
/// </summary>
public class ActionState_ShouJi : ActionState
{
    public ActionState_ShouJi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 15;
    }

    public override void EnterState()
    {
        m_Obj.DoShouJi();
    }

    public override void Excute()
    {
        m_Obj.OnShouJi();
    }
}
