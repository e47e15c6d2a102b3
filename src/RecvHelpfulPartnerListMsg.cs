/*
 * Decodes a nested list into HelpfulSpc objects: a count of spcs, each with a guid, a master name
 * and a count of partner id/level pairs. It then hands the list to HelpfulPartnerManager and asks
 * the manager to process it.
 */
using System;
using System.Collections.Generic;
using StepData;

public class RecvHelpfulPartnerListMsg : NetMsg
{
	private byte iSpcCount;

	private byte iPartnerCount;

	private int iPartnerId;

	private int iPartnerLevel;

	private List<HelpfulSpc> helpfulspclist = new List<HelpfulSpc>();
		
	public RecvHelpfulPartnerListMsg()
	{
		this.m_ID = 1188;
		this.m_MsgLen = 0;
		this.m_Secret = 579;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerListMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		// The manager receives this instance's own list object, so a later decode on this same
		// instance would clear it.
		HelpfulPartnerManager.Get().m_Data.m_helpfulspclist = this.helpfulspclist;
		HelpfulPartnerManager.Get().DealHelpfulSpcList();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.helpfulspclist.Clear();
		this.iSpcCount = NetMsg.UnFormatByte();
		for (int i = 0; i < (int)this.iSpcCount; i++)
		{
			HelpfulSpc helpfulSpc = new HelpfulSpc();
			helpfulSpc.iSpcGuid = NetMsg.UnFormatInt64();
			helpfulSpc.strMasterName = NetMsg.UnFormatString();
			this.iPartnerCount = NetMsg.UnFormatByte();
			for (int j = 0; j < (int)this.iPartnerCount; j++)
			{
				this.iPartnerId = NetMsg.UnFormatInt();
				this.iPartnerLevel = NetMsg.UnFormatInt();
				// Dictionary.Add throws ArgumentException if one spc lists the same partner id
				// twice.
				helpfulSpc.SpcHelpfulPartnerDic.Add(this.iPartnerId, this.iPartnerLevel);
			}
			this.helpfulspclist.Add(helpfulSpc);
		}
		NetMsg.EndUnFormat();
	}
}
