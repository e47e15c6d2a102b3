/*
 * Routes clicks by the object's name: "Enter Button" sends the enter-map request, "Start Button"
 * commits role creation, and any other name does nothing.
 */
using UnityEngine;

public class ChooseBroad : MonoBehaviour {

	void OnClick()
	{
		if(gameObject.name == "Enter Button")
		{
			CreateRoleManager.Get ().SendEnterMap();
		}
		else if(gameObject.name == "Start Button")
		{
			CreateRoleManager.Get().Commit();
		}
	}
}
