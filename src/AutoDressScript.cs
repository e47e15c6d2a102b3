/*
 * Routes clicks on the auto-dress panel's two buttons, by object name, to AutoDressManager: either
 * flying the item to the bag or dressing up.
 */
using UnityEngine;

public class AutoDressScript : MonoBehaviour
{
    public AutoDressBroad m_adBroad = null;
    void OnClick()
    {
        if (name == "gobag Button")
        {
            AutoDressManager.Get().FlyToBag();
        }
        else if (name == "use Button")
        {
            AutoDressManager.Get().DressUp();
        }
    }
}
