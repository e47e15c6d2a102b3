/// <summary>
/// 挑衅 (state 8): DoTiaoXin on entry, OnTiaoXin every tick.
/// </summary>
public class ActionState_TiaoXin : ActionState
{
    public ActionState_TiaoXin(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 8;
    }

    public override void EnterState()
    {
        m_Obj.DoTiaoXin();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoXin();
    }
}
