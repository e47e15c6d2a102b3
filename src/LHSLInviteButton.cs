/*
 * Handles the trial invite popup's buttons, chosen by name: the Yes button accepts the invite,
 * while the Close and No buttons only hide it.
 */
using UnityEngine;

public class LHSLInviteButton : MonoBehaviour {

	void OnClick()
	{
		if(this.transform.name.Contains("Yes Button"))
		{
            LunHuiShiLianInviteManager.Get().AcceptInvite();
        }
		else if(this.transform.name.Contains("Close Button"))
		{
			LunHuiShiLianInviteManager.Get().Show(false);
        }
        else if (this.transform.name.Contains("No Button"))
        {
            LunHuiShiLianInviteManager.Get().Show(false);
        }
    }
}
