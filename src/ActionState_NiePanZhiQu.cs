/// <summary>
/// 涅磐之曲 (state 65): DoNiePanZhiQu on entry, OnNiePanZhiQu every tick.
/// </summary>
public class ActionState_NiePanZhiQu : ActionState
{
    public ActionState_NiePanZhiQu(MyObj Obj)
    {
        m_Obj = Obj;
        m_StateType = 65;
    }

    public override void EnterState()
    {
        m_Obj.DoNiePanZhiQu();
    }

    public override void Excute()
    {
        m_Obj.OnNiePanZhiQu();
    }
}
