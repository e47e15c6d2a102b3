/// <summary>
/// Takes the offline meditation award; the chosen tier is not in the message.
/// </summary>
public class SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg : NetMsg
{
	public SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg()
	{
		m_ID = 3064;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg();
	}
}
