using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts buffs on the buff icons of the player's panel (MusterBroad fills m_MeBuffUIList) and of
/// the target panel (ObjectNewBroad fills m_ObjectBuffUIList), and formats remaining times.
/// Icons are filled from the front; a free icon has buff id 0 and is hidden.
/// </summary>
public class BufferBroad
{
    static BufferBroad m_BufferBroad = null;

    public static List<BuffItem> m_MeBuffUIList = new List<BuffItem>();
    public static List<BuffItem> m_ObjectBuffUIList = new List<BuffItem>();

    private Table m_BuffTable;

    public BufferBroad()
    { }

    public static BufferBroad Get()
    {
        if (m_BufferBroad == null)
        {
            m_BufferBroad = new BufferBroad();
        }
        return m_BufferBroad;
    }

    /// <summary>
    /// Milliseconds as hours, minutes and seconds, "hh:mm:ss" (hours go past 24). Less than a
    /// second reads as 00:00:00.
    /// </summary>
    public string TimeFormat(int time)
    {
        int seconds = time / 1000;
        if (seconds < 0)
        {
            seconds = 0;
        }
        int hour = seconds / 3600;
        int minute = seconds % 3600 / 60;
        int second = seconds % 60;
        return hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");
    }

    /// <summary>
    /// Shows a new buff on the first free icon: the player's own on the player's panel, another
    /// object's on the target panel only while that object is the one the panel shows. A buff
    /// already on show, or one with no free icon left, is not added again.
    /// </summary>
    public void AddBuffUI(BuffObj buff)
    {
        List<BuffItem> list = GetList(buff.m_Owner.GetObjType());
        if (list != m_MeBuffUIList && buff.m_Owner.GetGUID() != ObjectManager.Get().GetObjGuid())
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].m_iBuffId != 0 && list[i].m_buffobj == buff)
            {
                return;
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].m_iBuffId == 0)
            {
                SetBuff(list[i], buff);
                return;
            }
        }
    }

    /// <summary>
    /// Takes a buff off its icon; the icons after it move up one, so the shown buffs stay at the
    /// front.
    /// </summary>
    public void DelBuffUI(BuffObj buff)
    {
        List<BuffItem> list = GetList(buff.m_Owner.GetObjType());
        List<BuffObj> rest = new List<BuffObj>();
        bool found = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null || list[i].m_iBuffId == 0)
            {
                continue;
            }
            if (list[i].m_buffobj == buff)
            {
                found = true;
            }
            else
            {
                rest.Add(list[i].m_buffobj);
            }
        }
        if (!found)
        {
            return;
        }

        CloseList(list);
        for (int i = 0; i < rest.Count && i < list.Count; i++)
        {
            SetBuff(list[i], rest[i]);
        }
    }

    /// <summary>
    /// Hides every icon of the player's panel (OBJ_TYPE_ME) or of the target panel (any other
    /// type).
    /// </summary>
    public void CloseAllBuffUI(OBJ_TYPE type)
    {
        CloseList(GetList(type));
    }

    /// <summary>
    /// Redraws an object's icons from its buff list, in the list's order.
    /// </summary>
    public void ShowBuffUI(MyObj obj)
    {
        List<BuffItem> list = GetList(obj.GetObjType());
        CloseList(list);
        if (obj.m_BuffDataList == null)
        {
            return;
        }
        for (int i = 0; i < obj.m_BuffDataList.Count && i < list.Count; i++)
        {
            SetBuff(list[i], obj.m_BuffDataList[i]);
        }
    }

    private List<BuffItem> GetList(OBJ_TYPE type)
    {
        if (type == OBJ_TYPE.OBJ_TYPE_ME)
        {
            return m_MeBuffUIList;
        }
        return m_ObjectBuffUIList;
    }

    private void CloseList(List<BuffItem> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].m_iBuffId != 0)
            {
                list[i].Clear();
            }
        }
    }

    // The icon shows the buff table's icon sprite for the buff's id.
    private void SetBuff(BuffItem item, BuffObj buff)
    {
        item.NewBuff(buff);
        if (m_BuffTable == null)
        {
            m_BuffTable = TableManager.Get().GetTableFrom("buff");
        }
        UISprite sprite = item.GetComponent<UISprite>();
        if (sprite != null && m_BuffTable != null)
        {
            sprite.spriteName = m_BuffTable.GetIniData(buff.m_iBuffID.ToString(), "icon");
        }
    }
}
