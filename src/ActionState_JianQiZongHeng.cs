/// <summary>
/// 剑气纵横 (state 27): DoJianQiZongHeng on entry, OnJianQiZongHeng every tick.
/// </summary>
public class ActionState_JianQiZongHeng : ActionState
{
    public ActionState_JianQiZongHeng(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 27;
    }

    public override void EnterState()
    {
        m_Obj.DoJianQiZongHeng();
    }

    public override void Excute()
    {
        m_Obj.OnJianQiZongHeng();
    }
}
