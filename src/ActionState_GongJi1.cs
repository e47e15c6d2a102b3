/// <summary>
/// 攻击1 (state 16): DoGongJi1 on entry, OnGongJi1 every tick.
/// </summary>
public class ActionState_GongJi1 : ActionState
{
    public ActionState_GongJi1(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 16;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi1();
    }

    public override void Excute()
    {
        m_Obj.OnGongJi1();
    }
}
