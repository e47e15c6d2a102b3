/// <summary>
/// 幻灭杀 (state 26): DoHuanMieSha on entry, OnHuanMieSha every tick.
/// </summary>
public class ActionState_HuanMieSha : ActionState
{
    public ActionState_HuanMieSha(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 26;
    }

    public override void EnterState()
    {
        m_Obj.DoHuanMieSha();
    }

    public override void Excute()
    {
        m_Obj.OnHuanMieSha();
    }
}
