/*
 * Decodes which spc and partner are current (two 64-bit guids and an int id) and writes them into
 * HelpfulPartnerManager's m_Data, overwriting the previous selection; nothing is shown or
 * refreshed here.
 */
using System;
using StepData;

public class RecvHelpfulPartnerInfoMsg : NetMsg
{
	private long iSpcGuid;

	private long iPartnerGuid;

	private int iPartnerId;
		
	public RecvHelpfulPartnerInfoMsg()
	{
		this.m_ID = 1191;
		this.m_MsgLen = 0;
		this.m_Secret = 579;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerInfoMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		HelpfulPartnerManager.Get().m_Data.m_curSpcGuid = this.iSpcGuid;
		HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid = this.iPartnerGuid;
		HelpfulPartnerManager.Get().m_Data.m_curPartnerId = this.iPartnerId;
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		// Order on the wire: spc guid, partner guid, partner id.
		this.iSpcGuid = NetMsg.UnFormatInt64();
		this.iPartnerGuid = NetMsg.UnFormatInt64();
		this.iPartnerId = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
