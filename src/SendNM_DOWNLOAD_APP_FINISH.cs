/// <summary>
/// Reports that the full resource download has finished.
/// </summary>
public class SendNM_DOWNLOAD_APP_FINISH : NetMsg
{
	public SendNM_DOWNLOAD_APP_FINISH()
	{
		m_ID = 3047;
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
		return new SendNM_DOWNLOAD_APP_FINISH();
	}
}
