/// <summary>
/// Takes the offline meditation award at the tier chosen on the rest-reward board, which sends it
/// (ZazenAwardType, a byte).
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
		NetMsg.FormatByte((byte)RestTipManager.Get().m_Broad.m_RewardType);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg();
	}
}
