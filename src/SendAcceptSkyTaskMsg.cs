/// <summary>
/// Accepts a sky task of a quality (the hundreds digit of the sky task id).
/// </summary>
public class SendAcceptSkyTaskMsg : NetMsg
{
	public byte quality;

	public SendAcceptSkyTaskMsg()
	{
		m_ID = 3014;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(quality);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendAcceptSkyTaskMsg();
	}
}
