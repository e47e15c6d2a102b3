using UnityEngine;

public class Popbox1but : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The same script serves both pop-up kinds: "center" belongs to the one-button box, "leftOk"
    /// and "cancel" to the two-button box.
    /// </summary>
    void OnClick()
    {
        if (gameObject.name == "Button(center)")
        {
            Popbox1Manager.Get().m_broad.Event1();
        }
        else if (gameObject.name == "Button(leftOk)")
        {
            Popbox2Manager.Get().m_broad.Event1();
        }
        else if (gameObject.name == "Button(cancel)")
        {
            Popbox2Manager.Get().m_broad.Event2();
        }
        else if (gameObject.name == "Button(close)")
        {
            // Close hides the popup through its manager, which releases the input lock.
            Popbox1Manager.Get().Show(false);
        }
        
         
    }
}
