/// <summary>
/// 金刚不坏 (state 46): DoJinGangBuHuai on entry, OnJinGangBuHuai every tick.
/// </summary>
public class ActionState_JinGangBuHuai : ActionState
{
    public ActionState_JinGangBuHuai(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 46;
    }

    public override void EnterState()
    {
        m_Obj.DoJinGangBuHuai();
    }

    public override void Excute()
    {
        m_Obj.OnJinGangBuHuai();
    }
}
