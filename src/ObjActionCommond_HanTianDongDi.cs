/*
 * An ultimate-skill command. Creating it registers it with its object. When it can run, Excute
 * moves the state machine to state 62, calls ProcActCmd and returns OK; otherwise it returns FAIL.
 */
using UnityEngine;

// 大招：寒天动地
public class ObjActionCommond_HanTianDongDi : ObjActionCommond
{
    public ObjActionCommond_HanTianDongDi(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(62);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
