/// <summary>
/// 跪拜 (state 2): DoGuiBai on entry, OnGuiBai every tick.
/// </summary>
public class ActionState_GuiBai : ActionState
{
    public ActionState_GuiBai(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 2;
    }

    public override void EnterState()
    {
        m_Obj.DoGuiBai();
    }

    public override void Excute()
    {
        m_Obj.OnGuiBai();
    }
}
