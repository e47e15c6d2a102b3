/*
 * Keeps a priority-ordered queue of announcement texts and reopens the announcement board to play
 * them. NewAffiche builds a text from a dictionary entry plus arguments and queues it. Update
 * polls each frame and shows the board when nothing is playing, the timer interval has passed and
 * the head entry still has a count above zero. Get does not call Init, so Init must run before
 * Update or NewAffiche use m_affData or the npc table.
 */
using UnityEngine;

public class AfficheManager : UIBase
{
    static private AfficheManager m_Manager = null;
    public AfficheBroad m_affBroad = null;
    public AfficheData m_affData = null;
    public float interval = 0f;
    public ETimer m_eTimer = new ETimer();

    Table m_npcmainTable;
    static public AfficheManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AfficheManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AfficheManager";
        m_SrcName = "AfficheBroad";
        m_affData = new AfficheData();
        m_npcmainTable = TableManager.Get().GetTableFrom("npc_main");
    }
   
    override public void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (m_is_SendLoad == false)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        } // end of if ( m_is_SendLoad == false )

        if ( m_affBroad != null)
        {
            m_affBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow == true)
            {
                m_affBroad.PlayAffiche();
            }
        }
    }

    override public void Update()
    {
        // Count is checked before [0] is read, so an empty queue never reaches the index access.
        if (m_affData.m_bPlay == false && m_eTimer.TimePass(interval) == true &&
            m_affData.m_affAttrList.Count > 0 && m_affData.m_affAttrList[0].count > 0)
        {
            Show(true);
        }

    }

    /// <summary>
    /// Scans from the tail for the last entry whose priority is at least the new one and inserts
    /// right after it, so equal priorities keep arrival order. With priorities [5,3,3], a new 3
    /// lands at index 3 and a new 4 at index 1. If every entry is lower, the new entry goes to
    /// index 1, behind whatever sits at index 0.
    /// </summary>
    void AfficheQueue(AfficheAttr affattr)
    {
        int i;

        for (i = m_affData.m_affAttrList.Count - 1; i >= 0; i--)
        {
            if (m_affData.m_affAttrList[i].priority >= affattr.priority)
            {
                m_affData.m_affAttrList.Insert(i + 1, affattr);
                return;
            }
        }

        if (m_affData.m_affAttrList.Count > 0)
        {
            m_affData.m_affAttrList.Insert(1, affattr);
        }
        else
        {
            m_affData.m_affAttrList.Add(affattr);
        }

        return;
    }

    public void AfficheQueue(string text, int affpri)
    {
        // Empty strings are dropped, so unknown dictionary lookups that return an empty text queue
        // nothing.
        if(text != string.Empty)
        {
            AfficheAttr affattr = new AfficheAttr();
            affattr.text = text;
            affattr.priority = affpri;
            AfficheQueue(affattr);
        }
    }

    public void NewAffiche(int dictionaryid, int priority, string para1, byte type2, int para2, byte type3, int para3)
    {
        string text = string.Empty;

        switch (dictionaryid)
        {
            // Wraps the name and item name in NGUI colour tags "[ffff00]...[-]"; para2 is the item
            // id passed to Item.GetItem.
            case 40001:
                Item pItem = Item.GetItem(para2, 0);
                text = string.Format(GameUI.Get().GetDicText(dictionaryid), "[ffff00]" + para1 + "[-]", "[ffff00]" + pItem.attribute_normal.name + "[-]");
                break;
            case 50008:
                // para2 is the row key into the npc_main table, and its "name" column fills the
                // second format slot.
                string ret = m_npcmainTable.GetIniData(para2.ToString(), "name");
                text = string.Format(GameUI.Get().GetDicText(dictionaryid), para1, ret);
                break;
            default:
                text = GameUI.Get().GetDicText(dictionaryid);
                break;
        }

        AfficheQueue(text, priority);
    }

    public override void Clear()
    {
        // 播放完毕 清空
        m_affData.m_affAttrList.Clear();
        // Resetting m_bPlay lets Update start playback again once new entries are queued.
        m_affData.m_bPlay = false;
    }
}
