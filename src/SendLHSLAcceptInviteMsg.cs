/// <summary>
/// Accepts an invitation to a LunHuiShiLian team map.
/// </summary>
public class SendLHSLAcceptInviteMsg : NetMsg
{
	public int iTeamWorkMapId;

	public string strInviterName;

	public SendLHSLAcceptInviteMsg()
	{
		m_ID = 3036;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(iTeamWorkMapId);
		NetMsg.FormatString(strInviterName);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLHSLAcceptInviteMsg();
	}
}
