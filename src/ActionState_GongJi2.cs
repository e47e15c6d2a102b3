/// <summary>
/// 攻击2 (state 17): DoGongJi2 on entry, OnGongJi2 every tick.
/// </summary>
public class ActionState_GongJi2 : ActionState
{
    public ActionState_GongJi2(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 17;
    }

    public override void EnterState()
    {
        m_Obj.DoGongJi2();
    }

    public override void Excute()
    {
        m_Obj.OnGongJi2();
    }
}
