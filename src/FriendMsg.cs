/*
 * Friend requests, refusals, removals and related notices all travel in this packet, told apart by
 * type. An incoming packet is decoded, then either handed whole to FriendManager.MsgOpenPanel when
 * no friend board exists or handled at once by ContinueMsg, which maps each type to a
 * FriendManager call. Outgoing packets always write name, type and errcode.
 */
using UnityEngine;

public class FriendMsg : NetMsg
{
	// 请求：0; 拒绝：5; 删除：4; 
    public short type;
    /// <summary>
    /// Read only when type is 6; for other types it keeps its earlier value.
    /// </summary>
    public short errcode;
	// 角色名
    public string rolename = string.Empty;
    /// <summary>
    /// Sex, profession and level of the requester, read only for type 0 and passed on to
    /// FastAddFriendInfo.Copy.
    /// </summary>
    private short m_i16Sex;
    private short m_i16Pro;
    private short m_i16Level;


	public FriendMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_FRIEND;
        m_MsgLen = 0;
        m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new FriendMsg();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();

		FormatHead();

        NetMsg.FormatString(rolename);

        NetMsg.FormatShort(type);
        NetMsg.FormatShort(errcode);

		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);

        if( FriendManager.Get().frdBroad == null)
        {
            FriendManager.Get().MsgOpenPanel(this);
        }
        else
        {
            ContinueMsg();
        }
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);

		UnFormatHead();

        this.rolename = NetMsg.UnFormatString();

        this.type = NetMsg.UnFormatShort();

        // The body length depends on type: 6 adds one short, 0 adds four, and any other type ends
        // right after the type field.
        if (type == 6)
        {
            this.errcode = NetMsg.UnFormatShort();
        }
        else if (type == 0)
        {
            // The first short after the type is read and dropped, which keeps the cursor on the
            // three fields that follow.
            NetMsg.UnFormatShort();
            m_i16Sex = NetMsg.UnFormatShort();
            m_i16Pro = NetMsg.UnFormatShort();
            m_i16Level = NetMsg.UnFormatShort();
        }
        
        NetMsg.EndUnFormat();
	}

    // 后续处理
    public override void ContinueMsg()
    {
        if (type == 0) // 收到添加请求
        {
            FastAddFriendInfo addInfo = new FastAddFriendInfo();
            addInfo.Copy(rolename, m_i16Sex, m_i16Pro, m_i16Level);
            FriendManager.Get().DealRequestMsg(addInfo);
        }
        else if (type == 4)
        {
            FriendManager.Get().RemoveSendList(rolename, 0);
        }
        else if (type == 5)
        {
            FriendManager.Get().RemoveSendList(rolename, 1);
        }
        else if (type == 8)
        {
            FriendManager.Get().RemoveSendList(rolename, 2);
        }
        else if (type == 6)
        {
            // errcode 0 to 3 maps to states 3 to 6; for example, errcode 2 gives state 5. Any
            // other errcode leaves state 0, the same state type 4 uses.
            int state = 0;
            switch (this.errcode)
            {
                case 0:
                    state = 3;
                    break;
                case 1:
                    state = 4;
                    break;
                case 2:
                    state = 5;
                    break;
                case 3:
                    state = 6;
                    break;
                default:
                    break;
            }
            FriendManager.Get().RemoveSendList(rolename, state);
        }
        else if (type == 9)      // 增加好友请求信息
        {
            FriendManager.Get().InsertSendList(rolename);
        }

     
    }
}
