/// <summary>
/// Asks for the list of helpful partners for the copy about to be entered.
/// </summary>
public class SendApplyHelpfulPartnerListMsg : NetMsg
{
	public SendApplyHelpfulPartnerListMsg()
	{
		m_ID = 3016;
		m_MsgLen = 0;
		m_Secret = 579;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendApplyHelpfulPartnerListMsg();
	}
}
