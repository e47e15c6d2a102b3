/// <summary>
/// 悬壶济世 (state 39): DoXuanHuJiShi on entry, OnXuanHuJiShi every tick.
/// </summary>
public class ActionState_XuanHuJiShi : ActionState
{
    public ActionState_XuanHuJiShi(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 39;
    }

    public override void EnterState()
    {
        m_Obj.DoXuanHuJiShi();
    }

    public override void Excute()
    {
        m_Obj.OnXuanHuJiShi();
    }
}
