/// <summary>
/// 大招：九天雷动 (state 37): DoJiuTianLeiDong on entry, OnJiuTianLeiDong every tick.
/// </summary>
public class ActionState_JiuTianLeiDong : ActionState
{
    public ActionState_JiuTianLeiDong(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 37;
    }

    public override void EnterState()
    {
        m_Obj.DoJiuTianLeiDong();
    }

    public override void Excute()
    {
        m_Obj.OnJiuTianLeiDong();
    }
}
