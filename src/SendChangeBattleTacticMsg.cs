/// <summary>
/// Sets the battle tactic: 1, 2 or 3 (the callers' buttons).
/// </summary>
public class SendChangeBattleTacticMsg : NetMsg
{
	public byte m_byTactic;

	public SendChangeBattleTacticMsg()
	{
		m_ID = 3022;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(m_byTactic);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendChangeBattleTacticMsg();
	}
}
