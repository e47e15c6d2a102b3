/// <summary>
/// 跳跃3:震动 (state 5): DoTiaoYue3 on entry, OnTiaoYue3 every tick.
/// </summary>
public class ActionState_TiaoYue3 : ActionState
{
    public ActionState_TiaoYue3(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 5;
    }

    public override void EnterState()
    {
        m_Obj.DoTiaoYue3();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue3();
    }
}
