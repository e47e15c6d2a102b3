/// <summary>
/// 大招：风影剑岚 (state 24): DoFengYingJianLan on entry, OnFengYingJianLan every tick.
/// </summary>
public class ActionState_FengYingJianLan : ActionState
{
    public ActionState_FengYingJianLan(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 24;
    }

    public override void EnterState()
    {
        m_Obj.DoFengYingJianLan();
    }

    public override void Excute()
    {
        m_Obj.OnFengYingJianLan();
    }
}
