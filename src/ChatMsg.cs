/*
 * Builds and reads the chat packet: FomatMsg writes the header, sender id, channel, sender and
 * receiver names, text and VIP level. UnFomatMsg reads a different order: channel, parse flag,
 * abuse flag, sender id, receiver id, text and VIP level. Execute decodes an incoming packet and
 * passes the result to ChatManager's view.
 */
using UnityEngine;

public class ChatMsg : NetMsg
{
	// 消息内容结构

	// 发送者ID
	public long sendid;

	// 频道
	public short channel;

	// 是否解析
	public short parse;

	// 是否侮辱
	public short checkabuse;

	// 接受者ID
	public long recvid;

	// 发送者名字
	public string fromuser = string.Empty;

	// 接受者名字
	public string touser = string.Empty;

	// 聊天内容
	public string context = string.Empty;

	// VIP
	public int m_iUserVip;

	public ChatMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_CHAT;
		m_MsgLen = 0;
		m_Secret = 357;
	}

	void Start()
	{
		// Takes sendid from the local player's GUID, so the id written by FomatMsg comes from the
		// player object rather than from the caller.
		sendid = GameMain.m_sGameMain.m_Me.GetGUID();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

		NetMsg.FormatInt64(sendid);

		NetMsg.FormatShort(channel);

		NetMsg.FormatString(fromuser);

		NetMsg.FormatString(touser);

		NetMsg.FormatString(context);

		NetMsg.FormatInt(this.m_iUserVip);

		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new ChatMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		// 反格式化消息
		this.UnFomatMsg(Data, Index, Cnt);

		// 显示所有频道
		channel = (short)ECTAB.ECT_ALL;

		// The decoded channel was just overwritten, so the view always gets ECT_ALL. fromuser and
		// touser keep whatever they held before, since decoding never reads them.
		ChatManager.Get().UpdateView(sendid, recvid, channel, fromuser, touser, context, m_iUserVip);
	}

	// 反格式化消息
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

		channel = NetMsg.UnFormatShort();

		parse = NetMsg.UnFormatShort();

		checkabuse = NetMsg.UnFormatShort();

		sendid = NetMsg.UnFormatInt64();

		recvid = NetMsg.UnFormatInt64();

		context = NetMsg.UnFormatString();

		m_iUserVip = NetMsg.UnFormatInt();

		NetMsg.EndUnFormat();
	}
}
