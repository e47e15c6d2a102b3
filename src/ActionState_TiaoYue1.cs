/// <summary>
/// 跳跃1 (state 3): DoTiaoYue1 on entry, OnTiaoYue1 every tick.
/// </summary>
public class ActionState_TiaoYue1 : ActionState
{
    public ActionState_TiaoYue1(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 3;
    }

    public override void EnterState()
    {
        m_Obj.DoTiaoYue1();
    }

    public override void Excute()
    {
        m_Obj.OnTiaoYue1();
    }
}
