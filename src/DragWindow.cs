/*
 * Keeps draggable windows stacked by depth. Each DragWindow registers with the single
 * DragWinManager in Start and marks itself clicked on click or drag. Tick, which is called from
 * elsewhere, moves the clicked window to the end of the sort list and rewrites every window's
 * local z in steps of 20 down that list. A window found inactive is unregistered and gets flag
 * set, and its own Update re-registers it once it is active again.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragWinManager
{
    public List<DragWindow> m_WinList;
    public List<DragWindow> m_SortList;

    Vector3 pos = Vector3.zero;
    Vector3 UpPos = Vector3.zero;
    Vector3 CurPos = Vector3.zero;

    public DragWinManager()
    {
        m_WinList = new List<DragWindow>();
        m_SortList = new List<DragWindow>();
    }

    public static DragWinManager m_DragMgr = null;

    /// <summary>
    /// The manager is created on first use, and every caller shares this one instance.
    /// </summary>
    public static DragWinManager Get()
    {
        if (m_DragMgr == null)
        {
            m_DragMgr = new DragWinManager();
        }
        return m_DragMgr;
    }

    /// <summary>
    /// There is no duplicate check, so adding a window that is already registered lists it twice in
    /// both lists.
    /// </summary>
    public void AddCom( DragWindow dw )
    {
        m_WinList.Add( dw );
        m_SortList.Add( dw );
    }

    public void RemoveCom( DragWindow dw )
    {
        m_WinList.Remove( dw );
        m_SortList.Remove( dw );
    }

    public void Tick()
    {
        for( int i = 0; i < m_WinList.Count; ++i )
        {
            // A destroyed Unity object compares equal to null. The index steps back so that the
            // element shifted into this slot is not skipped.
            if( m_WinList[i] == null )
            {
                m_SortList.Remove( m_WinList[i] );
                m_WinList.RemoveAt(i);
                i--;
                continue;
            }

            if( m_WinList[i].m_IsClicked )
            {
                m_WinList[i].m_IsClicked = false;

                // Uses m_WinList's count to find the last position in m_SortList; while both lists
                // hold the same windows, this tests whether the clicked window is already last.
                if( m_SortList.IndexOf( m_WinList[i] ) != m_WinList.Count - 1 )
                {
                    m_SortList.Remove( m_WinList[i] );
                    m_SortList.Add( m_WinList[i] );
                }

                m_SortList.RemoveAll( w => w == null );
                // The first window in sort order is set to z = -20, and each later one sits 20
                // lower than the one before. For example, three windows get -20, -40 and -60, so
                // the clicked window, now last, ends at the lowest z.
                pos = m_SortList[0].transform.localPosition;
                pos.z = -20;
                m_SortList[0].transform.localPosition = pos;

                for( int j = 1; j < m_SortList.Count; ++j )
                {
                    if( m_SortList[j-1] == null )
                    {
                        m_SortList.RemoveAt( j - 1 );
                        j --;
                        continue;
                    }
                    if( m_SortList[j] == null )
                    {
                        m_SortList.RemoveAt( j );
                        j--;
                        continue;
                    }
                    UpPos = m_SortList[j-1].transform.localPosition;
                    CurPos = m_SortList[j].transform.localPosition;
                    CurPos.z = UpPos.z - 20;
                    m_SortList[j].transform.localPosition = CurPos;
                }
            }
            // An inactive window is removed from both lists, and flag tells its own Update to add
            // it again when it becomes active.
            if( !m_WinList[i].gameObject.active )
            {
                m_WinList[i].flag = true;
                RemoveCom( m_WinList[i] );
            }
        }
    }
}

public class DragWindow : MonoBehaviour
{
    public bool m_IsClicked;
    public bool flag;

    /// <summary>
    /// Registering with m_IsClicked set sends a new window to the end of the sort order on the next
    /// Tick.
    /// </summary>
    void Start()
    {
        DragWinManager.Get().AddCom( this );
        flag = false;
        m_IsClicked = true;
    }

    void OnClick()
    {
        m_IsClicked = true;
    }

    void OnDrag()
    {
        m_IsClicked = true;
    }

    /// <summary>
    /// Re-adds a window that Tick removed while it was inactive.
    /// </summary>
    void Update()
    {
        if( transform.gameObject.active && flag )
        {
            DragWinManager.Get().AddCom( this );
            flag = false;
            m_IsClicked = true;
        }
    }
}
