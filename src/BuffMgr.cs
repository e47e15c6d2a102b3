/*
 * Singleton that keeps a list of BuffObj per MyObj in a Hashtable, capped at three buffs per
 * object. AddBuff resets an existing buff with the same id, or builds a new one from the "buff"
 * table's "motivation" and "disWhenDie" values and starts it. DelBuf destroys one buff or all of
 * an object's buffs, and removes the object's entry once its list is empty.
 */
using UnityEngine;
using System.Collections;
using System;

public class BuffMgr
{
    /// <summary>
    /// Limits distinct ids per object; resetting an id already held ignores the cap.
    /// </summary>
    private const int m_MaxBuffNum = 3 ;
    private Hashtable m_BuffTable;
    private static BuffMgr g_i = null;

    private BuffMgr()
    {
        m_BuffTable = new Hashtable();
    }

    public static BuffMgr GetInstance()
    {
        if (g_i == null)
            g_i = new BuffMgr();
        return g_i;
    }

    //add buff
    public bool AddBuff(MyObj obj, int id, int TimeSpan)
    {
        //首先判断object是否存在

        ArrayList objectInfo = null;
        // The first buff for an object creates its list.
        if (!m_BuffTable.ContainsKey(obj))
        {
            objectInfo = new ArrayList();
            m_BuffTable.Add(obj, objectInfo);
        }
        else
        {
            objectInfo = m_BuffTable[obj] as ArrayList;
        }
     
        int index = -1;
        for (int i = 0; i < objectInfo.Count; i++)
        {
            BuffObj buff = objectInfo[i] as BuffObj;
            if (buff.m_iBuffID == id)
            {
                index = i;
                break;
            }   
        }
        // A duplicate id restarts the existing buff and still returns true.
        if (index > -1)
        {
            BuffObj buff = objectInfo[index] as BuffObj;
            buff.Reset();
        }
        else
        {

            if (objectInfo.Count < m_MaxBuffNum)
            {
                Table buffTable = TableManager.Get().GetTableFrom("buff");
                BuffObj buff = new BuffObj(obj, id, Convert.ToInt32(buffTable.GetIniData(id.ToString(), "motivation")),
                    Convert.ToInt32(buffTable.GetIniData(id.ToString(), "disWhenDie")), TimeSpan);

                buff.Start();
                objectInfo.Add(buff);
                
            }
            else
            {
                // False means the object already holds three different buffs.
                return false;
            }
        }
        return true;
    }

    //delete buff
    public bool DelBuf(MyObj obj)
    {
        // The Hashtable indexer gives null for an unknown key, so that case returns false.
        ArrayList objectInfo = m_BuffTable[obj] as ArrayList;
        if (objectInfo == null)
            return false;
        for (int i = 0; i < objectInfo.Count; i++)
        {
            (objectInfo[i] as BuffObj).Destory();
        }

        m_BuffTable.Remove(obj);

        return true;
    }

    public bool DelBuf(MyObj obj, int id)
    {
        ArrayList objectInfo = m_BuffTable[obj] as ArrayList;
        if (objectInfo == null)
            return false;
        int index = -1;
        for (int i = 0; i < objectInfo.Count; i++)
        {
            BuffObj buff = objectInfo[i] as BuffObj;
            if (buff.m_iBuffID == id)
            {
                index = i;
                break;
            }
        }
        if (index == -1)
            return false;

        (objectInfo[index] as BuffObj).Destory();
        objectInfo.RemoveAt(index);
        // Removing the empty list lets a later AddBuff start a fresh one.
        if (objectInfo.Count == 0)
        {
            m_BuffTable.Remove(obj);
        }
        return true;
    }
}
