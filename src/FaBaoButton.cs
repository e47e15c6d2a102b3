/*
 * Routes NGUI clicks from many buttons of the fabao window through one handler. It picks an action
 * from the clicked object's name and its parent's name, then calls FaBaoManager or its m_Broad
 * board. Parent-name branches are tested first, so the same button name can mean different things.
 * "UpPageButton" pages the compose list under FaBaoCompose but the friend list under FriendList.
 * "Close Button" closes the whole board under FaBaoBroad(Clone) but only hides UpDirection under
 * that parent. A drop onto the button pops an entry from ItemManegerEx.
 */
using UnityEngine;
using StepData;

public class FaBaoButton : DragWinProc
{
    void Start()
    {
    }

    void OnClick()
    {
        if (transform.parent.name == "FaBaoBroad(Clone)")
        {
            if (transform.name == "Close Button")
            {
                FaBaoManager.Get().Show(false);
            }
            else if (transform.name == "FaBaoTagButton")
            {
                FaBaoManager.Get().Show(true);
            }
            else if (transform.name == "FaBaoComposeTagButton")
            {
                // Switches to the compose tab: hide the main view, show compose, and reset the
                // manager and compose data. Then swap the tint of the two tab images and their
                // highlight images, so white marks what is shown and clear hides the rest.
                FaBaoManager.Get().m_Broad.m_MainFaBao.SetActiveRecursively(false);
                FaBaoManager.Get().m_Broad.m_FaBaoCompose.SetActiveRecursively(true);
                FaBaoManager.Get().ResetData();
                FaBaoManager.Get().m_Broad.ResetCompose();
                FaBaoManager.Get().m_Broad.m_fabaoimg.color = Color.white;
                FaBaoManager.Get().m_Broad.m_fabaodianliangimg.color = Color.clear;
                FaBaoManager.Get().m_Broad.m_fabaohechengimg.color = Color.clear;
                FaBaoManager.Get().m_Broad.m_fabaohechengdianliangimg.color = Color.white;
            }
        }
        else if (transform.parent.name == "FaBaoCompose")
        {
            if (transform.name == "DownPageButton")
            {
                FaBaoManager.Get().m_Broad.DownComposePage();
            }
            else if (transform.name == "UpPageButton")
            {
                FaBaoManager.Get().m_Broad.UpComposePage();
            }
            else if (transform.name == "ComposeButton")
            {
                FaBaoManager.Get().ComposeFaBao();
            }
        }
        else if (transform.parent.name == "FriendList")
        {
            if (transform.name == "OK Button")
            {
                FaBaoManager.Get().m_Broad.FriendListBoard.SetActiveRecursively(false);
            }
            else if (transform.name == "NextPageButton")
            {
                FaBaoManager.Get().m_Broad.DownFriendPage();
            }
            else if (transform.name == "UpPageButton")
            {
                FaBaoManager.Get().m_Broad.UpFriendPage();
            }
        }
        else if (transform.name == "Sprite (zuo)" && transform.parent.name == "Left Button")
        {
            FaBaoManager.Get().previousFaobao();
        }
        else if (transform.name == "Sprite (you)" && transform.parent.name == "Right Button")
        {
            FaBaoManager.Get().nextFaobao();
        }
        else if (transform.name == "Close Button" && transform.parent.name == "UpDirection")
        {
            FaBaoManager.Get().m_Broad.m_UpDirection.SetActiveRecursively(false);
        }
        else if (transform.name == "TakeOffButton")
        {
            // The parent must carry a FaBaoItemButton, since its TakeOffHuFa does the work.
            transform.gameObject.transform.parent.GetComponent<FaBaoItemButton>().TakeOffHuFa();
        }
        else if (transform.name == "one")
        {
            // The buttons "one", "two" and "three" map to indices 0, 1 and 2 of UseTenTimes.
            FaBaoManager.Get().UseTenTimes(0);
        }
        else if (transform.name == "two")
        {
            FaBaoManager.Get().UseTenTimes(1);
        }
        else if (transform.name == "three")
        {
            FaBaoManager.Get().UseTenTimes(2);
        }
    }

    void OnDrop(GameObject dragedObj)
    {
        byte pagetype;
        int posintable;
        // The out values are discarded; only the pop's effect on ItemManegerEx matters here.
        ItemManegerEx.Get().pop(out pagetype, out posintable);
    }
}
