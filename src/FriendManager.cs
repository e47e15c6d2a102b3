/*
 * Keeps the friend list stored in the player's data in step with incoming events, and drives the
 * FriendBroad panel once one is assigned. Methods such as InsertFriend, DelFriend, UpdateFriend,
 * RecvChatWindowMsg and DealRequestMsg first change the list or frdData. Only after that do they
 * refresh frdBroad, and only when it is non-null, so they also work before the panel has loaded.
 * Outgoing friend requests pass through OpenAddfrdUI and AddFriendYes, are tracked in
 * frdData.sendrequestList through InsertSendList and RemoveSendList, and expire in Update. Init
 * must run before the other calls because it creates frdData, and Clear empties the list, the
 * queued messages and the panel state.
 */
using UnityEngine;

//====================================
//描述：好友UI管理器
//====================================
public class FriendManager : UIBase
{
    /// <summary>
    /// Lazily created singleton. Get does not call Init, so frdData stays null until Init is run on
    /// the instance.
    /// </summary>
    private static FriendManager m_Manager = null;
    public static FriendManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new FriendManager();
        }
        return m_Manager;
    }
    /// <summary>
    /// frdBroad is never assigned in this class, and every UI step checks it for null, so data
    /// changes still happen while the panel is not loaded.
    /// </summary>
    public FriendData frdData;
    public FriendBroad frdBroad;
    /// <summary>
    /// Messages queued by MsgOpenPanel. In this class they are only ever added, or emptied by
    /// Clear.
    /// </summary>
    public System.Collections.Generic.List<NetMsg> recvMsgList = new System.Collections.Generic.List<NetMsg>();
    private ETimer m_ETimer = new ETimer();
    /// <summary>
    /// Interval handed to ETimer.TimePass, which sets how often Update looks for expired send
    /// requests.
    /// </summary>
    private float m_TimeInterval = 1.0f;

    public override void Init()
    {
        //给UI管理器中的名称赋值
        m_Name = "FriendManager";
        //打开的脚本名称
        m_SrcName = "FriendBroad";
        //初始化数据部分
        frdData = new FriendData();
        new PriorityUI(this, PriorityType.PRIOR_FRIEND, WeightType.WEIGHT_ONE, true);
        //开始计时
        m_ETimer.Start();
    }
    public override void Show(bool isShow)
    {
        // Only the first Show call updates priority and asks EUI to load the FriendBroad prefab.
        // Later calls go straight to the panel, which exists only once frdBroad has been set.
        if (!m_is_SendLoad)
        {
            PrioritySet(isShow);
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        // Hiding closes the notice and resets the chat window without deactivating the board
        // itself, while InitClose runs on both show and hide.
        if (frdBroad != null)
        {
            //隐藏面板
            if (isShow)
            {
                frdBroad.gameObject.SetActiveRecursively(isShow);
            }
            else
            {
                //关闭小界面
                frdBroad.CloseNotice();
                //关闭聊天界面
                frdBroad.ResetChatWindowInfo(false);
            }
            //关闭角色界面
            frdBroad.InitClose();
        }
    }
    /// <summary>
    /// The result depends only on IsOpen. Any open sub-panel makes this the current UI, and a
    /// change from open to closed recomputes PriorityManager's current type and hides the panel
    /// through Show(false).
    /// </summary>
    public override void PrioritySet(bool b = true)
    {
        bool isShow = IsOpen();
        if (isShow == true)
        {
            m_isOpen = true;
            PriorityManager.Get().SetCurrentOpenUI(this);
        }
        else if (m_isOpen != isShow)
        {
            m_isOpen = false;
            PriorityManager.Get().currentOpenType = PriorityManager.Get().CheckCurrentType(this);
            Show(false);
        }
    }
    /// <summary>
    /// Each time the interval passes, the timer is stopped and send requests older than
    /// frdData.alivetime are dropped. Age is measured from bornTime with Time.time, and each
    /// dropped request also removes its name from alladdnamelist. The timer is then restarted.
    /// </summary>
    public override void Update()
    {
        //计时器已开启
        if (m_ETimer.TimePass(m_TimeInterval))
        {
            m_ETimer.Stop();
            for (int i = 0; i < frdData.sendrequestList.Count; i++)
            {
                if (Time.time - frdData.sendrequestList[i].bornTime > frdData.alivetime)
                {
                    frdData.alladdnamelist.Remove(frdData.sendrequestList[i].rolename);
                    frdData.sendrequestList.Remove(frdData.sendrequestList[i]);
                    // Stepping i back keeps the element that slid into the removed slot from being
                    // skipped. For [A expired, B], A is removed at i = 0, i becomes -1, and the
                    // loop then checks B at index 0.
                    i--;
                }
            }
            m_ETimer.Start();
        }
    }
    /// <summary>
    /// 执行加好友按钮
    /// </summary>
    /// <param name="frdname">好友角色名</param>
    public void OpenAddfrdUI(string frdname, int type)
    {
        // A name already in the friend list is not requested again. Only the notice is shown, and
        // during an add-all batch the batch moves on to its next entry.
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            //重复UI提示
            if (info.objname == frdname)
            {
                ScreenFlowWordMgr.Get().Add(17004);
                if (frdData.isall && frdData.alladdnamelist.Contains(frdname) && frdBroad != null)
                {
                    frdBroad.fastAddFriend.AllAddFriend(frdBroad.fastAddFriend.alladdobj);
                }
                return;
            }
        }
        AddFriendYes(frdname, type);
    }
    /// <summary>
    /// 点击执行加好友、组队申请逻辑
    /// </summary>
    /// <param name="frdname">角色名</param>
    public void AddFriendYes(string frdname, int type)
    {
        // The friend-count limit is checked before the pending-request check, so a full list shows
        // only the limit notice.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Count >= frdData.frdlimit)
        {
            ScreenFlowWordMgr.Get().Add(10245);
        }
        else if (frdData.ContainRequest(frdname))
        {
            ScreenFlowWordMgr.Get().Add(17024);
        }
        else
        {
            FriendMsg msg = new FriendMsg();
            msg.rolename = frdname;
            // Maps the caller's type to the message type: 0 to 0, 1 to 8 and 2 to 10. Any other
            // value leaves msg.type as a new FriendMsg holds it.
            if (type == 0)
            {
                msg.type = 0;
            }
            else if (type == 1)
            {
                msg.type = 8;
            }
            else if (type == 2)
            {
                msg.type = 10;
            }
            msg.Send();
        }
        // Runs whether or not a request was sent, so an add-all batch keeps advancing past names
        // rejected by the limit or duplicate checks.
        if (frdData.isall && frdData.alladdnamelist.Contains(frdname) && frdBroad != null)
        {
            frdBroad.fastAddFriend.AllAddFriend(frdBroad.fastAddFriend.alladdobj);
        }
    }
    /// <summary>
    /// 插入好友信息
    /// </summary>
    public void InsertFriend(long id, string rolename, short headid, short level, string lastlogout, string servertime, int type)
    {
        // servertime is stored even when the name is already a friend and the method returns
        // without adding a duplicate.
        frdData.servertime = servertime;
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            if (info.objname == rolename)
            {
                return;
            }
        }
        // A matching pending request is cleared whatever the type. Only type 0 shows a notice,
        // with one text when a request to this name was pending and another when none was.
        if (frdData.ContainRequest(rolename))
        {
            if (type == 0)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(17025), rolename), 0);
            }
            frdData.RemoveRequest(rolename);
        }
        else if (type == 0)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(17026), rolename), 0);
        }
        FrdBlkInfo info2 = new FrdBlkInfo();
        info2.guid = id;
        info2.objname = rolename;
        info2.headid = headid;
        info2.objlevel = level;
        info2.isfriend = true;
        // An empty lastlogout means the friend is online. Any other string marks them offline and
        // is kept on the entry.
        if (lastlogout == string.Empty)
        {
            info2.isonline = true;
        }
        else
        {
            info2.isonline = false;
        }
        info2.lastlogout = lastlogout;
        //往好友列表插入数据
        GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Add(info2);

        if (frdBroad != null)
        {
            frdBroad.AddFriend(info2);
        }
    }
    /// <summary>
    /// 删除好友信息
    /// </summary>
    public void DelFriend(string rolename)
    {
        int isFind = 0;
        // The loop breaks right after removing, because continuing to enumerate a List<T> after
        // changing it throws InvalidOperationException. Only the first entry with the name is
        // removed, and the selected entry frdblkchoose is cleared.
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            if (info.objname == rolename)
            {
                frdData.frdblkchoose = null;
                GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Remove(info);

                if (frdBroad != null)
                {
                    frdBroad.DeleteFriend(info);
                    //判断是否打开了好友的聊天面板，是否同时删除气泡图标
                    CloseOtherUI(rolename);
                }
                isFind = 1;
                break;
            }
        }
        if (isFind == 0)
        {
            Debug.Log("err!!!!!!要删除的" + rolename + "不在好友列表中");
        }
    }

    /// <summary>
    /// 关闭其他UI的时候需要执行的操作
    /// </summary>
    private void CloseOtherUI(string name)
    {
        if (frdBroad != null)
        {
            // Drops any minimized chat bubble for the removed friend and resets the chat window if
            // it is showing that friend.
            for (int i = 0; i < frdData.MinBubbleChatList.Count; i++)
            {
                if (frdData.MinBubbleChatList[i].objname == name)
                {
                    frdBroad.BubbleButtonObj.GetComponent<MinBubbleButton>().RemoveMsg(name);
                    break;
                }
            }
            if (frdBroad.ChatWindowPanelObj.active && frdData.chatfrdinfo.objname == name)
            {
                frdBroad.ResetChatWindowInfo(false);
            }
        }
    }
    public void UpdateFriend(long id, string rolename, short headid, short level, string lastlogout, string servertime)
    {
        // Unlike InsertFriend, an empty servertime leaves the stored value unchanged. The entry is
        // changed in place, so anything holding the same object sees the new values.
        if (servertime != string.Empty)
        {
            frdData.servertime = servertime;
        }
        int isFind = 0;
        FrdBlkInfo frdinfo = new FrdBlkInfo();
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            if (info.objname == rolename)
            {
                info.headid = headid;
                info.objlevel = level;
                info.guid = id;
                if (lastlogout == string.Empty)
                {
                    info.isonline = true;
                }
                else
                {
                    info.isonline = false;
                }
                info.lastlogout = lastlogout;
                frdinfo = info;
                if (frdinfo != null)
                {
                    if (frdBroad != null)
                    {
                        frdBroad.friendList.UpdateData(frdinfo);
                    }
                }
                isFind = 1;
                break;
            }
        }
        if (isFind == 0)
        {
            Debug.Log("err!!!!!!要更新的" + rolename + "不在好友列表中");
        }
    }

    public void FriendView()
    {
        // Toggles the friend panel. When it is open and visible, it is closed and priority
        // released; when the board exists, it is opened. Before the board exists, Show(true)
        // starts the load and TickLoadShortcut is handed to a LoadCommond.
        if (frdData.isopen && frdBroad != null && frdBroad.FriendPanelObj.active == true)
        {
            frdBroad.CloseFriendUI(true);
            PrioritySet(false);
        }
        else if (frdBroad != null)
        {
            frdBroad.CloseFriendUI(false);
            PrioritySet(true);
        }
        else
        {
            Show(true);
            LoadCommond loadcmd = new LoadCommond(TickLoadShortcut);
        }
    }

    /// <summary>
    /// Returns false until frdBroad exists and reports startok, then opens the friend panel and
    /// returns true.
    /// </summary>
    bool TickLoadShortcut()
    {
        if (frdBroad != null && frdBroad.startok == true)
        {
            frdBroad.CloseFriendUI(false);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 更新好友的等级、阵营与帮派信息
    /// </summary>
    /// <param name="rolename">角色名</param>
    /// <param name="level">等级</param>
    /// <param name="camp">角色阵营</param>
    /// <param name="guild">帮派</param>
    public void UpdateFriendInfo(string rolename, short level, short camp, string guild)
    {
        // Only the first friend entry with the name is updated. chatfrdinfo is updated as well
        // when it names that friend, and a loaded board reopens the chat window with the new
        // values.
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            if (info.objname == rolename)
            {
                info.Copy(level, camp, guild);
                break;
            }
        }
        if (frdData.chatfrdinfo.objname == rolename)
        {
            frdData.chatfrdinfo.Copy(level, camp, guild);
            if (frdBroad != null)
            {
                frdBroad.OpenChatWindow(frdData.chatfrdinfo);
            }
        }
    }
    /// <summary>
    /// 处理收到私聊消息
    /// </summary>
    public void RecvChatWindowMsg(int type, string rolename, string context)
    {
        // Messages from a name that is not in the friend list are not recorded.
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            if (info.objname == rolename)
            {
                // TimeSpan text has the form hh:mm:ss.fffffff, so splitting at the dot keeps
                // hh:mm:ss. For example, 14:03:27.1234567 becomes 14:03:27.
                RecvRecord(info, type, System.DateTime.Now.TimeOfDay.ToString().Split('.')[0], context);
                break;
            }
        }
    }
    /// <summary>
    /// 记录私聊聊天记录，如果有聊天面板打开则刷新界面显示
    /// </summary>
    /// <param name="who">my 为1 好友为0</param>
    private void RecvRecord(FrdBlkInfo frdinfo, int who, string strtime, string context)
    {
        ChatRecord record = new ChatRecord();
        record.Copy(who, strtime, context);
        // Holds the history at recordlimit by dropping the oldest entry first. With a limit of 50
        // and 50 records, record 0 is removed and the new one appended, leaving 50.
        if (frdinfo.chatrecordlist.Count >= frdData.recordlimit)
        {
            frdinfo.chatrecordlist.RemoveAt(0);
            frdinfo.chatrecordlist.Add(record);
        }
        else
        {
            frdinfo.chatrecordlist.Add(record);
        }
        bool isAddSucee = false;
        // When the open chat window belongs to this friend and the board exists, the window shows
        // the last record of chatfrdinfo. In every other case the bubble branch below runs
        // instead.
        if (frdData.ischatopen && frdData.chatfrdinfo.objname == frdinfo.objname)
        {
            if (frdBroad != null)
            {
                //刷新聊天面板
                if (frdData.chatfrdinfo.chatrecordlist.Count > 0)
                {
                    frdBroad.UpdateChatWindowView(frdData.chatfrdinfo.chatrecordlist[frdData.chatfrdinfo.chatrecordlist.Count - 1]);
                }
                isAddSucee = true;
            }
        }
        //没有打开聊天界面则显示小气泡消息
        if (!isAddSucee)
        {
            // The minimized bubble is shown for this friend only when the board is loaded; the
            // record is kept either way.
            if (frdBroad != null)
            {
                frdBroad.BubbleButtonObj.GetComponent<MinBubbleButton>().ShowBubble(true, frdinfo);
            }
        }
    }
    /// <summary>
    /// 处理快捷加好友的数据
    /// </summary>
    /// <param name="finfo"></param>
    public void DealRequestMsg(FastAddFriendInfo finfo)
    {
        //若是好友则不显示
        foreach (FrdBlkInfo info in GameMain.m_sGameMain.m_Me.m_Data.m_friendList)
        {
            // Requests from current friends, names already queued in requestList and the name
            // currently being handled are all ignored.
            if (info.objname == finfo.rolename)
            {
                return;
            }
        }
        foreach (FastAddFriendInfo info in frdData.requestList)
        {
            if (info.rolename == finfo.rolename)
            {
                return;
            }
        }
        //不是正在处理的信息
        if (frdData.currequestname != finfo.rolename)
        {
            // The request is queued either way, but MainManager's SetYouBut is called only when
            // the board is loaded.
            frdData.requestList.Add(finfo);
            if (frdBroad != null)
            {
                MainManager.Get().SetYouBut();
            }
        }
    }
    public void InsertSendList(string rolename)
    {
        // A name is tracked only once in sendrequestList. The notice is skipped for names in an
        // add-all batch, so a batch does not show one notice per name.
        if (frdData.ContainRequest(rolename) == false)
        {
            SendRequest request = new SendRequest();
            request.rolename = rolename;
            frdData.sendrequestList.Add(request);
            if (frdData.alladdnamelist.Contains(rolename) == false)
            {
                ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(17027), rolename), 0);
            }
        }
    }
    public void RemoveSendList(string rolename, int type)
    {
        string notice = string.Empty;
        // The pending request is removed for every type. Types 0, 1 and unknown values show
        // nothing, while types 3 and 4 share one branch that uses a different text when the name
        // is the player's own.
        frdData.RemoveRequest(rolename);
        switch (type)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                notice = GameUI.Get().GetDicText(17028);
                break;
            case 3:
                if (rolename == GameMain.m_sGameMain.m_Me.GetName())
                {
                    notice = GameUI.Get().GetDicText(17029);
                }
                else
                {
                    notice = string.Format(GameUI.Get().GetDicText(17030), rolename);
                }
                break;
            case 4:
                if (rolename == GameMain.m_sGameMain.m_Me.GetName())
                {
                    notice = GameUI.Get().GetDicText(17029);
                }
                else
                {
                    notice = string.Format(GameUI.Get().GetDicText(17030), rolename);
                }
                break;
            case 5:
                notice = string.Format(GameUI.Get().GetDicText(17031), rolename);
                break;
            case 6:
                notice = GameUI.Get().GetDicText(17032);
                break;
            default:
                break;
        }
        if (notice != string.Empty)
        {
            ScreenFlowWordMgr.Get().Add(notice, 0);
        }
    }
    /// <summary>
    /// 仅用于其他消息积压后，待打开界面调用则一起执行
    /// </summary>
    public void MsgOpenPanel(NetMsg recvMsg)
    {
        // Starts the panel load if it has not been requested yet, then queues the message, which
        // stays queued until Clear.
        if (m_is_SendLoad == false)
        {
            Show(true);
        }
        recvMsgList.Add(recvMsg);
    }
    public bool IsOpen()
    {
        if (frdBroad != null)
        {
            // The manager counts as open while any sub-panel or the notice is active, and as
            // closed whenever the board is not loaded.
            return (frdBroad.AddFriendUIObj.active
                || frdBroad.ChatWindowPanelObj.active
                || frdBroad.fastAddFriend.gameObject.active
                || frdBroad.FriendPanelObj.active
                || frdBroad.m_FriendHuiFuPanel.gameObject.active
                || frdBroad.IsNoticeOpen());
        }
        else
        {
            return false;
        }
    }
    #region Clear
    public override void Clear()
    {
        // Also empties the friend list stored on the player's data, not just this manager's own
        // data.
        frdData.ResetData();
        recvMsgList.Clear();
        GameMain.m_sGameMain.m_Me.m_Data.m_friendList.Clear();
        if (frdBroad != null)
        {
            frdBroad.ResetUI();
        }
    }
    #endregion
}
