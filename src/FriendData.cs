/*
 * Holds friend and chat state: chat records with a sender type, contact entries that each carry
 * their own chat history, and outgoing friend requests stamped with a time. FriendData keeps the
 * request lists, the contacts shown as chat bubbles and the names queued for bulk adding, along
 * with limits on friends, records and names added at once. ContainRequest and RemoveRequest match
 * requests by role name, and RemoveRequest also drops that name from the bulk-add list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatRecord
{
    public int type = 0;              //消息=0 为自己 =1 =2表析
    public string strTime = "";
    public string strContext = "";
    /// <summary>
    /// Overwrites all three fields in place, so an existing record object can be reused.
    /// </summary>
    public void Copy(int who, string strT, string strC)
    {
        type = who;
        strTime = strT;
        strContext = strC;
    }
}
public class FrdBlkInfo
{
    public long guid;
    public string objname = "";
    public short objlevel;
    public short objprof;
    public short objcamp;
    public string objguild = "";
    public bool isfriend;
    public bool isonline;
    public string lastlogout = "";
    public List<ChatRecord> chatrecordlist = new List<ChatRecord>();
    public string remainTalk ="";//封鉴信息
    public short headid;//人物头像
    /// <summary>
    /// Updates only level, camp and guild; name, profession, online state and chat history stay as
    /// they were.
    /// </summary>
    public void Copy(short level, short camp, string guild)
    {
        objlevel = level;
        objcamp = camp;
        objguild = guild;
    }

    public bool isclick = true;
    public GameObject popclickObj;
}

public class SendRequest
{
    public string rolename = "";
    public float bornTime;//上次请求时间。
    public SendRequest()
    {
        rolename = "";
        // Time.time is read at construction, so bornTime is the request's creation time in seconds
        // since the game started.
        bornTime = Time.time;
    }
}

public class FriendData
{
    public bool isopen = false;
    public bool ischatopen = false;

    public int noticetype;//0世界，1=私聊

    public FrdBlkInfo frdblkchoose=null;

    public int frdlimit = 100;
    public int recordlimit = 60;
    public List<SendRequest> sendrequestList = new List<SendRequest>(); //发送的请求(可重发)
    public List<FastAddFriendInfo> requestList = new List<FastAddFriendInfo>();  //请求(如果为总名字时，可发送全部请求)
    //好友的私聊
    public FrdBlkInfo chatfrdinfo = new FrdBlkInfo();
    public List<FrdBlkInfo> MinBubbleChatList = new List<FrdBlkInfo>();
    public string currequestname = "";

    public int fastaddlimit = 24;  //一次可添加的人数
    public List<string> alladdnamelist = new List<string>(); //所有的加为好友的人名
    public bool isall = false;//是否在添加多个好友。

    public float alivetime = 60;//定时获取时间，服务器端客户端60s为单位。
    public string servertime = "";

    public FriendData()
    {
    }
    /// <summary>
    /// Empties the four lists but keeps the flags, the chosen contact and chatfrdinfo.
    /// </summary>
    public void Clear()
    {
        sendrequestList.Clear();
        requestList.Clear();
        MinBubbleChatList.Clear();
        alladdnamelist.Clear();
    }
    /// <summary>
    /// Unlike Clear, this also resets the open flag, notice type, bulk-add flag and chosen contact,
    /// but it leaves MinBubbleChatList as it is.
    /// </summary>
    public void ResetData()
    {
        isopen = false;
        sendrequestList.Clear();
        requestList.Clear();
        currequestname = "";
        noticetype = 0;
        alladdnamelist.Clear();
        isall = false;
        frdblkchoose = null;
    }

    /// <summary>
    /// Linear scan by exact role name; it returns true at the first match and false for an empty
    /// list.
    /// </summary>
    public bool ContainRequest(string fname) {
        foreach (SendRequest sendRequest in sendrequestList)
        {
            if (sendRequest.rolename == fname)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// List.Remove drops only the first matching name. The loop likewise removes only the first
    /// matching request, and the break right after RemoveAt means the index shift cannot cause a
    /// skip.
    /// </summary>
    public void RemoveRequest(string fname)
    {
        alladdnamelist.Remove(fname);
        for(int i=0;i<sendrequestList.Count;i++)
        {
            SendRequest sendRequest = sendrequestList[i];
            if(sendRequest.rolename == fname)
            {
                sendrequestList.RemoveAt(i);
                break;
            }
        }
    }
}
