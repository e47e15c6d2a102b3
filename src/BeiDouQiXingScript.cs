/*
 * Routes clicks from the star panel's buttons to BeiDouQiXingManager by GameObject name, stopping
 * at the first matching name.
 */
using UnityEngine;
using System;

public class BeiDouQiXingScript : MonoBehaviour {

	void OnClick()
	{
		if(this.name=="ChangePartner Button")
		{
			BeiDouQiXingManager.Get().ChangePartnerButton();
			return;
		}
		if(this.name=="UnLoadPartner Button")
		{
			BeiDouQiXingManager.Get().UnLoadPartnerButton();
			return;
		}
		if(this.name=="Close Button")
		{
			BeiDouQiXingManager.Get().Show(false);
			
			return;
		}
		if(this.name=="YBRefresh Button")
		{
			BeiDouQiXingManager.Get().PartnerRefreshButton();
			return;
		}
		
		// For a name like "Star3", removing "Star" leaves "3", so ShowCurrentStar(3, true) is
		// called. The remainder must be numeric text, or Convert.ToInt32 throws.
		if(this.name.StartsWith("Star"))
		{
            BeiDouQiXingManager.Get().ShowCurrentStar(Convert.ToInt32(this.name.Replace("Star",string.Empty)),true);
            return;
		}
	}
}
