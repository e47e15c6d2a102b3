/*
 * Branches on the GameObject's name, so one script serves several buttons of the board, and
 * renaming a button disconnects it from its action.
 */
using UnityEngine;

public class ZhulingBut : MonoBehaviour
{
    void OnClick()
    {
        if (gameObject.name == "Close Button")
        {
            ZhulingBroadManager.Get().m_Borad.CloseBroad();
        }
        else if (gameObject.name == "StartZhulingButton")
        {
            // The start button does nothing while the board's is_LevelUp is set.
            if (!ZhulingBroadManager.Get().m_Borad.is_LevelUp)
            {
                ZhulingBroadManager.Get().m_Borad.ClickZhulingButton();
            }
        }
        else if (gameObject.name == "Button(one)")
        {
            ZhulingBroadManager.Get().m_Borad.ClickChoiceOne();
        }
        else if (gameObject.name == "Button(ten)")
        {
            ZhulingBroadManager.Get().m_Borad.ClickChoiceTen();
        }
    }

    void OnPress(bool isDown)
    {
        // Any release hides the tip by passing -1, whichever button it was.
        if (!isDown)
        {
            ZhulingBroadManager.Get().m_Borad.SetTip(-1, Vector3.zero, false);
            return;
        }

        if (gameObject.name == "Button1")
        {
            ZhulingBroadManager.Get().m_Borad.ClickCurButton();
        }
        else if (gameObject.name == "Button0")
        {
            ZhulingBroadManager.Get().m_Borad.ClickFrontButton();
        }
        else if (gameObject.name == "Button2")
        {
            ZhulingBroadManager.Get().m_Borad.ClickNextButton();
        }
    }
}
