/*
 * One click handler for the sky activity cover board and its shop, choosing its action by the
 * clicked object's name. Cover actions (sign-up, closing, switching between the cover and shop
 * views) go through SkyActivityCoverManager. Shop actions (paging, the buy confirmation dialog and
 * the buy count) go through SkyShopManager's board.
 */
using UnityEngine;

public class SkyActivityBtnScript : MonoBehaviour
{
    private void OnClick()
    {
        if (transform.name == "Sign Button")
        {
            SkyActivityCoverManager.Get().SignUp();
        }
        else if (transform.name == "Close Button" && (transform.parent.name == "SkyActivityCoverBoard(Clone)"))
        {
            SkyActivityCoverManager.Get().Show(false);
        }
        else if (transform.name == "Tag_Cover")
        {
            SkyActivityCoverManager.Get().ShowSkyCoverBoard(true);
        }
        else if (transform.name == "Tag_Shop")
        {
            SkyActivityCoverManager.Get().ShowSkyCoverBoard(false);
        }
        else if (transform.name == "Buy Button")
        {
            // The buy button's parent must carry a SkyActivityShopItem. Its index is stored as
            // clickIndex before the buy notice is shown.
            int shopIndex = transform.parent.GetComponent<SkyActivityShopItem>().m_shopIndex;
            SkyShopManager.Get().m_skyShopBoard.clickIndex = shopIndex;
            SkyShopManager.Get().m_skyShopBoard.ShowBuyNoticeUI();
        }
        else if (transform.name == "Syy Button")
        {
            SkyShopManager.Get().m_skyShopBoard.ChangePage(false);
        }
        else if (transform.name == "Xyy Button")
        {
            SkyShopManager.Get().m_skyShopBoard.ChangePage(true);
        }
        else if (transform.name == "Affirm Button")
        {
            SkyShopManager.Get().m_skyShopBoard.BuyGood();
        }
        else if (transform.name == "Cancel Button")
        {
            SkyShopManager.Get().m_skyShopBoard.m_buyNoticeObj.SetActiveRecursively(false);
        }
        else if (transform.name == "Close Button" && (transform.parent.name == "Buy Notice"))
        {
            SkyShopManager.Get().m_skyShopBoard.m_buyNoticeObj.SetActiveRecursively(false);
        }
        else if (transform.name == "+ Button")
        {
            SkyShopManager.Get().m_skyShopBoard.ChangeBuyNum(true);
        }
        else if (transform.name == "- Button")
        {
            SkyShopManager.Get().m_skyShopBoard.ChangeBuyNum(false);
        }
        else if (transform.name == "Back Button")
        {
            SkyActivityCoverManager.Get().ShowSkyCoverBoard(true);
        }
        else if(transform.name == "Shop Button")
        {
            SkyActivityCoverManager.Get().ShowSkyCoverBoard(false);
        }
    }
}
