/// <summary>
/// 石破天惊 (state 28): DoShiPoTianJing on entry, OnShiPoTianJing every tick.
/// </summary>
public class ActionState_ShiPoTianJing : ActionState
{
    public ActionState_ShiPoTianJing(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 28;
    }

    public override void EnterState()
    {
        m_Obj.DoShiPoTianJing();
    }

    public override void Excute()
    {
        m_Obj.OnShiPoTianJing();
    }
}
