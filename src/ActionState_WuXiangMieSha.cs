/// <summary>
/// 无相灭杀 (state 48): DoWuXiangMieSha on entry, OnWuXiangMieSha every tick.
/// </summary>
public class ActionState_WuXiangMieSha : ActionState
{
    public ActionState_WuXiangMieSha(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 48;
    }

    public override void EnterState()
    {
        m_Obj.DoWuXiangMieSha();
    }

    public override void Excute()
    {
        m_Obj.OnWuXiangMieSha();
    }
}
