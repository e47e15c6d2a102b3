/*
 * Drives the friend screen: showing the friend list, the one-to-one chat window, quick-add and
 * request panels, and delete-confirmation notices. Start links this board to FriendManager and the
 * shared FriendData, swaps button images for dictionary text labels, hides every panel, fills the
 * list from the player's friends and replays messages that FriendManager queued earlier. Opening
 * the friend panel asks the server for a fresh friend list at most once per throttle period;
 * Update clears the throttle. Chat, add, accept, reject and delete actions become messages sent to
 * the server, and chat lines are echoed locally through FriendManager.RecvChatWindowMsg.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class FriendBroad : MonoBehaviour
{
    public GameObject FriendPanelObj;
    public List<GameObject> noticeObjList = new List<GameObject>();
    public FastAddFriend fastAddFriend;
    public GameObject ChatWindowPanelObj;
    public GameObject FriendListObj;
    public GameObject AddFriendUIObj;
    public GameObject NoticeObj;
    public FriendHuiFu m_FriendHuiFuPanel;
    public UIChatWindowInput chatwinInput;
    public UIFriendLists friendList;

    public FriendData frdData;

    public UISprite chatobjhead;
    public UILabel chatobjtitle;
    public GameObject MinChatWindowObj;
    public GameObject BubbleButtonObj;
    public GameObject YouButtonObj;

    public bool startok = false;
    public ChatRecordList chatRecordList;

    public UILabel friendCountLabel;

    /// <summary>
    /// Throttle for friend-list requests: CloseFriendUI(false) sends only while canSend is true,
    /// then clears it and starts the timer; Update sets it back once TimePass reports
    /// fsendUpdateinterval has elapsed, and ResetUI also sets it back.
    /// </summary>
    ETimer m_eTimer = new ETimer();
    float fsendUpdateinterval = 30;
    bool canSend = true;

    /// <summary>
    /// m_fontSize is the scroll step per unit of input; panelheight is the lowest local y the chat
    /// record list may reach while scrolling.
    /// </summary>
    int m_fontSize = 22;
    int panelheight = (int)(200);

    public List<UISprite> m_PubList = new List<UISprite>();
    public List<UISprite> m_PubList1 = new List<UISprite>();
    public List<UISprite> m_PubList2 = new List<UISprite>();
    public List<UISprite> m_PubList3 = new List<UISprite>();
    public List<UISprite> m_PubList4 = new List<UISprite>();

    void Start()
    {
        // frdData is fetched first because almost every later step reads it; registering as
        // frdBroad lets FriendManager reach this board.
        frdData = FriendManager.Get().frdData;
        FriendManager.Get().frdBroad = this;
        GameUI.Get().m_GameList.Add(FriendManager.Get());

        // Caps the number of entries the chat record list keeps at the limit held in FriendData.
        chatRecordList.maxEntries = frdData.recordlimit;

        friendList = FriendListObj.GetComponent<UIFriendLists>();

        friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString() + "/" + frdData.frdlimit.ToString();

        // Each of these buttons has its image sprite hidden by zero scale and gets a size-24 text
        // label created from a dictionary id in its place.
        Transform temp1 = transform.FindChild("FriendPanel/Button(yijiantianjia)/Sprite (yijiantianjia1)");
        temp1.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("yijiantianj", 0, 0, transform.FindChild("FriendPanel/Button(yijiantianjia)").gameObject, 50107, 24);

        Transform temp2 = transform.FindChild("FriendPanel/AddFrd Button/Sprite (shoudongsousuo)");
        temp2.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("shoudong", 0, 0, transform.FindChild("FriendPanel/AddFrd Button").gameObject, 50108, 24);

        Transform temp3 = transform.FindChild("AddFriend/Add Button/Sprite (shoudongsousuo)");
        temp3.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("shoudong1", 0, 0, transform.FindChild("AddFriend/Add Button").gameObject, 50108, 24);

        Transform temp5 = transform.FindChild("FastAddPanel/AddAll Button/Sprite (quanbutianjia)");
        temp5.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("quangbutianjia", 0, 0, transform.FindChild("FastAddPanel/AddAll Button").gameObject, 50110, 24);

        // Covers the add buttons of Line1 through Line6, as i runs from 1 to 6.
        for (int i = 1; i < 7; i++)
        {
            MainManager.Get().CretaLabel("tianjia", 0, 0, transform.FindChild("FastAddPanel/Line List/Line" + i + "/Button").gameObject, 50109, 24);
        }

        Transform temp6 = transform.FindChild("FriendPanel/content/Button(down)/Background");
        temp6.localScale = new Vector3(79, 24, 1);

        Transform temp7 = transform.FindChild("FriendPanel/content/Button(up)/Background");
        temp7.localScale = new Vector3(79, 24, 1);

        Transform temp8 = transform.FindChild("FastAddPanel/Left1 Button/Background");
        temp8.localScale = new Vector3(79, 24, 1);

        Transform temp9 = transform.FindChild("FastAddPanel/Right1 Button/Background");
        temp9.localScale = new Vector3(79, 24, 1);

        foreach(UISprite sprite in m_PubList)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "bg";
            // Sprites whose names contain "1" or "2" get the second background colour and all
            // others the first; for example "bg1" uses m_BGColor2 and "bg" uses m_BGColor1.
            if(sprite.name.Contains("1") || sprite.name.Contains("2"))
            {
                sprite.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                sprite.color = GameUI.Get().m_BGColor1;
            }
        }

        foreach (UISprite sprite in m_PubList2)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "tag1";
            sprite.MakePixelPerfect();
        }

        foreach (UISprite sprite in m_PubList3)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "guanbi";
            sprite.MakePixelPerfect();
        }

        foreach (UISprite sprite in m_PubList4)
        {
            sprite.atlas = GameUI.Get().m_PubBGAtlas;
            sprite.spriteName = "fengexian";
            sprite.MakePixelPerfect();
        }
        chatobjhead.atlas = GameUI.Get().m_HeadsAtlas;

        SetFont();

        InitClose();

        // startok is raised before CloseFriendUI(true), which only marks the UI closed and hides
        // the friend panel without requesting a list.
        startok = true;

        CloseFriendUI(true);

        // Each AddFriend call also refreshes the friend count label.
        foreach (FrdBlkInfo friendInfo in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)//建立客户端本地好友链表
        {
            AddFriend(friendInfo);
        }

        // Messages that arrived before this board existed are replayed in arrival order, then
        // cleared so they cannot be replayed a second time.
        if (FriendManager.Get().recvMsgList.Count != 0)
        {
            for (int i = 0; i < FriendManager.Get().recvMsgList.Count; i++)
            {
                FriendManager.Get().recvMsgList[i].ContinueMsg();
            }
            FriendManager.Get().recvMsgList.Clear();
        }

        new LoadCommond(TickLoad);
    }

    /// <summary>
    /// Returns false while MainManager has no board yet; once it exists, moves the mini chat window
    /// under its bottom plane at local y 319, keeping x and z, and returns true.
    /// </summary>
    bool TickLoad()
    {
        if (MainManager.Get().m_Broad == null)
        {
            return false;
        }

        MinChatWindowObj.transform.parent = MainManager.Get().m_Broad.transform.FindChild("M_center/bottom/plane");
        MinChatWindowObj.transform.localPosition = new Vector3(MinChatWindowObj.transform.localPosition.x, 319, MinChatWindowObj.transform.localPosition.z);

        return true;
    }

    /// <summary>
    /// Hides every panel; MinChatWindowObj is then switched back on at its root only, so its
    /// children stay hidden after the recursive deactivation.
    /// </summary>
    public void InitClose()
    {
        FriendPanelObj.SetActiveRecursively(false);
        AddFriendUIObj.SetActiveRecursively(false);
        ChatWindowPanelObj.SetActiveRecursively(false);
        NoticeObj.SetActiveRecursively(false);
        fastAddFriend.OpenBlankFastAddPanel(false);
        MinChatWindowObj.SetActiveRecursively(false);
        m_FriendHuiFuPanel.ShowHuiFuPlane(false);
        frdData.ischatopen = false;
        MinChatWindowObj.active = true;
        YouButtonObj.GetComponent<MinYouButton>().ShowYouBut(true);
    }

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        if (!canSend)
        {
            if (m_eTimer.TimePass(fsendUpdateinterval))
            {
                canSend = true;
                m_eTimer.Stop();
            }
        }
    }

    /// <summary>
    /// close true hides the friend panel; false shows it and, if the throttle allows, asks the
    /// server for this player's friend list. FriendManager's priority is set in both cases.
    /// </summary>
    public void CloseFriendUI(bool close)
    {
        frdData.isopen = !close;
        if (!close)
        {
            if (canSend)
            {
                new RecvFriendListMsg() { roleid = GameMain.m_sGameMain.m_Me.GetGUID() }.Send();
                canSend = false;
                m_eTimer.Start();
            }
            FriendPanelObj.SetActiveRecursively(true);
        }
        else
        {
            FriendPanelObj.SetActiveRecursively(false);
        }
        FriendManager.Get().PrioritySet(true);
    }

    public void OpenChatWindow(FrdBlkInfo fbi)
    {
        // Reopening the friend already chatted with does nothing, so the view and the input draft
        // are not rebuilt.
        if (fbi == frdData.chatfrdinfo)
        {
            return;
        }

        frdData.chatfrdinfo = fbi;
        UpdateChatWindowInfo();
        chatRecordList.Clear();

        // Rebuilds the view from stored history and drops system-prompt records from it, so those
        // prompts are not shown again on later openings.
        List<ChatRecord> tmp = new List<ChatRecord>();
        foreach (ChatRecord val in frdData.chatfrdinfo.chatrecordlist)
        {
            if (val.type != (int)ChatMsgInfo.ChatMsgType.sysname)
            {
                UpdateChatWindowView(val);
                tmp.Add(val);
            }
        }

        frdData.chatfrdinfo.chatrecordlist = tmp;

        // Removes the pending bubble notice for this friend at most once, stopping at the first
        // matching name.
        for (int i = 0; i < frdData.MinBubbleChatList.Count; i++)
        {
            if (frdData.MinBubbleChatList[i].objname == frdData.chatfrdinfo.objname)
            {
                BubbleButtonObj.GetComponent<MinBubbleButton>().RemoveMsg(frdData.chatfrdinfo.objname);
                break;
            }
        }

        // Restores the draft that ResetChatWindowInfo saved when this friend's window was last
        // closed, then gives the input focus.
        chatwinInput.text = fbi.remainTalk;
        ChatWindowPanelObj.SetActiveRecursively(true);
        frdData.ischatopen = true;

        chatwinInput.SendMessage("OnSelectTrue",SendMessageOptions.DontRequireReceiver);
        chatwinInput.selected = true;
        chatwinInput.isselected = true;
    }

    /// <summary>
    /// With open false and a chat in progress, saves the unsent text as that friend's draft and
    /// clears chatfrdinfo, so the next OpenChatWindow for the same friend is not skipped; with open
    /// true nothing happens.
    /// </summary>
    public void ResetChatWindowInfo(bool open = false)
    {
        if (!open)
        {
            if (frdData.chatfrdinfo != null)
            {
                ChatWindowPanelObj.SetActiveRecursively(false);
                frdData.chatfrdinfo.remainTalk = chatwinInput.text;
                frdData.chatfrdinfo = null;
                chatobjtitle.text = string.Empty;
                frdData.ischatopen = false;
            }
        }
    }

    public void UpdateChatWindowInfo()
    {
        chatobjtitle.text = string.Format(GameUI.Get().GetDicText(10240), frdData.chatfrdinfo.objname);
        chatobjhead.spriteName = MusterBroad.GetHeadImgName(frdData.chatfrdinfo.headid);
    }

    /// <summary>
    /// Lines by the player use the player's name and lines by the other side use the chat friend's
    /// name; both get a name and time header in NGUI colour markup and abuse-word filtering. Any
    /// other type is treated as a system line with an empty header and unfiltered text.
    /// </summary>
    public void UpdateChatWindowView(ChatRecord cr)
    {
        string rolename = string.Empty;
        string rolenamecontext = string.Empty;
        string context = string.Empty;
        string strcontext = string.Empty;
        if (cr.type == (int)ChatMsgInfo.ChatMsgType.my)
        {
            rolename = GameMain.m_sGameMain.m_Me.GetName();
            rolenamecontext = "[00FFFF]" + rolename + "[-]   [00FF00]【" + cr.strTime + "】[-]";
            strcontext = ChatManager.Get().ReplaceAbuseWords(cr.strContext);
        }
        else if (cr.type == (int)ChatMsgInfo.ChatMsgType.other)
        {
            rolename = frdData.chatfrdinfo.objname;
            rolenamecontext = "[00FFFF]" + rolename + "[-]   [00FF00]【" + cr.strTime + "】[-]";
            strcontext = ChatManager.Get().ReplaceAbuseWords(cr.strContext);
        }
        else
        {
            rolename = GameUI.Get().GetDicText(10241);
            rolenamecontext = string.Empty;
            strcontext = cr.strContext;
        }
        context = "Ф" + strcontext;
        chatRecordList.Add(cr.type, rolenamecontext, context);
    }

    /// <summary>
    /// Text made only of ' ' characters counts as empty; for example "   " leaves isempty true,
    /// while a tab counts as content. Empty input sends nothing, shows a system prompt and clears
    /// the input.
    /// </summary>
    public void SendChatMsg()
    {
        bool isempty = true;
        char space;

        string tmp = chatwinInput.text;

        for (int i = 0; i < tmp.Length; i++)
        {
            space = tmp[i];

            if (space != ' ')
            {
                isempty = false;
            }
        }

        if (chatwinInput.text == string.Empty||isempty)
        {
            FriendManager.Get().RecvChatWindowMsg((int)ChatMsgInfo.ChatMsgType.sysname, frdData.chatfrdinfo.objname,GameUI.Get().GetDicText(10242));
            chatwinInput.text = string.Empty;
        }
        else
        {
            ChatWindowMsg tms = new ChatWindowMsg();
            tms.rolename = frdData.chatfrdinfo.objname;
            tms.context = chatwinInput.text;
            tms.Send();

            // After sending, the line is echoed locally as the player's own; if the recipient is
            // in the offline list, a system prompt follows it.
            FriendManager.Get().RecvChatWindowMsg((int)ChatMsgInfo.ChatMsgType.my, frdData.chatfrdinfo.objname, tms.context);
            
            //如果发送对象是离线的，转发消息后，加上‘当前对象不在线’的系统提示
            foreach (UIFriend frd in friendList.offlinefriendlist)
            {
                if (frd.rolename == frdData.chatfrdinfo.objname)
                {
                    FriendManager.Get().RecvChatWindowMsg((int)ChatMsgInfo.ChatMsgType.sysname, frdData.chatfrdinfo.objname, GameUI.Get().GetDicText(10243));
                    break;
                }
            }

            chatwinInput.text = string.Empty;
            chatwinInput.selected = true;
        }
    }

    /// <summary>
    /// The one-key-add button asks the server for the players to add (RecvFriendFastAddMsg fills
    /// the quick-add panel).
    /// </summary>
    void OnFastAdd()
    {
        new FriendFastAddMsg().Send();
    }

    /// <summary>
    /// Each pending request goes to UpdateFastAddWindow with type 1; each call reopens the panel
    /// and clears alladdnamelist before inserting that entry.
    /// </summary>
    public void OpenRequestUI()
    {
        for (int i = 0; i < frdData.requestList.Count; i++)
        {
            UpdateFastAddWindow(frdData.requestList[i], 1);
        }
        FriendManager.Get().PrioritySet(true);
    }

    /// <summary>
    /// Clones NoticeObj under the same parent with its position and scale and tracks the clone in
    /// noticeObjList; a second delete notice for the same name is not created.
    /// </summary>
    public void OpenDelFrdUI(string frdname)
    {
        if (!ExistSameNotice(frdname, NoticeType.DELETEFRIEND))
        {
            GameObject tmp = Instantiate(NoticeObj) as GameObject;
            tmp.transform.parent = NoticeObj.transform.parent;
            tmp.transform.localPosition = NoticeObj.transform.localPosition;
            tmp.transform.localScale = NoticeObj.transform.localScale;

            noticeObjList.Add(tmp);

            FriendNotice fn = tmp.GetComponent<FriendNotice>();
            if (fn != null)
            {
                fn.m_dealName = frdname;
                fn.m_noticeType = NoticeType.DELETEFRIEND;
                fn.m_contextLabel.text = string.Format(GameUI.Get().GetDicText(10244), frdname);
                tmp.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Matches on both name and notice type across every tracked notice clone.
    /// </summary>
    public bool ExistSameNotice(string requestname,NoticeType noticetype)
    {
        FriendNotice fn = null;

        for (int i = 0; i < noticeObjList.Count; i++)
        {
            fn = noticeObjList[i].GetComponent<FriendNotice>();

            if (fn.m_dealName == requestname && fn.m_noticeType == noticetype)
                return true;
        }

        return false;
    }
    
    /// <summary>
    /// When the friend count equals frdlimit, a type 6 message with errcode 1 is sent instead of
    /// accepting; a name already in the list only shows a flow-word and sends nothing; otherwise a
    /// type 4 message is sent.
    /// </summary>
    public void AcceptAddMsg(string currequestname)
    {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count == frdData.frdlimit)
        {
            ScreenFlowWordMgr.Get().Add(10245);
            new FriendMsg() { rolename = currequestname, type = 6, errcode = 1 }.Send();
        }
        else
        {
            foreach (FrdBlkInfo friendinfo in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
            {
                if (friendinfo.objname == currequestname)
                {
                    ScreenFlowWordMgr.Get().Add(10246);
                    return;
                }
            }
            new FriendMsg() { rolename = currequestname, type = 4 }.Send();
        }
    }

    public void RejectAddMsg(string currequestname)
    {
        new FriendMsg() { rolename = currequestname, type = 5 }.Send();
    }

    public void DelFriendYes(string frdname)
    {
        new FriendMsg() { rolename = frdname, type = 1 }.Send();
    }

    /// <summary>
    /// Null is ignored. The label counts the player's m_friendList, not the UI list, so it shows
    /// that list's size at the time of the call.
    /// </summary>
    public void AddFriend(FrdBlkInfo friendinfo)
    {
        if (friendinfo != null)
        {
            friendList.Add(friendinfo);
            friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString() + "/" + frdData.frdlimit.ToString();
        }
    }


    public void DeleteFriend(FrdBlkInfo friendinfo)
    {
        if (friendinfo != null)
        {
            friendList.Del(friendinfo);
            friendCountLabel.text = GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count.ToString() + "/" + frdData.frdlimit.ToString();
        }

    }

    /// <summary>
    /// Null is ignored; otherwise the panel opens with the given type, the all-add name list is
    /// cleared, and the entry is inserted.
    /// </summary>
    public void UpdateFastAddWindow(FastAddFriendInfo fafi, int type = 0)
    {
        if (fafi != null)
        {
            fastAddFriend.OpenBlankFastAddPanel(true, type);

            frdData.alladdnamelist.Clear();
            fastAddFriend.InsertFastFriend(fafi);
        }
    }

    /// <summary>
    /// Scrolling happens only when content is taller than the view. The y value after the move must
    /// stay strictly between panelheight and TotalHeight minus m_ChatHeight plus panelheight,
    /// otherwise y snaps to the edge in the direction of val. Example: TotalHeight 500 and
    /// m_ChatHeight 300 give the range 200 to 400; at y 210 with val 1, tempy is 188, so y is set
    /// to 200.
    /// </summary>
    public void CWUpAndDown(float val)
    {
        float tempy = chatRecordList.transform.localPosition.y - val * m_fontSize;

        if (chatRecordList != null && chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight > 0)
        {
            if (tempy > panelheight && tempy < chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight + panelheight)
            {
                chatRecordList.transform.localPosition += new Vector3(0, -val * m_fontSize, 0);
            }
            else if (val > 0)
            {
                chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, panelheight, chatRecordList.transform.localPosition.z);
            }
            else if (val < 0)
            {
                chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight + panelheight, chatRecordList.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// Same step, range and clamping as CWUpAndDown, applied to drag input.
    /// </summary>
    public void DragContent(float val)
    {
        float tempy = chatRecordList.transform.localPosition.y - val * m_fontSize;

        if (chatRecordList != null && chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight > 0)
        {
            if (tempy > panelheight && tempy < chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight + panelheight)
            {
                chatRecordList.transform.localPosition += new Vector3(0, -val * m_fontSize, 0);
            }
            else if (val > 0)
            {
                chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, panelheight, chatRecordList.transform.localPosition.z);
            }
            else if (val < 0)
            {
                chatRecordList.transform.localPosition = new Vector3(chatRecordList.transform.localPosition.x, chatRecordList.TotalHeight - ChatRecordList.m_ChatHeight + panelheight, chatRecordList.transform.localPosition.z);
            }
        }
    }


    void ViewDetail()
    {
        // The friend's guid is read before ResetChatWindowInfo clears chatfrdinfo, so this order
        // must be kept.
        MusterManager.Get().ViewInfo(frdData.chatfrdinfo.guid, 0);
        ResetChatWindowInfo();
        FriendManager.Get().PrioritySet(true);
    }

    /// <summary>
    /// Checks only direct children of this object for names containing "NoticeUI(Clone)".
    /// </summary>
    public bool IsNoticeOpen()
    {
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            if (transform.GetChild(i).name.Contains("NoticeUI(Clone)"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the NoticeObj template, then untracks and destroys each direct child whose name
    /// contains "NoticeUI(Clone)".
    /// </summary>
    public void CloseNotice()
    {
        NoticeObj.SetActiveRecursively(false);
        for (int i = 0; i < transform.GetChildCount(); i++)
        {

            if (transform.GetChild(i).name.Contains("NoticeUI(Clone)"))
            {
                noticeObjList.Remove(transform.GetChild(i).gameObject);
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Empties the list, shows a zero count, and lifts the throttle so the next opening requests
    /// the friend list at once.
    /// </summary>
    public void ResetUI()
    {
        canSend = true;
        friendCountLabel.text = "0/" + frdData.frdlimit.ToString();
        friendList.Clear();
    }
}
