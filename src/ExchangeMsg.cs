/*
 * Sends a redemption code string and reads back a one-byte result. Execute decodes that byte as a
 * GET_CDKEY_REWARD_ERROR_TYPE and then runs DealMsg, which reacts on screen.
 */
using System;

public class ExchangeMsg : NetMsg
{
	/// <summary>
	/// Set only by UnFomatMsg; before any decode it holds the enum's zero value.
	/// </summary>
	private GET_CDKEY_REWARD_ERROR_TYPE m_ErrorCode;

	public string m_SendContent;
	
	public ExchangeMsg()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_CDKEY_REWARD;
		
		m_MsgLen = 0;
		
		m_Secret = 123;
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		
		FormatHead();

		// The code text is the whole request body after the header.
		NetMsg.FormatString(m_SendContent);
		
		return NetMsg.EndFormat();
	}
	
	public override NetMsg Clone()
	{
		return new ExchangeMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		DealMsg();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		
		UnFormatHead();
		
		// A byte with no named member still casts to the enum without error.
		m_ErrorCode = (GET_CDKEY_REWARD_ERROR_TYPE) NetMsg.UnFormatByte();
		
		NetMsg.EndUnFormat();
	}

	/// <summary>
	/// The answer frees the exchange board's confirm button. Each known result shows its own
	/// flow-text id. Any other value shows nothing.
	/// </summary>
	public void DealMsg()
	{
		// The null check covers the case where the exchange board is not open. The button is
		// re-enabled before the result is examined, so it comes back for every reply, including
		// unknown codes.
		if (ExchangeManager.Get().m_ExchangeBroad != null)
		{
			ExchangeManager.Get().m_ExchangeBroad.m_SureBoxcollider.enabled = true;
		}
		if (m_ErrorCode ==  GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_HAVEGET)
		{
			ScreenFlowWordMgr.Get().Add(10047);
		}
		else if (m_ErrorCode ==  GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_INVAL)
		{
			ScreenFlowWordMgr.Get().Add(10048);
		}
		else if (m_ErrorCode ==  GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_OUTOFDATE)
		{
			ScreenFlowWordMgr.Get().Add(10049);
		}
		else if(m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_OK)
		{
			ScreenFlowWordMgr.Get().Add(10050);
		}
		else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_SAME_BATCH)
		{
			ScreenFlowWordMgr.Get().Add(10051);
		}
		else if (m_ErrorCode == GET_CDKEY_REWARD_ERROR_TYPE.GET_CDKEY_REWARD_OTHER)
		{
			ScreenFlowWordMgr.Get().Add(34011);
		}
	}
}
