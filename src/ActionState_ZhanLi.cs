/// <summary>
/// 站立 (state 0): DoZhanLi on entry, OnZhanLi every tick.
/// </summary>
public class ActionState_ZhanLi : ActionState
{
    public ActionState_ZhanLi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 0;
    }

    public override void EnterState()
    {
        m_Obj.DoZhanLi();
    }

    public override void Excute()
    {
        m_Obj.OnZhanLi();
    }
}
