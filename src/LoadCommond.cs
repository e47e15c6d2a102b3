/// <summary>
/// Polls a function once per CommondManager tick, from the next tick on, until it returns true.
/// Made, it registers itself.
/// </summary>
public class LoadCommond : Commond
{
    LoadFunc m_Func;
    LoadFuncWithArg m_FuncWithArg;
    object m_Arg;

    public LoadCommond(LoadFunc func)
    {
        m_CommondType = COMMOND_TYPE.LOAD;
        m_Func = func;
        CommondManager.Get().AddCommond(this);
    }

    public LoadCommond(LoadFuncWithArg func, object arg)
    {
        m_CommondType = COMMOND_TYPE.LOAD;
        m_FuncWithArg = func;
        m_Arg = arg;
        CommondManager.Get().AddCommond(this);
    }

    public override COMMOND_EXC_TYPE Excute()
    {
        bool done = m_Func != null ? m_Func() : m_FuncWithArg(m_Arg);
        return done ? COMMOND_EXC_TYPE.EXC_TYPE_OK : COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
    }
}
