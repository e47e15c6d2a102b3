/// <summary>
/// 死亡 (state 22): DoSiWang on entry, OnSiWang every tick.
/// </summary>
public class ActionState_SiWang : ActionState
{
    public ActionState_SiWang(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 22;
    }

    public override void EnterState()
    {
        m_Obj.DoSiWang();
    }

    public override void Excute()
    {
        m_Obj.OnSiWang();
    }
}
