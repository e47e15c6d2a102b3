/// <summary>
/// Chooses a helpful partner (its owner and partner id) for a copy type.
/// </summary>
public class SendChooseHelpfulPartnerMsg : NetMsg
{
	public long iMasterGuid;

	public int iPartnerId;

	public int iCopyType;

	public SendChooseHelpfulPartnerMsg()
	{
		m_ID = 3025;
		m_MsgLen = 0;
		m_Secret = 579;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(iMasterGuid);
		NetMsg.FormatInt(iPartnerId);
		NetMsg.FormatInt(iCopyType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendChooseHelpfulPartnerMsg();
	}
}
