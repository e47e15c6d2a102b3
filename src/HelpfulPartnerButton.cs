/*
 * One script serves two buttons and picks its action from the GameObject name: closing the helper
 * panel or starting.
 */
using UnityEngine;
using StepData;

public class HelpfulPartnerButton : MonoBehaviour {
    void OnClick()
    {
        if (this.name == "Close Button")
        {
            HelpfulPartnerManager.Get().Show(false);
        }
        else if (this.name == "Start Button")
        {
            HelpfulPartnerManager.Get().StartButton();
        }
    }

}
