using System.Collections.Generic;

/// <summary>
/// Commands kept for when the next scene has been entered (a walk to a target there, a talk):
/// Excute runs each once, when the game scene is in, and forgets them.
/// </summary>
public class NextSceneCommondManager
{
    static NextSceneCommondManager m_Instance;

    List<Commond> m_List = new List<Commond>();

    public static NextSceneCommondManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new NextSceneCommondManager();
        }
        return m_Instance;
    }

    public void AddCommond(Commond cmd)
    {
        m_List.Add(cmd);
    }

    public void Excute()
    {
        Commond[] cmds = m_List.ToArray();
        m_List.Clear();
        foreach (Commond cmd in cmds)
        {
            cmd.Excute();
        }
    }
}
