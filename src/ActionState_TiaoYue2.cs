/// <summary>
/// 跳跃2 (state 4): DoTiaoYue2 on entry, OnTiaoYue2 every tick.
/// </summary>
public class ActionState_TiaoYue2 : ActionState
{
    public ActionState_TiaoYue2(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 4;
    }

    public override void EnterState()
    {
        m_Obj.DoTiaoYue2();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue2();
    }
}
