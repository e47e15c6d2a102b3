/*
 * Requests a fabao level-up and applies the result. The request sends guid, target item number,
 * item-type byte and the shared static numType. The reply gives result, guid, new luck and new
 * item number.
 */
using System;

public class LevelUpFaBaoMsg : NetMsg
{
	public long guid;
	
	public int destitemnumber;
	
	public byte useitemtype;
	public int fabaoLuck;
	public int newitemnumber;
	public byte result;
	/// <summary>
	/// Static, so one value is shared by every instance and is sent with each request.
	/// </summary>
	public static byte numType;
	
	public LevelUpFaBaoMsg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_FABAO_LEVEL_UP;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new LevelUpFaBaoMsg();
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		
		NetMsg.FormatInt64(guid);
		
		NetMsg.FormatInt(destitemnumber);
		
		NetMsg.FormatByte(useitemtype);
		
		NetMsg.FormatByte(numType);
		
		return NetMsg.EndFormat();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		// With no break, every entry with that guid is updated. Result 0 shows text 10366, stores
		// the new item number and calls InitToEqs; any other value shows 10367. Luck is stored
		// either way.
		foreach (ItemFaBaoShow item in FaBaoManager.Get().m_FaBaoList)
		{

			if(item != null)
			{
				if(item.m_guid == guid)
				{
					if(result == 0)
					{
						ScreenFlowWordMgr.Get().Add(10366);
						item.m_itemNumber = newitemnumber;
						item.InitToEqs();
					}
					else
					{
						ScreenFlowWordMgr.Get().Add(10367);
					}
					item.m_LuckValue = fabaoLuck;
				}
			}
		}

		FaBaoManager.Get().m_Broad.UpDataLuck();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();
		result = NetMsg.UnFormatByte();
		guid = NetMsg.UnFormatInt64();
		fabaoLuck = NetMsg.UnFormatInt();
		newitemnumber = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}

}
