/// <summary>
/// 天地崩坏 (state 49): DoTianDiBengHuai on entry, OnTianDiBengHuai every tick.
/// </summary>
public class ActionState_TianDiBengHuai : ActionState
{
    public ActionState_TianDiBengHuai(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 49;
    }

    public override void EnterState()
    {
        m_Obj.DoTianDiBengHuai();
    }

    public override void Excute()
    {
        m_Obj.OnTianDiBengHuai();
    }
}
