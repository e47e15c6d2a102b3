/// <summary>
/// Asks for the opening activities' states; sent each time the board opens.
/// </summary>
public class SendOpenActivityQueryStateMsg : NetMsg
{
	public SendOpenActivityQueryStateMsg()
	{
		m_ID = 3070;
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
		return new SendOpenActivityQueryStateMsg();
	}
}
