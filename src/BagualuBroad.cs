using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The bagualu board: eight furnace grids (m_dangeList, each with a dangeBroad; bs holds their
/// states) and the player's pills (items of list WHERE_BAGUALU with an index of 100 or more),
/// which are dragged onto a grid (SendLiandan) to brew.
/// </summary>
public class BagualuBroad : MonoBehaviour
{
    public GameObject[] m_dangeList;
    public bagualuStata[] bs = new bagualuStata[8];
    /// <summary>
    /// The pill cells, one page of the pills.
    /// </summary>
    public BagItemBroad[] m_itemList;
    /// <summary>
    /// Page buttons; a page's sprite name ends in "2" when chosen and "1" otherwise.
    /// </summary>
    public GameObject[] m_signList;
    private int m_iCurSign = 0;

    void Awake()
    {
        BagualuManager.Get().mbd = this;
        BagItemMsg.bagualuForMsg = gameObject;
        for (int i = 0; i < m_dangeList.Length; i++)
        {
            dangeBroad db = m_dangeList[i].GetComponent<dangeBroad>();
            db.m_bb = this;
            db.index = i;
        }
    }

    void Start()
    {
        GameUI.Get().m_GameList.Add(BagualuManager.Get());
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Chooses page i of the pills.
    /// </summary>
    public void setCruntSign(int i)
    {
        m_iCurSign = i;
        for (int j = 0; j < m_signList.Length; j++)
        {
            UIImageButton button = m_signList[j].GetComponent<UIImageButton>();
            string name = button.normalSprite.Substring(0, button.normalSprite.Length - 1) + (j == i ? "2" : "1");
            button.target.spriteName = name;
            button.normalSprite = name;
            button.target.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Fills the pill cells with the chosen page of the pills; the cells left over are cleared.
    /// </summary>
    public void initItemList()
    {
        ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_BAGUALU];
        List<Item> pills = new List<Item>();
        foreach (Item item in items)
        {
            if (item.index >= 100)
            {
                pills.Add(item);
            }
        }
        int first = m_iCurSign * m_itemList.Length;
        for (int i = 0; i < m_itemList.Length; i++)
        {
            if (first + i < pills.Count)
            {
                m_itemList[i].Refresh(pills[first + i]);
            }
            else
            {
                m_itemList[i].clear();
            }
        }
    }

    /// <summary>
    /// Sent by the player object when list WHERE_BAGUALU has changed.
    /// </summary>
    public void Refresh()
    {
        initItemList();
    }

    // Page buttons pass the page as their parameter.
    void ChangeSign(int i)
    {
        setCruntSign(i);
        initItemList();
    }

    void Close()
    {
        BagualuManager.Get().Show(false);
    }
}
