/*
 * Shows the rows of the zhuiqiu table four to a page in four JieDuanZhuiQiuItem slots, with a
 * detail label for the selected row. OnEnable picks the page that holds the row at the highest
 * level the player's current level reaches, and ShowPage fills the slots from that page's rows and
 * selects a matching one. SetCurItem moves the selection and writes the row's content2 text to the
 * label. NewComerHelperManager holds this board, so slots can report clicks to it, and flags set
 * elsewhere can open a given page and slot in Start.
 */
using System;
using UnityEngine;

public class JieDuanZhuiQiuBroad : MonoBehaviour
{
    private UILabel m_Label;

    private UILabel m_PageLabel;

    private UILabel m_TipsLabel;

    /// <summary>
    /// Zero-based page currently loaded in the slots.
    /// </summary>
    private int m_CurPage;

    public JieDuanZhuiQiuItem m_CurItem;

    /// <summary>
    /// The zhuiqiu1 slot, assigned in Start; until then RestDefaulLabelDate does nothing.
    /// </summary>
    private JieDuanZhuiQiuItem defaultItem;

    /// <summary>
    /// Filled in Awake from the children zhuiqiu1 to zhuiqiu4; the page size of 4 used throughout
    /// must match this length.
    /// </summary>
    public JieDuanZhuiQiuItem[] m_ItemList = new JieDuanZhuiQiuItem[4];

    private UISprite m_LastPage;

    private UISprite m_NextPage;

    private UnityEngine.GameObject LabelParent;

    /// <summary>
    /// Page count; after OnEnable it is at least 1, even for an empty table, because (0 - 1) / 4
    /// truncates to 0.
    /// </summary>
    private int m_MaxPage;

    private Table m_Table;

    /// <summary>
    /// Level of the row to highlight, from GetSelectLevel; it is 0 when no row is within reach.
    /// </summary>
    private int m_SelectLevel;

    /// <summary>
    /// Local position of Content/item, saved in Awake and restored whenever the page or the
    /// selection changes.
    /// </summary>
    private UnityEngine.Vector3 labelDefaultPoition;

    /// <summary>
    /// Awake runs before OnEnable, so all child lookups are done before the first page is drawn.
    /// </summary>
    private void Awake()
    {
        NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad = this;
        for (int serial = 1; serial <= this.m_ItemList.Length; serial++)
        {
            JieDuanZhuiQiuItem component = base.transform.Find("zhuiqiu" + serial.ToString()).GetComponent<JieDuanZhuiQiuItem>();
            this.m_ItemList[serial - 1] = component;
        }
        this.LabelParent = base.transform.Find("Content/item").gameObject;
        this.labelDefaultPoition = new Vector3(this.LabelParent.transform.localPosition.x, this.LabelParent.transform.localPosition.y, this.LabelParent.transform.localPosition.z);
        this.m_Label = base.transform.Find("Content/item/Label").GetComponent<UILabel>();
        this.m_PageLabel = base.transform.Find("PageLabel").GetComponent<UILabel>();
        this.m_TipsLabel = base.transform.Find("TipsLabel").GetComponent<UILabel>();
        this.m_LastPage = base.transform.Find("Sprite (shangyiye)").GetComponent<UISprite>();
        this.m_NextPage = base.transform.Find("Sprite (xiayiye)").GetComponent<UISprite>();
    }

    /// <summary>
    /// Dims and disables the previous arrow on page 0 and the next arrow on the last page; with a
    /// single page both are off. The label is one-based, so page 0 of 3 reads 1/3.
    /// </summary>
    private void CheckPage()
    {
        if (this.m_CurPage == 0)
        {
            this.m_LastPage.alpha = 0.2f;
            this.m_LastPage.collider.enabled = false;
        }
        else
        {
            this.m_LastPage.alpha = 1f;
            this.m_LastPage.collider.enabled = true;
        }
        if (this.m_CurPage == (this.m_MaxPage - 1))
        {
            this.m_NextPage.alpha = 0.2f;
            this.m_NextPage.collider.enabled = false;
        }
        else
        {
            this.m_NextPage.alpha = 1f;
            this.m_NextPage.collider.enabled = true;
        }
        this.m_PageLabel.text = (this.m_CurPage + 1) + "/" + this.m_MaxPage;
    }

    /// <summary>
    /// Returns the last row serial shown on page i. On the last page only the remainder fits: with
    /// 10 goals in rows 1 to 10, page 2 ends at 2*4 + (9 % 4) + 1 = 10.
    /// </summary>
    private int GetEndIndex(int i)
    {
        int num;
        if (i == (this.m_MaxPage - 1))
        {
            // With a goal count that is a multiple of 4, the last page is full: 8 goals end at 4 + 3 + 1.
            num = ((i * 4) + ((this.m_Table.GetIniCount() - 1) % 4)) + 1;
        }
        else
        {
            num = (i + 1) * 4;
        }
        return num;
    }

