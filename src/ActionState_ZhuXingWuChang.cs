/// <summary>
/// 诸行无常 (state 51): DoZhuXingWuChang on entry, OnZhuXingWuChang every tick.
/// </summary>
public class ActionState_ZhuXingWuChang : ActionState
{
    public ActionState_ZhuXingWuChang(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 51;
    }

    public override void EnterState()
    {
        m_Obj.DoZhuXingWuChang();
    }

    public override void Excute()
    {
        m_Obj.OnZhuXingWuChang();
    }
}
