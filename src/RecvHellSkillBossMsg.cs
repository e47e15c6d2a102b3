/*
 * Decodes a count, name, time span, exp and boss id into HellJiShaManager's data and shows its
 * JiShaTiShi hint. It then either stops the local player's movement or, while m_bGuaji is set,
 * calls ChangeGuajiStata.
 */
using System;

public class RecvHellSkillBossMsg : NetMsg
{
	private byte m_iSkillCnt;

	private string mName;

	private int mTimeSpan;

	private int mExp;

	private int bossID;
		
	public RecvHellSkillBossMsg()
	{
		this.m_ID = 1029;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellSkillBossMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		HellJiShaManager.Get().m_data.m_iSkillBossCnt = (int)this.m_iSkillCnt;
		// The boss name comes from the npc_main table keyed by bossID; the decoded mName is not
		// used for it.
		HellJiShaManager.Get().m_data.m_sBossName = TableManager.Get().GetTableFrom("npc_main").GetIniData(this.bossID.ToString(), "name");
		HellJiShaManager.Get().m_data.m_iTime = this.mTimeSpan;
		HellJiShaManager.Get().m_data.m_iExp = this.mExp;
		HellJiShaManager.Get().ShowJiShaTiShi(true);
		if (!GuajiManager.Get().m_bGuaji)
		{
			GameMain.m_sGameMain.m_Me.StopMoving();
		}
		else
		{
			GuajiManager.Get().ChangeGuajiStata();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_iSkillCnt = NetMsg.UnFormatByte();
		this.mName = NetMsg.UnFormatString();
		this.mTimeSpan = NetMsg.UnFormatInt();
		this.mExp = NetMsg.UnFormatInt();
		this.bossID = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
