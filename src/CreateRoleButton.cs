/*
 * Routes clicks on the create-role screen to the random-name, server-selection or commit actions,
 * chosen by the button object's name; a button with any other name does nothing.
 */
using UnityEngine;

public class CreateRoleButton : DragWinProc {

	void OnClick()
	{
		if( transform.name == "Random Name Button" )
			CreateRoleManager.Get().SendRandomNameMsg();
		else if( transform.name == "More Server Button" )
		{
            LoginManager.Get().fromCreateRoleBoard = true;
            LoginManager.Get().loginBroad.WantSelectServer();
		}
		else if( transform.name == "Create Role Button" )
			CreateRoleManager.Get().Commit();
	}

}
