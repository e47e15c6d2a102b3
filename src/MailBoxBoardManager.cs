/*
 * Runs the mailbox window. It pages through the player's mail list seven entries at a time using
 * seven pooled row widgets, shows the selected mail's text, rewards and attachments, and sends
 * read, delete and take-attachment requests to the server. Setup is split in two: Show requests
 * the load with initBoard as its callback, and initBoard finds the labels, builds the row pool and
 * helpers, wires the buttons, then calls Show again. The list changes through NeedUpdate, which
 * redraws at once when the window is showing and otherwise waits for the next Show(true). ItemBox
 * draws one attachment slot and ConfirmPanel wraps the delete confirmation dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailBoxBoardManager : UIBase
{

    private int currPage = 1;
    private int totalPage = 1;
    private const int itemCountPerPage = 7;

    /// <summary>
    /// Row pool sized to itemCountPerPage. Each row's object name is its slot index, which click
    /// and delete parse back.
    /// </summary>
    private MailListItem[] mailListItem = new MailListItem[7];

    public MailBoxBoard m_Board;

    private static MailBoxBoardManager m_Instance;

    /// <summary>
    /// Set by delete and read by _delete, so the confirm dialog's OK acts on the row clicked last.
    /// </summary>
    private MailItem toDeleteItem;
    private MailListItem selectedItem;
    private MailItem selectedMail;

    private UILabel senderLabel;
    private UILabel subjectLabel;
    private UILabel contentLabel;
    private UILabel expLabel;
    private UILabel goldenLabel;
    private UILabel curByTotalPage;

    private bool isShowed = false;
    private int itemCountCurrPage = 0;

    private ConfirmPanel confirmPanel;

    private ItemBox[] itemBoxes;

    /// <summary>
    /// Starts true so the first Show(true) after load or Clear draws the list.
    /// </summary>
    private bool needUpdate = true;

    public MailBoxBoardManager()
    {
    }

    public static MailBoxBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new MailBoxBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    public override void Init()
    {
        m_Name = "MailBoxBoardManager";
        m_SrcName = "MailBoxBoard";
        new PriorityUI(this, PriorityType.PRIOR_MAIL, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            // initBoard receives isShow and calls Show again, and by then m_is_SendLoad is already
            // set, so the load is requested only once.
            EUI.Get().Load(m_SrcName, initBoard, isShow);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.active = isShow;
            m_Board.showableBoard.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                isShowed = isShow;
                if (needUpdate)
                {
                    refreshList();

                    needUpdate = false;
                }
            }
            else
            {
                // Hiding the window also hides any open delete confirmation.
                m_Board.confirmPanel.gameObject.SetActive(isShow);
            }

            isShowed = isShow;
        }
    }

    public void deleteMailByID(long id)
    {
        foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList)
        {
            if (item.id == id)
            {
                // The loop breaks right after Remove, so the enumerator never advances over the
                // changed list.
                GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Remove(item);
                NeedUpdate = true;
                break;
            }
        }

        // The pending delete target is dropped whether or not a matching id was found.
        toDeleteItem = null;
        setMailNotice();
    }

    public void getMailFilesByID(long id)
    {
        foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList)
        {
            if (item.id == id)
            {
                // Empties the attachment list kept in the local copy of the mail.
                item.Clear();
                fillDetail(selectedMail);
                break;
            }
        }
    }

    public bool NeedUpdate
    {
        set
        {
            needUpdate = value;
            // A redraw while hidden is deferred: the flag stays set and Show(true) does the
            // refresh later.
            if (isShowed && needUpdate)
            {
                clearDetail();
                refreshList();
                needUpdate = false;
            }
        }
        get { return needUpdate; }
    }

    /// <summary>
    /// Counts mails not marked Readed and passes the total to the main screen's mail badge.
    /// </summary>
    public static void setMailNotice()
    {
        int noReadMailCount = 0;
        foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList)
        {
            if (!item.Readed)
            {
                noReadMailCount++;
            }
        }
        MainManager.Get().SetEmailNotice(noReadMailCount);
    }

    /// <summary>
    /// Runs as the load callback and reads m_Board at once, so the board must be assigned before
    /// the callback fires.
    /// </summary>
    private void initBoard(bool isShow)
    {

        senderLabel = m_Board.sender.GetComponent<UILabel>();
        subjectLabel = m_Board.subject.GetComponent<UILabel>();
        contentLabel = m_Board.content.GetComponent<UILabel>();
        expLabel = m_Board.exp.GetComponent<UILabel>();
        goldenLabel = m_Board.golden.GetComponent<UILabel>();
        curByTotalPage = m_Board.curByTotalPage.GetComponent<UILabel>();

        confirmPanel = new ConfirmPanel(m_Board.confirmPanel);

        itemBoxes = new ItemBox[m_Board.detailItems.Length];
        for (int i = 0; i < itemBoxes.Length; i++)
        {
            itemBoxes[i] = new ItemBox(m_Board.detailItems[i]);
        }

        // Sends SetLabel with the game font to every component on the board that has a receiver;
        // components without one are skipped.
        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        
        for (int i = 0; i < m_Board.commons.Length; i++)
        {
            UISlicedSprite[] uiss = m_Board.commons[i].GetComponentsInChildren<UISlicedSprite>();

            foreach(UISlicedSprite uis in uiss)
            {
                uis.atlas = GameUI.Get().m_PubBGAtlas;
                if (uis.name.Contains("bg"))
                {
                    // Background sprites at depth 0 get the first background color and all deeper
                    // ones get the second.
                    if (uis.depth == 0)
                        uis.color = GameUI.Get().m_BGColor1;
                    else
                    {
                        uis.color = GameUI.Get().m_BGColor2;
                    }
                }
            }
        }

        for (int i = 0; i < 7; i++)
        {
            MailListItem item = createMailListItem(i.ToString());
            // Rows are placed 70 units apart going down, so slot 3 sits at y = -210.
            item.transform.localPosition = new Vector3(0, -70 * i, 0f);
            mailListItem[i] = item;
        }

        clear();

        // Everything starts hidden; the Show call below then turns on only the parts that isShow
        // asks for.
        m_Board.gameObject.SetActiveRecursively(false);

        Show(isShow);

        m_Board.closeButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += close;
        m_Board.nextButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += nextPage;
        m_Board.prevButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += prevPage;
        m_Board.takenButton.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += taken;

        confirmPanel.OKMsg.m_OnClickCallBack += OK;
        confirmPanel.CancelMsg.m_OnClickCallBack += Cancel;

        refreshList();
    }

    private void OK()
    {
        _delete();

        confirmPanel.Show(false);
    }

    private void Cancel()
    {
        confirmPanel.Show(false);
    }

    private void refreshList()
    {
        int mailListItemCount = GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Count;

        // Integer division gives the page count and keeps at least one page: 15 mails give 14/7 +
        // 1 = 3 pages, and 0 mails give -1/7 + 1 = 1 page because C# truncates toward zero.
        totalPage = (mailListItemCount - 1) / itemCountPerPage + 1;

        // Keeps the current page valid after mails are removed, for example when the last mail on
        // the final page is deleted.
        currPage = Mathf.Clamp(currPage, 1, totalPage);

        itemCountCurrPage = 0;

        // On page 2, mails 7 to 13 fill slots 0 to 6, and the loop stops early at the end of the
        // list.
        for (int i = (currPage - 1) * itemCountPerPage;
            (i < currPage * itemCountPerPage) && (i < mailListItemCount); i++)
        {
            mailListItem[i - (currPage - 1) * itemCountPerPage].setValue(GameMain.m_sGameMain.m_Me.m_Data.m_MailList[i]);
            itemCountCurrPage++;
        }

        for (int i = 0; i < itemCountPerPage; i++)
        {
            if (i < itemCountCurrPage)
            {
                mailListItem[i].active = true;
                // Shown rows go under the list anchor; unused rows are moved back under the board
                // root and hidden.
                mailListItem[i].transform.parent = m_Board.listItemAnchor;
            }
            else
            {
                mailListItem[i].active = false;
                mailListItem[i].transform.parent = m_Board.gameObject.transform;
            }
        }

        curByTotalPage.text = currPage + "/" + totalPage;

        if (currPage == 1)
        {
            setButtonActive(m_Board.prevButton, false);
            m_Board.m_lblLingQu.color = Color.gray * 0.5f;
        }
        else
        {
            setButtonActive(m_Board.prevButton, true);
        }

        if (currPage == totalPage)
        {
            setButtonActive(m_Board.nextButton, false);
            m_Board.m_lblLingQu.color = Color.gray * 0.5f;
        }
        else
        {
            setButtonActive(m_Board.nextButton, true);
        }

        setMailNotice();
    }

    private void fillDetail(MailItem item)
    {
        senderLabel.text = item.Sender;
        subjectLabel.text = item.Subject;
        contentLabel.text = item.Content;
        expLabel.text = item.Exp.ToString();
        goldenLabel.text = item.Golden.ToString();

        clearItemBox();
        // Assumes the mail has no more attachments than there are detail slots in itemBoxes.
        for (int i = 0; i < item.ItemCount; i++)
        {
            itemBoxes[i].addItem(item[i].first, item[i].second);
        }
        // With no attachments, the take button is disabled.
        if (item.ItemCount == 0)
        {
            setButtonActive(m_Board.takenButton, false);
            m_Board.m_lblLingQu.color = Color.gray * 0.5f;
        }
        else
        {
            setButtonActive(m_Board.takenButton, true);
        }
    }

    public static void setButtonActive(Transform button, bool active)
    {
        // Turning off the collider blocks clicks; the color change only gives visual feedback.
        if (button.collider != null)
            button.collider.enabled = active;

        foreach (UISprite uis in button.GetComponentsInChildren<UISprite>(true))
        {
            if (active)
                uis.color = Color.white;
            else
                uis.color = new Color(0.47843137f, 0.47843137f, 0.47843137f);
        }
        foreach (UILabel ul in button.GetComponentsInChildren<UILabel>(true))
        {
            if (active)
                ul.color = Color.white;
            else
                ul.color = new Color(0.47843137f, 0.47843137f, 0.47843137f);
        }
    }

    private void clearDetail()
    {
        senderLabel.text = string.Empty;
        subjectLabel.text = string.Empty;
        contentLabel.text = string.Empty;
        expLabel.text = string.Empty;
        goldenLabel.text = string.Empty;
        clearItemBox();
    }

    private void clearItemBox()
    {
        foreach (ItemBox ib in itemBoxes)
        {
            ib.reset();
        }
    }

    private MailListItem createMailListItem(string name)
    {
        // The row prefab is cloned, so each pooled row has its own copy.
        MailListItem mli = new MailListItem(m_Board.listItem);
        mli.parent = m_Board.listItemAnchor;
        mli.transform.localPosition = Vector3.zero;
        mli.transform.localScale = Vector3.one;
        mli.reset();
        mli.setName(name);

        // Both handlers get the clicked child object, and its parent is this row, whose name is
        // the slot index.
        mli.DeleteMsg.m_OnClickCallBackWithSender += delete;
        mli.ClickMsg.m_OnClickCallBackWithSender += click;

        return mli;
    }

    private void close()
    {
        Show(false);
    }

    private void nextPage()
    {
        if (currPage < totalPage)
        {
            currPage++;
            refreshList();
        }
    }

    private void prevPage()
    {
        if (currPage > 1)
        {
            currPage--;
            refreshList();
        }
    }

    private void taken()
    {
        if (selectedMail != null)
            new SendNM_GET_MAIL_FIlES() { id = selectedMail.id }.Send();
    }

    private void delete(GameObject sender)
    {
        // The sender is the delete child of a pooled row, so its parent's name is a slot index
        // from "0" to "6".
        int indexOfMailListItem = int.Parse(sender.transform.parent.name);

        toDeleteItem = mailListItem[indexOfMailListItem].mailItem;

        // Unread mails and mails that still hold attachments need confirmation first; any other
        // mail is deleted right away.
        if (!toDeleteItem.Readed)
        {
            confirmPanel.WarningLabel.text = GameUI.Get().GetDicText(28004);
            confirmPanel.Show(true);
            return;
        }
        else if (toDeleteItem.ItemCount > 0)
        {
            confirmPanel.WarningLabel.text = GameUI.Get().GetDicText(28010);
            confirmPanel.Show(true);
            return;
        }

        _delete();
    }

    private void _delete()
    {
        if (toDeleteItem == null)
        {
            return;
        }

        // Only the request is sent here; the local list changes when deleteMailByID runs.
        SeReNM_DELETE_MAIL sdm = new SeReNM_DELETE_MAIL();
        sdm.id = toDeleteItem.id;
        sdm.Send();
    }

    private void click(GameObject sender)
    {
        int indexOfMailListItem = int.Parse(sender.transform.parent.name);

        selectedItem = mailListItem[indexOfMailListItem];
        selectedMail = selectedItem.mailItem;

        fillDetail(mailListItem[indexOfMailListItem].mailItem);

        // Marks the mail as read locally, updates the row icon and tells the server, so the notice
        // count below already leaves this mail out.
        getMailItemByID(mailListItem[indexOfMailListItem].mailItem.id).Readed = true;
        mailListItem[indexOfMailListItem].setReaded(true);
        SendNM_READ_MAIL snm = new SendNM_READ_MAIL();
        snm.id = mailListItem[indexOfMailListItem].mailItem.id;
        snm.Send();

        setMailNotice();
    }

    private MailItem getMailItemByID(long id)
    {
        foreach (MailItem item in GameMain.m_sGameMain.m_Me.m_Data.m_MailList)
        {
            if (item.id == id)
            {
                return item;
            }
        }

        return null;
    }

    private void clear()
    {
        if (m_Board == null) return;
        clearDetail();
        curByTotalPage.text = "1/1";
        clearItemBox();
        setButtonActive(m_Board.takenButton, false);
        m_Board.m_lblLingQu.color = Color.gray * 0.5f;
    }

    public override void Clear()
    {
        // Empties the player's mail list itself, not just this window's view, and resets paging so
        // the next Show redraws.
        GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Clear();
        clear();
        currPage = 1;
        totalPage = 1;
        itemCountCurrPage = 0;
        needUpdate = true;
    }

}

/// <summary>
/// One attachment slot in the detail view. It adds its icon, and for general ids a marker overlay,
/// when first needed and removes them on reset.
/// </summary>
class ItemBox
{
    private UISlicedSprite icon;
    private UISprite hunpo;
    private Transform ts;

    public ItemBox(Transform ts)
    {
        this.ts = ts;
        Name = MailListItem.getUIElement<UILabel>("name", ts);
        Name.transform.localScale = new Vector3(16f, 16f, 1f);
    }

    public UILabel Name { get; set; }

    public void reset()
    {
        Name.text = string.Empty;
        if (icon != null)
        {
            // Clears the star display under the slot before the icon is destroyed.
            GeneralItem.SetStar(-1, 0, -1, icon.transform.parent);
            NGUITools.Destroy(icon.gameObject);
            icon = null;
        }
        if (hunpo != null)
        {
            NGUITools.Destroy(hunpo.gameObject);
        }
    }

    public void addItem(int id, int count)
    {
        if (icon == null)
        {
            icon = NGUITools.AddWidget<UISlicedSprite>(ts.gameObject);
            icon.transform.localScale = new Vector3(64f, 64f, 1f);
            icon.transform.localPosition = new Vector3(0f, 0f, -1f);
            icon.depth = 9;
        }

        // The first digit of the id picks the data table and atlas: "2" uses item_main, "1" uses
        // equipbase and "7" uses general_main, so 70012 would be drawn as a general head.
        if (id.ToString().StartsWith("2"))
        {
            Table t = TableManager.Get().GetTableFrom("item_main");
            icon.atlas = GameUI.Get().m_ItemAtlas;
            icon.spriteName = t.GetIniData(id.ToString(), "iconPic");
            GeneralItem.SetStar(-1, -1, icon.transform.parent);
            Name.text = t.GetIniData(id.ToString(), "name");
            if (hunpo != null)
            {
                NGUITools.Destroy(hunpo.gameObject);
            }
        }
        else if (id.ToString().StartsWith("1"))
        {
            Table t = TableManager.Get().GetTableFrom("equipbase");
            icon.atlas = GameUI.Get().m_EquipAtlas;
            icon.spriteName = t.GetIniData(id.ToString(), "icon");
            GeneralItem.SetStar(-1, -1, icon.transform.parent);
            Name.text = t.GetIniData(id.ToString(), "name");
            if (hunpo != null)
            {
                NGUITools.Destroy(hunpo.gameObject);
            }
        }
        else if (id.ToString().StartsWith("7"))
        {
            Table t = TableManager.Get().GetTableFrom("general_main");
            icon.atlas = GameUI.Get().m_HeadsAtlas;
            icon.spriteName = t.GetIniData(id.ToString(), "icon");
            GeneralItem.SetStar(-1, id, -1, icon.transform.parent);
            Name.text = t.GetIniData(id.ToString(), "name");

            // Only general entries get the extra marker sprite, drawn one depth above the icon.
            if (hunpo == null)
            {
                hunpo = NGUITools.AddWidget<UISprite>(ts.gameObject);
            }

            hunpo.transform.localPosition = new Vector3(23f, -25f, 0f);
            hunpo.atlas = GameUI.Get().m_HeadsAtlas;
            hunpo.spriteName = "hun";
            hunpo.depth = icon.depth + 1;
            hunpo.MakePixelPerfect();
        }
        else
        {
            if (hunpo != null)
            {
                NGUITools.Destroy(hunpo.gameObject);
            }
            GeneralItem.SetStar(-1, id, -1, icon.transform.parent);
        }

        // The count is appended to the name set above; fillDetail resets the slot first, so for an
        // id with an unknown prefix the label shows only "X" and the count.
        Name.text += "X" + count;
    }
}

/// <summary>
/// Wraps the mail delete confirmation. It looks up its warning label and OK and Cancel buttons by
/// child name under the given transform.
/// </summary>
class ConfirmPanel
{
    private Transform ts;

    public ConfirmPanel(Transform ts)
    {
        this.ts = ts;
        WarningLabel = MailListItem.getUIElement<UILabel>("WarningText", ts);
        OKMsg = MailListItem.getUIElement<SystemSettingButtonMessage>("Ok", ts);
        CancelMsg = MailListItem.getUIElement<SystemSettingButtonMessage>("Cancel", ts);
    }

    public void Show(bool isShow)
    {
        ts.gameObject.SetActiveRecursively(isShow);
    }

    public SystemSettingButtonMessage OKMsg { get; set; }

    public SystemSettingButtonMessage CancelMsg { get; set; }

    public UILabel WarningLabel { get; set; }
}