    /// <summary>
    /// Searches only the four slots, which hold the current page, so a level that sits on another
    /// page gives null.
    /// </summary>
    public JieDuanZhuiQiuItem GetItemByLevel(int level)
    {
        foreach (JieDuanZhuiQiuItem item in this.m_ItemList)
        {
            if (item.GetLevel() == level)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the level of row index and, while it is 0, steps back to earlier rows. For example, if
    /// row 6 has level 0 and row 5 has level 30, asking for 6 gives 30.
    /// </summary>
    private int GetItemLevel(int index)
    {
        int level = Convert.ToInt32(this.m_Table.GetIniData(index.ToString(), "level"));
        while ((level == 0) && (index >= 0))
        {
            level = Convert.ToInt32(this.m_Table.GetIniData((index = index - 1).ToString(), "level"));
        }
        return level;
    }

    /// <summary>
    /// Gives the highest nonzero goal level not above curLevel, or 0 if none. It stops at the first
    /// larger level, so the table must be ordered by level. The goals are rows 1 to the row count.
    /// </summary>
    private int GetSelectLevel(int curLevel)
    {
        int num = 0;
        for (int i = 1; i <= this.m_Table.GetIniCount(); i++)
        {
            int num3 = Convert.ToInt32(this.m_Table.GetIniData(i.ToString(), "level"));
            if (num3 > curLevel)
            {
                break;
            }
            if (num3 > 0)
            {
                num = num3;
            }
        }
        return num;
    }

    /// <summary>
    /// ShowPage ends by restoring the first slot, so SetCurItem has to come last for the requested
    /// slot to stay selected. index is a slot from 0 to 3, not a row.
    /// </summary>
    public void GotoPage(int num, int index)
    {
        NewComerHelperManager.Get().Show(4);
        this.ShowPage(num);
        this.CheckPage();
        this.SetCurItem(this.m_ItemList[index]);
    }

    /// <summary>
    /// There is no bounds check here: CheckPage turns off the arrow colliders at either end, which
    /// keeps the page within 0 to m_MaxPage - 1.
    /// </summary>
    public void LastPage()
    {
        this.ShowPage(this.m_CurPage - 1);
        this.CheckPage();
    }

    public void NextPage()
    {
        this.ShowPage(this.m_CurPage + 1);
        this.CheckPage();
    }

    private void OnEnable()
    {
        // The table is loaded here as well as in Start, because OnEnable runs before Start the
        // first time.
        if (this.m_Table == null)
        {
            this.m_Table = TableManager.Get().GetTableFrom("zhuiqiu");
        }
        this.m_SelectLevel = this.GetSelectLevel(GameMain.m_sGameMain.m_Me.m_Data.m_CurLevel);
        // The goals are rows 1 to the row count, four a page. With 10 goals: 9 / 4 = 2, plus one = 3
        // pages.
        this.m_MaxPage = (this.m_Table.GetIniCount() - 1) / 4;
        this.m_MaxPage++;
        int start = 0;
        int end = 0;
        int i = 0;
        bool success = false;
        // Scans each page's rows for one at the selected level with a showlevel above 0, and shows
        // the first page that has one.
        while (i < this.m_MaxPage)
        {
            start = i * 4;
            start++;
            end = this.GetEndIndex(i);
            for (int serial = start; serial <= end; serial++)
            {
                if ((this.m_SelectLevel == Convert.ToInt32(this.m_Table.GetIniData(serial.ToString(), "level"))) && (Convert.ToInt32(this.m_Table.GetIniData(serial.ToString(), "showlevel")) > 0))
                {
                    this.ShowPage(i);
                    success = true;
                    break;
                }
            }
            if (success)
            {
                break;
            }
            i++;
        }
        // i reaches m_MaxPage only when no page matched, and page 0 is shown then.
        if (i == this.m_MaxPage)
        {
            this.ShowPage(0);
        }
        this.CheckPage();
        this.RestLabelShowPosition();
        this.RestDefaulLabelDate();
    }

    /// <summary>
    /// Restores the first slot's selection after a page change. This runs only once a current item
    /// exists, and it overrides the matched item chosen in ShowPage, which is deselected.
    /// </summary>
    private void RestDefaulLabelDate()
    {
        if ((this.defaultItem != null) && (this.m_CurItem != null))
        {
            this.m_CurItem.SetSelect(false);
            this.m_CurItem = this.defaultItem;
            this.SetLabelContent(this.defaultItem.GetSerial());
            this.m_CurItem.SetSelect(true);
        }
    }

    private void RestLabelShowPosition()
    {
        if (this.LabelParent != null)
        {
            this.LabelParent.transform.localPosition = this.labelDefaultPoition;
        }
    }

    /// <summary>
    /// Loads rows page*4 + 1 through GetEndIndex(page) into the slots in order, so page 1 shows
    /// rows 5 to 8. Each slot is deselected before a possible match selects it. Slots after the
    /// last row are hidden, and the detail label is emptied when no row on the page matched.
    /// </summary>
    private void ShowPage(int page)
    {
        int index = 0;
        int start = page * 4;
        start++;
        int end = this.GetEndIndex(page);
        bool select = false;
        for (int serial = start; serial <= end; serial++)
        {
            int level = Convert.ToInt32(this.m_Table.GetIniData(serial.ToString(), "level"));
            int show = Convert.ToInt32(this.m_Table.GetIniData(serial.ToString(), "showlevel"));
            this.m_ItemList[index].SetLevel(level, show);
            this.m_ItemList[index].SetSerial(serial);
            this.m_ItemList[index].SetActive(true);
            this.m_ItemList[index].SetSelect(false);
            if ((level == this.m_SelectLevel) && (show > 0))
            {
                this.SetCurItem(this.m_ItemList[index]);
                select = true;
            }
            this.m_ItemList[index].SetLabel1(this.m_Table.GetIniData(serial.ToString(), "content1"));
            index++;
        }
        while (index < 4)
        {
            this.m_ItemList[index].SetActive(false);
            index++;
        }
        if (!select)
        {
            this.m_Label.text = string.Empty;
        }
        // Set after the slots are filled and before RestDefaulLabelDate runs.
        this.m_CurPage = page;
        this.RestLabelShowPosition();
        this.RestDefaulLabelDate();
    }

    /// <summary>
    /// Moves the selection to item and shows the content2 text of the slot's row. item must not be
    /// null; the previous slot is turned off only when it is a different one.
    /// </summary>
    public void SetCurItem(JieDuanZhuiQiuItem item)
    {
        this.RestLabelShowPosition();
        if ((this.m_CurItem != null) && (this.m_CurItem != item))
        {
            this.m_CurItem.SetSelect(false);
        }
        this.m_CurItem = item;
        this.SetLabelContent(item.GetSerial());
        this.m_CurItem.SetSelect(true);
    }

    public void SetLabelContent(int serial)
    {
        // Angle brackets in the table text become square brackets, the markup that NGUI labels
        // read.
        string str = this.m_Table.GetIniData(serial.ToString(), "content2");
        str = str.Replace("<", "[");
        str = str.Replace(">", "]");
        this.m_Label.text = str;
    }

    /// <summary>
    /// Styles the labels, loads the table if OnEnable has not, and selects the zhuiqiu1 slot when
    /// nothing is selected yet.
    /// </summary>
    private void Start()
    {
        if (this.m_Label != null)
        {
            this.m_Label.font = GameUI.Get().m_MyFont;
            this.m_Label.SetLabelSize(22);
        }
        if (this.m_PageLabel != null)
        {
            this.m_PageLabel.font = GameUI.Get().m_MyFont;
            this.m_PageLabel.SetLabelSize(0x20);
        }
        this.m_LastPage.atlas = GameUI.Get().m_PubBGAtlas;
        this.m_NextPage.atlas = GameUI.Get().m_PubBGAtlas;
        if (this.m_Table == null)
        {
            this.m_Table = TableManager.Get().GetTableFrom("zhuiqiu");
        }
        if (this.m_TipsLabel != null)
        {
            this.m_TipsLabel.SetLabelColor(new Color(1f, 0.9215686f, 0.01568628f, 1f));
            this.m_TipsLabel.SetLabelSize(0x15);
        }
        this.m_TipsLabel.text = GameUI.Get().GetDicText(0x7536);
        this.defaultItem = base.transform.Find("zhuiqiu1").GetComponent<JieDuanZhuiQiuItem>();
        if ((this.defaultItem != null) && (this.m_CurItem == null))
        {
            this.m_CurItem = this.defaultItem;
            this.SetLabelContent(this.defaultItem.GetSerial());
            this.m_CurItem.SetSelect(true);
        }
        // Each NewComerHelperManager flag opens a fixed page and slot, and is then cleared so it
        // takes effect once.
        if (NewComerHelperManager.Get().bFromDanBoard)
        {
            this.GotoPage(2, 2);
            NewComerHelperManager.Get().bFromDanBoard = false;
        }
        if (NewComerHelperManager.Get().bFromAthleBroad)
        {
            this.GotoPage(2, 3);
            NewComerHelperManager.Get().bFromAthleBroad = false;
        }
        if (NewComerHelperManager.Get().bFromZhaoMuBroad)
        {
            this.GotoPage(1, 1);
            NewComerHelperManager.Get().bFromZhaoMuBroad = false;
        }
    }

    private void Update()
    {
    }
}
