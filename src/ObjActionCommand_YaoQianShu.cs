using UnityEngine;

/// <summary>
/// 摇钱树: shaking the money tree. It holds the object as a skill move, so other actions wait
/// until the tree's script ends it (T48YaoQianShu: SetSkillMove(false) and stand).
/// </summary>
public class ObjActionCommand_YaoQianShu : ObjActionCommond
{
    public ObjActionCommand_YaoQianShu(MyObj obj)
    {
        m_Obj = obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(67);
        m_Obj.m_bSkillMove = true;

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
