/*
 * Dispatches clicks by name like ShopBut, but sends every action to AthleticsHonourManager and its
 * board and has no tab checkboxes. Board calls are skipped while the board is null. Close,
 * recharge and buy call the managers directly.
 */
using UnityEngine;

public class YuanqiShopBut : DragWinProc {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Names not in the switch are ignored. Left passes 0 and right passes 1 to Roll.
    /// </summary>
    protected void OnClick()
    {
        switch (gameObject.name)
        {
            case "Button(chongzhi)":

                RechargeManager.Get().Show(true);

                break;
            case "Button(close)":
                AthleticsHonourManager.Get().Show(false);


                break;
            case "Button(left)":

                if (AthleticsHonourManager.Get().m_Broad != null)
                {

                    AthleticsHonourManager.Get().m_Broad.Roll(0);
                }

                break;
            case "Button(right)":

                if (AthleticsHonourManager.Get().m_Broad != null)
                {

                    AthleticsHonourManager.Get().m_Broad.Roll(1);
                }

                break;
            // The quantity buttons only forward to the board; the board itself decides any limits.
            case "Button(+)":
                if (AthleticsHonourManager.Get().m_Broad != null)
                {

                    AthleticsHonourManager.Get().m_Broad.AddNum();
                }
                break;
            case "Button(-)":
                if (AthleticsHonourManager.Get().m_Broad != null)
                {

                    AthleticsHonourManager.Get().m_Broad.ReduceNum();
                }
                break;
            // Cancel and the small close button both hide the deal panel and pass a null goods
            // item.
            case "Button(cancel)":
                if (AthleticsHonourManager.Get().m_Broad != null)
                {
                    AthleticsHonourManager.Get().m_Broad.ShowDealPanel(false, null);
                }
                break;
            // Sends the purchase through the manager without a board check.
            case "Button(xiaobuy)":
                AthleticsHonourManager.Get().SendBuyGoods();
                break;
            case "Button(xiaoclose)":
                if (AthleticsHonourManager.Get().m_Broad != null)
                {
                    AthleticsHonourManager.Get().m_Broad.ShowDealPanel(false, null);
                }
                break;
        }
    }
   
}
