/*
 * Dispatches clicks in the shop window by the clicked GameObject's name. Paging, quantity, tab and
 * deal-panel actions go through ShopManager.Get().m_Broad and are skipped while that board is
 * null. Closing, recharge and buy call the managers directly, so they run without a board.
 */
using UnityEngine;

public class ShopBut : DragWinProc {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each name maps to exactly one action, and names not listed fall out of the switch doing
    /// nothing. Each checkbox case passes a fixed tag; the digit in the name is never parsed.
    /// </summary>
    protected void OnClick()
    {
        switch (gameObject.name)
        {
            case "Button(chongzhi)":

                RechargeManager.Get().Show(true);

                break;
            case "Button(close)":
                ShopManager.Get().Show(false);


                break;
            // Left passes 0 and right passes 1 to the board's Roll.
            case "Button(left)":

                if (ShopManager.Get().m_Broad != null)
                {

                    ShopManager.Get().m_Broad.Roll(0);
                }

                break;
            case "Button(right)":

                if (ShopManager.Get().m_Broad != null)
                {

                    ShopManager.Get().m_Broad.Roll(1);
                }

                break;
            // The tab checkboxes all go through ChangeTag, so the board null check lives in one
            // place.
            case "Checkbox(1new)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_NEW);
                break;
            case "Checkbox(2hotsale)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
                break;
            case "Checkbox(3discount)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_DISCOUNT);
                break;
            case "Checkbox(4limittime)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
                break;
            case "Checkbox(5life)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_LIFE);
                break;
            case "Checkbox(6product)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_PRODUCT);
                break;
            case "Checkbox(7jifen)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_JIFENSHOP);
                break;
            case "Checkbox(5yuanqi)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_YUANQI);
                break;
            case "Checkbox(8choujiang)":
                ChangeTag(EMSHOPTAGTYPE.SHOPTAG_LUCKCHOUJIANG);
                break;
            case "Button(+)":
                if (ShopManager.Get().m_Broad != null)
                {

                    ShopManager.Get().m_Broad.AddNum();
                }
                break;
            case "Button(-)":
                if (ShopManager.Get().m_Broad != null)
                {

                    ShopManager.Get().m_Broad.ReduceNum();
                }
                break;
            // Cancel and the small close button do the same thing: they hide the deal panel and
            // pass null as the goods item.
            case "Button(cancel)":
                if (ShopManager.Get().m_Broad != null)
                {
                    ShopManager.Get().m_Broad.ShowDealPanel(false, null);
                }
                break;
            // There is no board check here; ShopManager sends the purchase itself.
            case "Button(xiaobuy)":
                ShopManager.Get().SendBuyGoods();
                break;
            case "Button(xiaoclose)":
                if (ShopManager.Get().m_Broad != null)
                {
                    ShopManager.Get().m_Broad.ShowDealPanel(false, null);
                }
                break;
                
        }
    }
    /// <summary>
    /// Forwards the chosen tab type to the board, or does nothing while the board is null.
    /// </summary>
    void ChangeTag(EMSHOPTAGTYPE m_Type)
    {
        if (ShopManager.Get().m_Broad != null)
        {

            ShopManager.Get().m_Broad.ChangeTag(m_Type);
        }
    }
}
