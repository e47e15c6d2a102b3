/*
 * Maps a result byte to ChooseRes and reacts to it. Success ends the choice via ChooseOver(false),
 * and PARTNERNOTEXIST shows text 10686 and hides the window. The remaining two results do nothing.
 */
using System;
using StepData;

public class RecvHelpfulPartnerChooseResMsg : NetMsg
{
	/// <summary>
	/// Values follow declaration order, 0 to 3, matching the raw byte cast in Execute.
	/// </summary>
	private enum ChooseRes
	{
		CHOSEHELPFULPARTNERRES_SUCCESS,
		CHOSEHELPFULPARTNERRES_OTHERERROR,
		CHOSEHELPFULPARTNERRES_NOPARTNER,
		CHOSEHELPFULPARTNERRES_PARTNERNOTEXIST
	}

	private byte errorid;
		
	public RecvHelpfulPartnerChooseResMsg()
	{
		this.m_ID = 1220;
		this.m_MsgLen = 0;
		this.m_Secret = 579;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerChooseResMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		// A byte above 3 matches no case and is ignored.
		switch ((ChooseRes)this.errorid)
		{
		case ChooseRes.CHOSEHELPFULPARTNERRES_SUCCESS:
			HelpfulPartnerManager.Get().ChooseOver(false);
			break;
		case ChooseRes.CHOSEHELPFULPARTNERRES_OTHERERROR:
			break;
		case ChooseRes.CHOSEHELPFULPARTNERRES_NOPARTNER:
			break;
		case ChooseRes.CHOSEHELPFULPARTNERRES_PARTNERNOTEXIST:
			ScreenFlowWordMgr.Get().Add(10686);
			HelpfulPartnerManager.Get().Show(false);
			break;
		}
	}
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.errorid = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
