/// <summary>
/// Asks for the sky shop's purchase limits.
/// </summary>
public class SendSkyShopApplyLimitMsg : NetMsg
{
	public long roleid;

	public SendSkyShopApplyLimitMsg()
	{
		m_ID = 3088;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(roleid);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendSkyShopApplyLimitMsg();
	}
}
