/// <summary>
/// Asks for the operations activities' states; sent each time the board opens.
/// </summary>
public class SendYunYingQueryStateMsg : NetMsg
{
	public SendYunYingQueryStateMsg()
	{
		m_ID = 3093;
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
		return new SendYunYingQueryStateMsg();
	}
}
