/*
 * Send-only message whose body is the single gmcontext string after the header; it decodes nothing
 * and has no Execute override.
 */
using UnityEngine;

public class GMMsg : NetMsg
{
	// 消息内容结构
	// 聊天内容
	public string gmcontext = string.Empty;

	public GMMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_GM;
		m_MsgLen = 0;
	    m_Secret = 357;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

		NetMsg.FormatString(gmcontext);

		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new GMMsg();
	}
}
