/// <summary>
/// Tells the server the role finished loading the scene.
/// </summary>
public class SendLoadOkSceneMsg : NetMsg
{
	public long m_i64RoleID;

	public SendLoadOkSceneMsg()
	{
		m_ID = 3041;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(m_i64RoleID);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendLoadOkSceneMsg();
	}
}
