/// <summary>
/// Opens the reward box of a finished cultivation: the partner cultivated with (cultivateID 1 to
/// 6), whose cultivateinfo row the prize is.
/// </summary>
public class SendCultivatePrizeMsg : NetMsg
{
	public int m_iCultivateId;

	public SendCultivatePrizeMsg()
	{
		m_ID = 3330;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_iCultivateId);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendCultivatePrizeMsg();
	}
}
