using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景对象管理
/// The objects of the world (player, other players, monsters and NPCs, soldiers, clones): each
/// joins when it is made and leaves when destroyed. Ticked in the game state; leaving a scene
/// destroys all but the player.
/// </summary>
public class ObjManager
{
    static ObjManager m_Instance;

    public List<MyObj> m_ObjArray = new List<MyObj>();

    // 打坐时周围不能有怪物和NPC的距离
    float m_fDaZuoDistance = 5f;

    // Where the player stood and how many objects there were at the last tick.
    Vector3 m_MePos;
    int m_ObjCount;

    public static ObjManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new ObjManager();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_ObjArray.Clear();
    }

    public void AddObj(MyObj obj)
    {
        if (!m_ObjArray.Contains(obj))
        {
            m_ObjArray.Add(obj);
        }
    }

    public void RemoveObj(MyObj obj)
    {
        m_ObjArray.Remove(obj);
    }

    /// <summary>
    /// Objects made or destroyed during the tick are seen from the next one. Once the player has
    /// moved, or objects came or went, the monster arrow sorts its lists again.
    /// </summary>
    public void Tick()
    {
        foreach (MyObj obj in m_ObjArray.ToArray())
        {
            if (m_ObjArray.Contains(obj))
            {
                obj.Tick();
            }
        }
        ObjMe me = GameMain.m_sGameMain.m_Me;
        if (me != null && (me.GetPosition() != m_MePos || m_ObjArray.Count != m_ObjCount))
        {
            m_MePos = me.GetPosition();
            m_ObjCount = m_ObjArray.Count;
            MonsterDirGuideManger.Get().m_bIsNeedSort = true;
        }
    }

    /// <summary>
    /// Destroys every object of the scene except the player.
    /// </summary>
    public void Clear()
    {
        foreach (MyObj obj in m_ObjArray.ToArray())
        {
            if (obj == GameMain.m_sGameMain.m_Me)
            {
                continue;
            }
            obj.Destroy();
            m_ObjArray.Remove(obj);
        }
    }

    /// <summary>
    /// Null when no object has the GUID; 0 is no object.
    /// </summary>
    public MyObj GetObjByGUID(long guid)
    {
        if (guid == 0L)
        {
            return null;
        }

        foreach (MyObj obj in m_ObjArray)
        {
            if (obj.GetGUID() == guid)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// The first monster or NPC with this NPC id, or null.
    /// </summary>
    public ObjMonster GetNpcByNpcID(int npcID)
    {
        foreach (MyObj obj in m_ObjArray)
        {
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && obj.GetNPCID() == npcID)
            {
                return obj as ObjMonster;
            }
        }
        return null;
    }

    /// <summary>
    /// The player can sit down to meditate when alive and no living monster or NPC stands within
    /// m_fDaZuoDistance, where the clone would be left.
    /// </summary>
    public bool IsDaZuoAble()
    {
        ObjMe me = GameMain.m_sGameMain.m_Me;
        if (me == null || me.IsDead())
        {
            return false;
        }

        Vector3 pos = me.GetPosition();
        foreach (MyObj obj in m_ObjArray)
        {
            if (obj.GetObjType() != OBJ_TYPE.OBJ_TYPE_MONSTER || obj.IsDead())
            {
                continue;
            }
            if (Vector3.Distance(obj.GetPosition(), pos) < m_fDaZuoDistance)
            {
                return false;
            }
        }
        return true;
    }
}
