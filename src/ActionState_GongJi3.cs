/// <summary>
/// 攻击3 (state 18): DoGongJi3 on entry, OnGongJi3 every tick.
/// </summary>
public class ActionState_GongJi3 : ActionState
{
    public ActionState_GongJi3(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 18;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi3();
    }

    public override void Excute()
    {
        m_Obj.OnGongJi3();
    }
}
