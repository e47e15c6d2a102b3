/*
 * Holds the action commands that drive a MyObj's state machine. Constructing any subclass
 * registers it through AddActCmd, so creating the object is enough to queue it. On Excute, most
 * subclasses first ask IsCanExecute and return EXC_TYPE_FAIL without touching m_StateMac or
 * calling ProcActCmd. Otherwise they switch m_StateMac to a fixed state number and pass themselves
 * to ProcActCmd, in that order. A few clear the current state first, a few skip the gate, and the
 * death command does its state work in its constructor.
 */
using UnityEngine;

public class ObjActionCommond : Commond
{
    public MyObj m_Obj;
    public ObjActionCommond()
    {
        m_CommondType = COMMOND_TYPE.ACTION;
    }
    /// <summary>
    /// The base Excute only reports success. The base constructor sets the command type but, unlike
    /// every subclass, does not call AddActCmd.
    /// </summary>
    public override COMMOND_EXC_TYPE Excute()
    {
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
    /// <summary>
    /// This is the one gate shared by the subclasses: it returns true unless m_Obj.m_bSkillMove is
    /// set, so any gated action requested during a skill move fails.
    /// </summary>
    public bool IsCanExecute()
    {
        if (m_Obj.m_bSkillMove)
        {
            return false;
        }
        return true;
    }
}

public class ObjActionCommond_ZhanLi : ObjActionCommond
{
    public ObjActionCommond_ZhanLi(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        // The state change comes before ProcActCmd, so the owner handles the command with state 0
        // already entered.
        m_Obj.m_StateMac.ChangeState(0);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Follows the same gated pattern with state 1.
/// </summary>
public class ObjActionCommond_XiuXian : ObjActionCommond
{
    public ObjActionCommond_XiuXian(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(1);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Spelled ObjActionCommand, yet it derives from ObjActionCommond like the rest; it uses state 2.
/// </summary>
public class ObjActionCommand_GuiBai : ObjActionCommond
{
    public ObjActionCommand_GuiBai(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(2);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// TiaoYue1, TiaoYue2 and TiaoYue3 differ only in their consecutive states 3, 4 and 5.
/// </summary>
public class ObjActionCommond_TiaoYue1 : ObjActionCommond
{
    public ObjActionCommond_TiaoYue1(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(3);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_TiaoYue2 : ObjActionCommond
{
    public ObjActionCommond_TiaoYue2(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(4);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_TiaoYue3 : ObjActionCommond
{
    public ObjActionCommond_TiaoYue3(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(5);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Uses gated state 6.
/// </summary>
public class ObjActionCommond_CaiJi : ObjActionCommond
{
    public ObjActionCommond_CaiJi(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(6);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_ZhaoBing : ObjActionCommond
{
    public ObjActionCommond_ZhaoBing(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }
    
    public override COMMOND_EXC_TYPE Excute()
    {
        // Excute never calls IsCanExecute here, so state 61 is entered and ProcActCmd runs even
        // while m_bSkillMove is set.
        m_Obj.m_StateMac.ChangeState(61);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Uses gated state 7.
/// </summary>
public class ObjActionCommond_XingLi : ObjActionCommond
{
    public ObjActionCommond_XingLi(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(7);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Uses gated state 8.
/// </summary>
public class ObjActionCommond_TiaoXin : ObjActionCommond
{
    public ObjActionCommond_TiaoXin(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(8);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// DaZuo1, DaZuo2 and DaZuo3 use the consecutive states 9, 10 and 11, all behind the same gate.
/// </summary>
public class ObjActionCommond_DaZuo1 : ObjActionCommond
{
    public ObjActionCommond_DaZuo1(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(9);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_DaZuo2 : ObjActionCommond
{
    public ObjActionCommond_DaZuo2(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(10);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_DaZuo3 : ObjActionCommond
{
    public ObjActionCommond_DaZuo3(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(11);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_PaoBu : ObjActionCommond
{
    public ObjActionCommond_PaoBu(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        // Picks the state from the owner's AI state: 13 while GetAIState() is STATE_RIDE, and 12
        // otherwise. The gate is checked first, so a skill move blocks both.
        if (m_Obj.GetAIState() == OBJ_AI_STATE.STATE_RIDE)
        {
            m_Obj.m_StateMac.ChangeState(13);
        }
        else
        {
            m_Obj.m_StateMac.ChangeState(12);
        }

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// Uses gated state 14.
/// </summary>
public class ObjActionCommond_JingJie : ObjActionCommond
{
    public ObjActionCommond_JingJie(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(14);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_ShouJi : ObjActionCommond
{
    public ObjActionCommond_ShouJi(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        // ClearCurrentState runs before ChangeState(15). The three GongJi commands do the same
        // with 16, 17 and 18, while most other commands call ChangeState alone.
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(15);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_GongJi1 : ObjActionCommond
{
    public ObjActionCommond_GongJi1(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(16);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_GongJi2 : ObjActionCommond
{
    public ObjActionCommond_GongJi2(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }
    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(17);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_GongJi3 : ObjActionCommond
{
    public ObjActionCommond_GongJi3(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }
    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(18);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

/// <summary>
/// JiDao, ShiFa and JiYun follow the plain gated pattern with states 19, 20 and 21.
/// </summary>
public class ObjActionCommond_JiDao : ObjActionCommond
{
    public ObjActionCommond_JiDao(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(19);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_ShiFa : ObjActionCommond
{
    public ObjActionCommond_ShiFa(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(20);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

public class ObjActionCommond_JiYun : ObjActionCommond
{
    public ObjActionCommond_JiYun(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(21);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 死亡
public class ObjActionCommond_SiWang : ObjActionCommond
{
    public ObjActionCommond_SiWang(MyObj Obj)
    {
        m_Obj = Obj;
        // ClearActCmd runs before AddActCmd, so this command is not cleared along with the earlier
        // actions; the AI queue is cleared as well.
        m_Obj.ClearActCmd();
        m_Obj.AddActCmd(this);
        m_Obj.ClearAICmd();

        // The dead flag and state 22 are set at construction, not in Excute, so they take effect
        // even if Excute later fails the m_bSkillMove gate.
        m_Obj.m_IsDead = true;

        m_Obj.m_StateMac.ChangeState(22);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }

        // Only hands the command to ProcActCmd, since the state was already changed in the
        // constructor.
        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 走路
public class ObjActionCommond_ZouLu : ObjActionCommond
{
    /// <summary>
    /// Uses gated state 23.
    /// </summary>
    public ObjActionCommond_ZouLu(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }
    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(23);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招一
public class ObjActionCommond_FengYingJianLan : ObjActionCommond
{
    /// <summary>
    /// The seven numbered ultimate commands that follow use states 24 to 30 in order, all gated;
    /// the last two are spelled ObjActionCommand.
    /// </summary>
    public ObjActionCommond_FengYingJianLan(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(24);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招二
public class ObjActionCommond_JueYingZhan : ObjActionCommond
{
    public ObjActionCommond_JueYingZhan(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(25);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招三
public class ObjActionCommond_HuanMieSha : ObjActionCommond
{
    public ObjActionCommond_HuanMieSha(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(26);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招四
public class ObjActionCommond_JianQiZongHeng : ObjActionCommond
{
    public ObjActionCommond_JianQiZongHeng(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(27);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招五
public class ObjActionCommond_ShiPoTianJing : ObjActionCommond
{
    public ObjActionCommond_ShiPoTianJing(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(28);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招六
public class ObjActionCommand_YanBoJingYing : ObjActionCommond
{
    public ObjActionCommand_YanBoJingYing(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(29);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招七
public class ObjActionCommand_ZhouTianNiXing : ObjActionCommond
{
    public ObjActionCommand_ZhouTianNiXing(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(30);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 猴：主发归元
public class ObjActionCommand_ZhuFaGuiYuan : ObjActionCommond
{
    /// <summary>
    /// ZhuFaGuiYuan and TianRenHeYi use gated states 31 and 32.
    /// </summary>
    public ObjActionCommand_ZhuFaGuiYuan(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(31);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 猴：天人合一
public class ObjActionCommand_TianRenHeYi : ObjActionCommond
{
    public ObjActionCommand_TianRenHeYi(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        if (!IsCanExecute())
        {
            return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
        }
        m_Obj.m_StateMac.ChangeState(32);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 腮头鸟：苍雷破
public class ObjActionCommand_CangLeiPo : ObjActionCommond
{
    public ObjActionCommand_CangLeiPo(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    /// <summary>
    /// CangLeiPo, SanWeiZhenHuo and YuJianShu skip IsCanExecute and always clear the current state
    /// before entering 34, 35 and 36, so they also run during a skill move.
    /// </summary>
    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(34);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 腮头鸟：三味真火
public class ObjActionCommand_SanWeiZhenHuo : ObjActionCommond
{
    public ObjActionCommand_SanWeiZhenHuo(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(35);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 腮头鸟：羽剑蔽日
public class ObjActionCommand_YuJianShu : ObjActionCommond
{
    public ObjActionCommand_YuJianShu(MyObj Obj)
    {
        m_Obj = Obj;
        m_Obj.AddActCmd(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        m_Obj.m_StateMac.ClearCurrentState();
        m_Obj.m_StateMac.ChangeState(36);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 大招：九天雷动
public class ObjActionCommond_JiuTianLeiDong : ObjActionCommond
{
    /// <summary>
    /// Uses gated state 37.
    /// </summary>
    public ObjActionCommond_JiuTianLeiDong(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(37);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 点药
public class ObjActionCommand_DianYao : ObjActionCommond
{
    /// <summary>
    /// Uses gated state 38.
    /// </summary>
    public ObjActionCommand_DianYao(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(38);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 说话
public class ObjActionCommand_Talk : ObjActionCommond
{
    /// <summary>
    /// Uses state 33, which sits between TianRenHeYi's 32 and CangLeiPo's 34 rather than following
    /// DianYao's 38.
    /// </summary>
    public ObjActionCommand_Talk(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(33);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 连击1
public class ObjActionCommand_Combo1 : ObjActionCommond
{
    /// <summary>
    /// Uses gated state 40.
    /// </summary>
    public ObjActionCommand_Combo1(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(40);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}

// 连击1 后
public class ObjActionCommand_Combo1_Post : ObjActionCommond
{
    /// <summary>
    /// Uses gated state 41, the number after Combo1's 40.
    /// </summary>
    public ObjActionCommand_Combo1_Post(MyObj obj)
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
        m_Obj.m_StateMac.ChangeState(41);

        m_Obj.ProcActCmd(this);
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
