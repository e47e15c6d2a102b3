/// <summary>
/// 羽剑蔽日 (state 36): DoYuJianShu on entry, OnYuJianShu every tick.
/// </summary>
public class ActionState_YuJianShu : ActionState
{
    public ActionState_YuJianShu(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 36;
    }

    public override void EnterState()
    {
        m_Obj.DoYuJianShu();
    }

    public override void Excute()
    {
        m_Obj.OnYuJianShu();
    }
}
