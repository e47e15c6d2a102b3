/*
 * Both quit-dialog buttons are a sprite named "SlicedSprite (anniu)", told apart by the parent's
 * name: OKButton hides the dialog and then quits, and CancelButton only hides it.
 */
using UnityEngine;

public class QuitGameButton : DragWinProc {

	// Use this for initialization
	void Start () {
		
	}
	

	void OnClick()
	{
		if (transform.name == "SlicedSprite (anniu)" && transform.parent.name == "OKButton")
		{
			QuitGameManager.Get().Show(false);
			QuitGameManager.Get().QuitGame();
		}
		else if (transform.name == "SlicedSprite (anniu)" && transform.parent.name == "CancelButton")
		{
			QuitGameManager.Get().Show(false);
		}
	}
}
