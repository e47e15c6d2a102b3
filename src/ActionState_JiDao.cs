/// <summary>
/// 击倒 (state 19): DoJiDao on entry, OnJiDao every tick.
/// </summary>
public class ActionState_JiDao : ActionState
{
    public ActionState_JiDao(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 19;
    }

    public override void EnterState()
    {
        m_Obj.DoJiDao();
    }

    public override void Excute()
    {
        m_Obj.OnJiDao();
    }
}
