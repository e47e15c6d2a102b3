/// <summary>
/// 回春 (state 66): DoHuiChun on entry, OnHuiChun every tick.
/// </summary>
public class ActionState_HuiChun : ActionState
{
    public ActionState_HuiChun(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 66;
    }

    public override void EnterState()
    {
        m_Obj.DoHuiChun();
    }

    public override void Excute()
    {
        m_Obj.OnHuiChun();
    }
}
