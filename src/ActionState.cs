/// <summary>
/// 动作状态
/// A state of MyObj.m_StateMac: entering it calls the object's DoX (the clip and set-up of the
/// action), each tick in it calls OnX (when the action ends and what follows). m_StateType is
/// the fixed number that ObjActionCommond_X changes to.
/// </summary>
public class ActionState : StateBase
{
    public MyObj m_Obj;
}
