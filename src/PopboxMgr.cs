/*
 * Lazily created single instance holding the untyped list that each PopboxBase joins in Awake.
 */
using UnityEngine;
using System.Collections;

public class PopboxMgr
{
	private static PopboxMgr m_Mgr;
	public ArrayList m_List = new ArrayList();

	private PopboxMgr()
	{

	}

	public static PopboxMgr Get()
	{
		if(m_Mgr == null)
			m_Mgr = new PopboxMgr();
		
		return m_Mgr;
	}
}
