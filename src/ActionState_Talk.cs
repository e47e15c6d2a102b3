/// <summary>
/// 交谈 (state 33): DoTalk on entry, OnTalk every tick, LeaveTalk on leaving.
/// </summary>
public class ActionState_Talk : ActionState
{
    public ActionState_Talk(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 33;
    }

    public override void EnterState()
    {
        m_Obj.DoTalk();
    }

    public override void Excute()
    {
        m_Obj.OnTalk();
    }

    public override void LeaveState()
    {
        m_Obj.LeaveTalk();
    }
}
