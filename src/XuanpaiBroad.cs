using UnityEngine;

/// <summary>
/// One card of the post-battle card pick (XuanPai): face down (state 1) while the cards are
/// shuffled and picked, face up with its reward (state 2) once turned.
/// </summary>
public class XuanpaiBroad : MonoBehaviour
{
    public GameObject m_Back;
    public GameObject m_Front;
    public BagItemBroad m_Item;

    /// <summary>
    /// Face down.
    /// </summary>
    public void setstata1()
    {
        m_Front.SetActiveRecursively(false);
        m_Back.SetActiveRecursively(true);
    }

    /// <summary>
    /// Face up, showing the item.
    /// </summary>
    public void setstata2(Item item)
    {
        m_Back.SetActiveRecursively(false);
        m_Front.SetActiveRecursively(true);
        m_Item.Refresh(item);
    }
}
