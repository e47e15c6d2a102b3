/*
 * An ultimate-skill command. Creating it registers it with its object. If IsCanExecute allows,
 * Excute moves the object's state machine to state 64 and then hands itself to ProcActCmd.
 */
using UnityEngine;

// 大招：海纳天地
public class ObjActionCommond_HaiNaTianDi : ObjActionCommond
{
    public ObjActionCommond_HaiNaTianDi(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(64);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
