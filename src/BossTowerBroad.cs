using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The boss tower board: one tab per boss type, the bosses of the chosen tab in the cells, and the
/// count of challenges (countLabel, set by the challenge replies). Bosses are the items of list
/// WHERE_BOSSTOWER; a boss's index is its type * 100 plus its rank within the type.
/// </summary>
public class BossTowerBroad : MonoBehaviour
{
    public UILabel countLabel;
    /// <summary>
    /// Tab buttons; a tab's sprite name ends in "2" when chosen and "1" otherwise.
    /// </summary>
    public GameObject[] m_signList;
    public BagItemBroad[] m_bossList;
    private int m_iCurSign = 0;

    void Start()
    {
        BossTowerManager.Get().mbd = this;
        GameUI.Get().m_GameList.Add(BossTowerManager.Get());
        BagItemMsg.bosstwoerForMsg = gameObject;
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        setCruntSign(0);
    }

    /// <summary>
    /// Chooses tab i: the i-th boss type present in the list, in increasing type order.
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
        Refresh();
    }

    /// <summary>
    /// Shows the bosses of the chosen tab in the cells; the cells left over are cleared.
    /// </summary>
    public void Refresh()
    {
        ArrayList items = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eBroadType.WHERE_BOSSTOWER];
        List<int> types = new List<int>();
        foreach (Item item in items)
        {
            if (!types.Contains(item.index / 100))
            {
                types.Add(item.index / 100);
            }
        }
        types.Sort();
        List<Item> shown = new List<Item>();
        if (m_iCurSign < types.Count)
        {
            foreach (Item item in items)
            {
                if (item.index / 100 == types[m_iCurSign])
                {
                    shown.Add(item);
                }
            }
        }
        for (int i = 0; i < m_bossList.Length; i++)
        {
            if (i < shown.Count)
            {
                m_bossList[i].Refresh(shown[i]);
            }
            else
            {
                m_bossList[i].clear();
            }
        }
    }

    // Tab buttons pass the tab as their parameter.
    void ChangeSign(int i)
    {
        setCruntSign(i);
    }

    void Close()
    {
        BossTowerManager.Get().Show(false);
    }
}
