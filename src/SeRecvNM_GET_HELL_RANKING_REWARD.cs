/*
 * Claims a hell ranking reward; the request is the head plus byte 1, and the reply is one result
 * byte. DealMsg disables every reward button on the honour board if it is open, clears the award
 * state, then reacts to the result.
 */
using System;

public class SeRecvNM_GET_HELL_RANKING_REWARD : NetMsg
{
	private GetHellRankingRewardRes error;

	public SeRecvNM_GET_HELL_RANKING_REWARD()
	{
		m_ID = 1050;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(1);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeRecvNM_GET_HELL_RANKING_REWARD();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		this.DealMsg();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		base.UnFormatHead();
		this.error = (GetHellRankingRewardRes)NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}

	private void DealMsg()
	{
		// Buttons are disabled for every result, before the switch is reached, so a failed claim
		// also leaves them off.
		if (HellHonourManager.Get().m_Broad != null && HellHonourManager.Get().m_Broad.gameObject.active && HellHonourManager.Get().m_MePlayerData != null)
		{
			for (int i = 0; i < HellHonourManager.Get().m_MePlayerData.Length; i++)
			{
				if (HellHonourManager.Get().m_MePlayerData[i] != null)
				{
					HellHonourManager.Get().m_MePlayerData[i].SetRewardButtonState(false);
				}
			}
		}
		HellHonourManager.Get().SetAwardState(false);
		switch (this.error)
		{
		case GetHellRankingRewardRes.GET_HELL_REWARD_SUC:
			ScreenFlowWordMgr.Get().Add(12576);
			HellGetAwardManager.Get().SetGetAwardButtonState();
			break;
		case GetHellRankingRewardRes.GET_HELL_REWARD_NOT_IN_RANKING:
			ScreenFlowWordMgr.Get().Add(12578);
			break;
		case GetHellRankingRewardRes.GET_HELL_REWARD_HAS_GET:
			break;
		}
	}

	/// <summary>
	/// Values follow declaration order from 0, so a received 2 is GET_HELL_REWARD_HAS_GET, which
	/// shows nothing. GET_HELL_REWARD_MAX and unknown values also fall through the switch silently.
	/// </summary>
	private enum GetHellRankingRewardRes
	{
		GET_HELL_REWARD_SUC,
		GET_HELL_REWARD_NOT_IN_RANKING,
		GET_HELL_REWARD_HAS_GET,
		GET_HELL_REWARD_MAX
	}
}
