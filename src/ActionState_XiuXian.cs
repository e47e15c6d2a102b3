/// <summary>
/// 休闲 (state 1): DoXiuXian on entry, OnXiuXian every tick.
/// </summary>
public class ActionState_XiuXian : ActionState
{
    public ActionState_XiuXian(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 1;
    }

    public override void EnterState()
    {
        m_Obj.DoXiuXian();
    }

    public override void Excute()
    {
        m_Obj.OnXiuXian();
    }
}
