/// <summary>
/// 苍雷破 (state 34): DoCangLeiPo on entry, OnCangLeiPo every tick.
/// </summary>
public class ActionState_CangLeiPo : ActionState
{
    public ActionState_CangLeiPo(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 34;
    }

    public override void EnterState()
    {
        m_Obj.DoCangLeiPo();
    }

    public override void Excute()
    {
        m_Obj.OnCangLeiPo();
    }
}
