/*
 * Holds chat state and messages. Record and singlechatdata each carry one message's sender and
 * receiver ids, channel, names and text, and Record adds a VIP level set through Copy. ChatData
 * keeps channel settings, interval and level-limit arrays and colors, along with the message,
 * history, shared-item and unviewed lists that ResetData empties.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Record
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser = string.Empty;
    public string touser = string.Empty;
    public string context = string.Empty;
    public int m_iUserVip;

    public Record()
    {
    }
    /// <summary>
    /// Overwrites all seven fields, so one Record can be reused for successive messages.
    /// </summary>
    public void Copy(long sid, long rid, short chnl, string fuer, string tuser, string ctext, int iuservip)
    {
        this.sendid = sid;
        this.receiveid = rid;
        this.channel = chnl;
        this.fromuser = fuer;
        this.touser = tuser;
        this.context = ctext;
        this.m_iUserVip = iuservip;
    }
}
public class ChatData
{
    public short ichannel;
    public short itag = 6;
    public bool isforbidden;
    public int ichatmsgcnt = 10;
    public int icurchatmsgcnt;
    public int isysmsgcnt = 20;
    public int icursysmsgcnt;
    public int iinputmaxchars = 50;
    public int[] chatinterval = new int[7];
    public ETimer[] curinterval = new ETimer[6];
    public int[] levellimit = new int[7];//世界 区域 公会
    /// <summary>
    /// Nine colors, each a six-digit RGB hex string.
    /// </summary>
    public string[] channelcolor = new string[]
		{
			"FFFFFF",
			"FFFFFF",
			"00FF00",
			"FF7F00",
			"FF00FF",
			"FF0000",
			"000000",
			"FFFFFF",
			"00FFFF"
		};
    public ArrayList ChatList = new ArrayList();
    public ArrayList BygonesList = new ArrayList();//曾经的世界聊天信息，打开聊天后显示到winds上
    public List<Item> ShareItemList = new List<Item>();
    public List<singlechatdata> unviewedList = new List<singlechatdata>();
    public string m_LastName = string.Empty;
    public ChatData()
    {
    }
    /// <summary>
    /// Clears the lists in place and resets the channel, tag, forbidden flag and current counts.
    /// Message caps, the input limit, intervals, level limits and colors keep their values.
    /// </summary>
    public void ResetData()
    {
        this.ichannel = 0;
        this.itag = 6;//并未赋值，但是加载界面title画面时读取
        this.isforbidden = false;
        this.icurchatmsgcnt = 0;
        this.icursysmsgcnt = 0;
        this.ChatList.Clear();
        this.BygonesList.Clear();
        this.ShareItemList.Clear();
        this.unviewedList.Clear();
        this.m_LastName = string.Empty;
    }
}
//---聊天未查看保存数据
public class singlechatdata
{
    public long sendid;
    public long receiveid;
    public short channel;
    public string fromuser = string.Empty;
    public string touser = string.Empty;
    public string context = string.Empty;
    public singlechatdata(long sendid1, long receiveid1, short channel1, string fromuser1, string touser1, string context1)
    {
        this.sendid = sendid1;
        this.receiveid = receiveid1;
        this.channel = channel1;
        this.fromuser = fromuser1;
        this.touser = touser1;
        this.context = context1;
    }
}
