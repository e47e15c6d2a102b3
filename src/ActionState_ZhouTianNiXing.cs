/// <summary>
/// 周天逆行 (state 30): DoZhouTianNiXing on entry, OnZhouTianNiXing every tick.
/// </summary>
public class ActionState_ZhouTianNiXing : ActionState
{
    public ActionState_ZhouTianNiXing(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 30;
    }

    public override void EnterState()
    {
        m_Obj.DoZhouTianNiXing();
    }

    public override void Excute()
    {
        m_Obj.OnZhouTianNiXing();
    }
}
