/*
 * Routes a click by the GameObject's name: the VIP button opens the VIP tab, "head" opens the role
 * board, and "Image Button" opens recharge.
 */
using UnityEngine;

public class MusterListButton : MonoBehaviour {
	
   
    public long guid;
	public  string objname;
	
	void OnClick()
	{
        if (gameObject.name == "Button(vip)")
        {
            VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
        }
        else if (gameObject.name == "head")
        {
            RoleManager.Get().Show(true);
        }
        else if(name.Equals("Image Button"))
        {
            RechargeManager.Get().Show(true);
        }
	}
}
