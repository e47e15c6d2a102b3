/*
 * A combo action command. Creating it registers it with its object. Excute, when IsCanExecute
 * allows, switches the state machine to state 44 and reports the command as processed.
 */
using UnityEngine;

// 连击3
public class ObjActionCommand_Combo3 : ObjActionCommond
{
    public ObjActionCommand_Combo3(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(44);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
