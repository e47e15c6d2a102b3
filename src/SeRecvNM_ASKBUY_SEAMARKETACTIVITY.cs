/*
 * Sends a sea market activity purchase carrying m_Type as one byte. The result is handled inside
 * UnFomatMsg, which Execute only calls. On success the needle index is copied from the manager's
 * board into the manager and flow text is shown. The other known results show their own messages.
 */
using System;

public class SeRecvNM_ASKBUY_SEAMARKETACTIVITY : NetMsg
{
	public byte m_Type;

	private BUY_SEAACTIVITY_RESULT error;

	public SeRecvNM_ASKBUY_SEAMARKETACTIVITY()
	{
		m_ID = 1146;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new SeRecvNM_ASKBUY_SEAMARKETACTIVITY();
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_Type);
		return NetMsg.EndFormat();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		error = (BUY_SEAACTIVITY_RESULT)NetMsg.UnFormatByte();
		// A result byte outside the four listed cases falls through the switch with no message.
		switch (error)
		{
		case BUY_SEAACTIVITY_RESULT.BUY_SEA_SUCCEED:
			DingHaiShenZhenManager.Get().m_GetedNeedleIndex = DingHaiShenZhenManager.Get().m_Broad.m_GetedNeedleIndex;
			ScreenFlowWordMgr.Get().Add(10594);
			break;
		case BUY_SEAACTIVITY_RESULT.BUY_SEA_NOTENOUGH_MALLMONEY:
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
			break;
		case BUY_SEAACTIVITY_RESULT.BUY_SEA_READYEXIST:
			ScreenFlowWordMgr.Get().Add(10595);
			break;
		case BUY_SEAACTIVITY_RESULT.BUY_ACTIVITY_NOTEXIST:
			ScreenFlowWordMgr.Get().Add(10596);
			break;
		}
		NetMsg.EndUnFormat();
	}

	public void DealMsg()
	{
	}
}
