/// <summary>
/// A unit of work that is executed later: by CommondManager each tick, or by the object queue it
/// was given to.
/// </summary>
public class Commond
{
    public COMMOND_TYPE m_CommondType = COMMOND_TYPE.NORMAL;

    public virtual COMMOND_EXC_TYPE Excute()
    {
        return COMMOND_EXC_TYPE.EXC_TYPE_OK;
    }
}
