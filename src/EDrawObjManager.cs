using System.Collections.Generic;

/// <summary>
/// Keeps every live draw object (each registers itself when made; one whose GameObject has been
/// destroyed is dropped) and ticks them for the engine.
/// </summary>
public class EDrawObjManager
{
    static EDrawObjManager m_Instance;

    List<EDrawObj> m_DrawObjList = new List<EDrawObj>();

    public static EDrawObjManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new EDrawObjManager();
        }
        return m_Instance;
    }

    public void Add(EDrawObj obj)
    {
        m_DrawObjList.Add(obj);
    }

    public void Tick()
    {
        m_DrawObjList.RemoveAll(obj => obj.m_Obj == null);
        foreach (EDrawObj obj in m_DrawObjList.ToArray())
        {
            if (obj.m_Obj != null)
            {
                obj.Tick();
            }
        }
    }

    /// <summary>
    /// On entering the game scene: every object is put on the scene's ground.
    /// </summary>
    public void InitPosition()
    {
        m_DrawObjList.RemoveAll(obj => obj.m_Obj == null);
        foreach (EDrawObj obj in m_DrawObjList.ToArray())
        {
            obj.PlaceOnGround();
        }
    }
}
