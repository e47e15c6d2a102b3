/*
 * Dispatches chat window button clicks by the clicked object's name: close, send, or switch the
 * shown tag through ChatManager.
 */
using UnityEngine;

public class ChatBtnScript : MonoBehaviour
{
	private void OnClick()
	{
		if (base.name == "Close Button")
		{
			ChatManager.Get().Show(false);
		}
		else if (base.name == "Send Button")
		{
			ChatManager.Get().ButtonSend();
		}
		else if (base.name == "all btn")
		{
			// Each tab button passes its own tag number with false; a click on an object with any
			// other name does nothing.
			ChatManager.Get().chatbd.ChangeTags(6, false);
		}
		else if (base.name == "near btn")
		{
			ChatManager.Get().chatbd.ChangeTags(1, false);
		}
		else if (base.name == "private btn")
		{
			ChatManager.Get().chatbd.ChangeTags(4, false);
		}
		else if (base.name == "world btn")
		{
			ChatManager.Get().chatbd.ChangeTags(0, false);
		}
		else if (base.name == "system btn")
		{
			ChatManager.Get().chatbd.ChangeTags(5, false);
		}
	}
}
