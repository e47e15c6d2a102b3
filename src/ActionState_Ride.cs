/// <summary>
/// 骑乘 (state 13, running while the AI rides): the flying clip (DoFeiXing) on entry, OnRide every tick.
/// </summary>
public class ActionState_Ride : ActionState
{
    public ActionState_Ride(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 13;
    }

    public override void EnterState()
    {
        m_Obj.DoFeiXing();
    }

    public override void Excute()
    {
        m_Obj.OnRide();
    }
}
