using System.Collections.Generic;

/// <summary>
/// Runs the registered commands once per tick; a command that succeeds is done and leaves.
/// It works before Init, and Init keeps what is pending.
/// </summary>
public class CommondManager
{
    static CommondManager m_Instance;

    List<Commond> m_List = new List<Commond>();

    public static CommondManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new CommondManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// The list is there from the start; what is pending stays, so Init may run more than once.
    /// </summary>
    public void Init()
    {
    }

    public void AddCommond(Commond cmd)
    {
        m_List.Add(cmd);
    }

    public void DellCommond(Commond cmd)
    {
        m_List.Remove(cmd);
    }

    public void Clear(COMMOND_TYPE type)
    {
        m_List.RemoveAll(cmd => cmd.m_CommondType == type);
    }

    /// <summary>
    /// Commands added during this tick wait for the next one. A command that throws is dropped, so
    /// its error is not repeated every tick.
    /// </summary>
    public void Tick()
    {
        foreach (Commond cmd in m_List.ToArray())
        {
            if (!m_List.Contains(cmd))
            {
                continue;
            }
            bool done = false, threw = true;
            try
            {
                done = cmd.Excute() == COMMOND_EXC_TYPE.EXC_TYPE_OK;
                threw = false;
            }
            finally
            {
                if (done || threw)
                {
                    m_List.Remove(cmd);
                }
            }
        }
    }
}
