/*
 * Routes clicks on the ride board by button name: close (only under "RideBroad(Clone)"), call,
 * previous and next.
 */
using UnityEngine;

public class RideButton : DragWinProc {

	void OnClick()
	{
		if (this.name == "CloseButton" && this.transform.parent.name == "RideBroad(Clone)")
        {
			RideManager.Get().Show();
		}
		else if(this.name == "CallButton")
		{
            // 坐騎編號 ID = MountID*100 + 坐騎描繪編號(= Sprite持有MountID)
			string strIcon = this.transform.parent.name;

            // The id is whatever follows the parent's first four characters, so "item1203" gives
            // 1203; an empty remainder returns without a call.
            strIcon = strIcon.Substring(4);

            if (strIcon == string.Empty)
            {
                return;
            }
            RideManager.Get().m_RideBroad.itemClicked(int.Parse(strIcon));
		}
		else if(this.name == "PrevButton")
		{
			//向前
			RideManager.Get().m_RideBroad.PrevButtonPressed();
		}
		else if(this.name == "NextButton")
		{
			//向後
			RideManager.Get().m_RideBroad.NextButtonPressed();
		}
	}
}
