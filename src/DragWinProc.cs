/*
 * Finds the nearest DragWindow on this object or its ancestors; when On_DragWin arrives, marks it
 * clicked so DragWinManager moves it to the end of the sort order on its next Tick.
 */
using UnityEngine;

public class DragWinProc : MonoBehaviour
{
    Transform tf;
    DragWindow dragwin;

    void Awake()
    {
        tf = transform;
        while( tf.GetComponent<DragWindow>() == null )
        {
            if( tf.parent != null )
                tf = tf.parent;
            else
                break;
        }
        dragwin = tf.GetComponent<DragWindow>();
    }

    void On_DragWin()
    {
        if( dragwin != null )
        {
            dragwin.m_IsClicked = true;
        }
    }
}
