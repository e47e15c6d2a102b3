/// <summary>
/// 烟波镜影 (state 29): DoYanBoJingYing on entry, OnYanBoJingYing every tick.
/// </summary>
public class ActionState_YanBoJingYing : ActionState
{
    public ActionState_YanBoJingYing(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 29;
    }

    public override void EnterState()
    {
        m_Obj.DoYanBoJingYing();
    }

    public override void Excute()
    {
        m_Obj.OnYanBoJingYing();
    }
}
