/*
 * Passes scroll and drag input on the chat record panel to the friend board.
 */
using System;
using UnityEngine;

public class CharScroll : MonoBehaviour
{
	private void OnScroll(float val)
	{
		// Scrolling applies only while ChatWindow is last in DragWinManager's sort list, and the
		// value is multiplied by ten.
		if (base.transform.name.Contains("ChatRecordPanel") && DragWinManager.Get().m_SortList[DragWinManager.Get().m_SortList.Count - 1].name == "ChatWindow")
		{
			FriendManager.Get().frdBroad.CWUpAndDown(val * 10f);
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if (base.gameObject.name == "ChatRecordPanel")
		{
			// Only the sign of the vertical drag matters: a downward drag gives 1, an upward drag
			// gives -1, and zero does nothing.
			if (delta.y < 0f)
			{
				FriendManager.Get().frdBroad.DragContent(1f);
			}
			else if (delta.y > 0f)
			{
				FriendManager.Get().frdBroad.DragContent(-1f);
			}
		}
	}
}
