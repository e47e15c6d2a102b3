/// <summary>
/// 九死一生 (state 52): DoJiuSiYiSheng on entry, OnJiuSiYiSheng every tick.
/// </summary>
public class ActionState_JiuSiYiSheng : ActionState
{
    public ActionState_JiuSiYiSheng(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 52;
    }

    public override void EnterState()
    {
        m_Obj.DoJiuSiYiSheng();
    }

    public override void Excute()
    {
        m_Obj.OnJiuSiYiSheng();
    }
}
