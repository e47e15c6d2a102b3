/*
 * Keeps one LittleButton per TYPE and lays the visible ones out in a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class LittleButManager : UIBase
{
	#region 固定成员
	static LittleButManager m_Manager = null;
	Dictionary<TYPE, LittleButton> m_DicList = new Dictionary<TYPE, LittleButton>();
	public enum TYPE
	{
		TYPE_SKY,
		TYPE_HELL,
		TYPE_XIANG,
		TYPE_DOU,
		TYPE_FRIEND,
		TYPE_EMAIL,
		TYPE_LUN1,
		TYPE_LUN2,
	}
	#endregion

	#region 固定方法
	
    public static LittleButManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new LittleButManager();
        }
        return m_Manager;
    }
	
	public void Init()
	{
		// Stamps each registered button with its key, so it has effect only for buttons already
		// added.
		foreach (TYPE type in m_DicList.Keys)
		{
			m_DicList[type].m_eType = type;
		}
	}
	
	
	override public void Update()
	{

	}
	#endregion

	#region 自定义成员
	public void Add(TYPE type, LittleButton item)
	{
		// Dictionary.Add throws if the type is already registered.
		m_DicList.Add(type, item);
	}

	public  void UpdatePosition()
	{
		int index = 0;
		// Active buttons are placed right to left from x 596.5 in steps of 50, in the dictionary's
		// enumeration order; e.g. three active buttons get 596.5, 546.5 and 496.5. Inactive ones
		// go to x 1000. A null entry ends the loop, leaving later buttons where they were.
		foreach (TYPE type in m_DicList.Keys)
		{
			if (m_DicList[type] == null)
			{
				return;
			}
			if (m_DicList[type].gameObject.active == true)
			{
				m_DicList[type].transform.localPosition = new Vector3(596.5f - index * 50, 0, 0);
				index++;
			}
			else
			{
				m_DicList[type].transform.localPosition = new Vector3(1000, 0, 0);
			}
		}
	}
	#endregion
}
