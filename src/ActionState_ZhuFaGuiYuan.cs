/// <summary>
/// 诸法归元 (state 31): DoZhuFaGuiYuan on entry, OnZhuFaGuiYuan every tick.
/// </summary>
public class ActionState_ZhuFaGuiYuan : ActionState
{
    public ActionState_ZhuFaGuiYuan(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 31;
    }

    public override void EnterState()
    {
        m_Obj.DoZhuFaGuiYuan();
    }

    public override void Excute()
    {
        m_Obj.OnZhuFaGuiYuan();
    }
}
