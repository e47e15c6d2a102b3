/*
 * Click handler shared by the activity board's buttons. It chooses its action from the clicked
 * object's name: closing the board, claiming the prize, paging, showing a partner's info or
 * switching the consume/recharge stage.
 */
using System;
using UnityEngine;

public class ActivityYYNewBtn : MonoBehaviour
{
    private void OnClick()
    {

        if (transform.name == "Close Button")
        {
            ActivityYYNewManager.Get().Show(false);
        }
        else if (transform.name == "GetPrize Button")
        {
            ActivityYYNewManager.Get().GetPrise();
        }
        else if (transform.name == "Left Button")
        {
            ActivityYYNewManager.Get().m_yynewBoard.PageLeft();
        }
        else if (transform.name == "Right Button")
        {
            ActivityYYNewManager.Get().m_yynewBoard.PageRight();
        }
        else if (transform.name == "Partner")
        {
            // Only a slot that holds an item opens partner info, with the item's number as the id.
            if (GetComponent<BagItemBroad>().m_Item != null)
            {
                PartnerInfoManager.Get().Show(true, (int) (GetComponent<BagItemBroad>().m_Item.attribute_normal.itemNumber), EM_GENERALTAG.TAG_OTHER);
            }
        }
        else if (transform.name.Contains("Stage"))
        {
            // For an object named "Stage2", removing "Stage" leaves "2", which becomes the stage
            // number. If nothing is left, or the remainder is not a number, Convert.ToInt32
            // throws.
            ActivityYYNewManager.Get().m_yynewBoard.ChangeTotalConsumeRechargeStage(Convert.ToInt32(name.Replace("Stage",string.Empty)));
        }
    }
}
