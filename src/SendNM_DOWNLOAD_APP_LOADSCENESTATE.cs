/// <summary>
/// Reports the role's download-complete flag (PlayerPrefs DownloadComplete).
/// </summary>
public class SendNM_DOWNLOAD_APP_LOADSCENESTATE : NetMsg
{
	public long roleid;

	/// <summary>
	/// Sent as a raw byte, so any value other than 0 or 1 also passes through unchanged.
	/// </summary>
	public byte isCompleted;

	public SendNM_DOWNLOAD_APP_LOADSCENESTATE()
	{
		m_ID = 3048;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		// The role id is written first as a 64-bit value, then the flag as one byte. This is the
		// body layout.
		NetMsg.FormatInt64(roleid);
		NetMsg.FormatByte(isCompleted);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendNM_DOWNLOAD_APP_LOADSCENESTATE();
	}
}
