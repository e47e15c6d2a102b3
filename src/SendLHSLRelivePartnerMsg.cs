/// <summary>
/// Revives a partner in LunHuiShiLian; iOperateType is a ReliveType.
/// </summary>
public class SendLHSLRelivePartnerMsg : NetMsg
{
	public long iRoleId;

	public int iPartnerId;

	public int iOperateType;

	public SendLHSLRelivePartnerMsg()
	{
		m_ID = 3038;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(iRoleId);
		NetMsg.FormatInt(iPartnerId);
		NetMsg.FormatInt(iOperateType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLHSLRelivePartnerMsg();
	}
}
