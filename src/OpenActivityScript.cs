/*
 * Closes the activity board, or claims the prize indexed by the parent's name after its first five
 * characters ("Stage3" gives 3).
 */
using UnityEngine;

public class OpenActivityScript : MonoBehaviour {
	
	void OnClick(){
		if(this.name == "Close Button"){
			OpenActivityManager.Get().Show(false);
		}
		if(this.name.Contains("Lingqu Button")){
			OpenActivityManager.Get().GetPrize(System.Convert.ToByte(transform.parent.name.Substring(5)));
		}
	}
}
