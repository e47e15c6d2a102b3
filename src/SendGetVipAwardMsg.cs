/// <summary>
/// Claims the VIP award of the level shown.
/// </summary>
public class SendGetVipAwardMsg : NetMsg
{
	public int m_VipLv;

	public SendGetVipAwardMsg()
	{
		m_ID = 3033;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_VipLv);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendGetVipAwardMsg();
	}
}
