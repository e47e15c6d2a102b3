/// <summary>
/// 跑步 (state 12): DoPaoBu on entry, OnPaoBu every tick.
/// </summary>
public class ActionState_PaoBu : ActionState
{
    public ActionState_PaoBu(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 12;
    }

    public override void EnterState()
    {
        m_Obj.DoPaoBu();
    }

    public override void Excute()
    {
        m_Obj.OnPaoBu();
    }
}
