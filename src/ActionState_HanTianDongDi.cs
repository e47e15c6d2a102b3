/// <summary>
/// 寒天动地 (state 62): DoHanTianDongDi on entry, OnHanTianDongDi every tick.
/// </summary>
public class ActionState_HanTianDongDi : ActionState
{
    public ActionState_HanTianDongDi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 62;
    }

    public override void EnterState()
    {
        m_Obj.DoHanTianDongDi();
    }

    public override void Excute()
    {
        m_Obj.OnHanTianDongDi();
    }
}
