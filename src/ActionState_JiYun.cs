/// <summary>
/// 击晕 (state 21): DoJiYun on entry, OnJiYun every tick.
/// </summary>
public class ActionState_JiYun : ActionState
{
    public ActionState_JiYun(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 21;
    }

    public override void EnterState()
    {
        m_Obj.DoJiYun();
    }

    public override void Excute()
    {
        m_Obj.OnJiYun();
    }
}
