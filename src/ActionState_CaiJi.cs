/// <summary>
/// 采集 (state 6): DoCaiJi on entry, OnCaiJi every tick.
/// </summary>
public class ActionState_CaiJi : ActionState
{
    public ActionState_CaiJi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 6;
    }

    public override void EnterState()
    {
        m_Obj.DoCaiJi();
    }

    public override void Excute()
    {
        m_Obj.OnCaiJi();
    }
}
