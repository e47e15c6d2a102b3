/// <summary>
/// 神魂聚集 (state 50): DoShenHunJuJi on entry, OnShenHunJuJi every tick.
/// </summary>
public class ActionState_ShenHunJuJi : ActionState
{
    public ActionState_ShenHunJuJi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 50;
    }

    public override void EnterState()
    {
        m_Obj.DoShenHunJuJi();
    }

    public override void Excute()
    {
        m_Obj.OnShenHunJuJi();
    }
}
