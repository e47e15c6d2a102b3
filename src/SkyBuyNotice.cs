/*
 * Holds the labels of the buy confirmation dialog and the index of the shop entry it refers to.
 */
using UnityEngine;

public class SkyBuyNotice : MonoBehaviour
{
    public UILabel m_itemNameLabel;
    public UILabel m_buyNumLabel;
    public UILabel m_costNameLabel;
    public UILabel m_costNumLabel;
    public UILabel m_noticeLabel;
    public int m_shopIndex;
}
