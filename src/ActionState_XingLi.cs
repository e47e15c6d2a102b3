/// <summary>
/// 行礼 (state 7): DoXingLi on entry, OnXingLi every tick.
/// </summary>
public class ActionState_XingLi : ActionState
{
    public ActionState_XingLi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 7;
    }

    public override void EnterState()
    {
        m_Obj.DoXingLi();
    }

    public override void Excute()
    {
        m_Obj.OnXingLi();
    }
}
