/// <summary>
/// Asks to change scene: a scene id, or an instance of scene 8100, and the map mode.
/// </summary>
public class SendChangeSceneMsg : NetMsg
{
	public int m_SceneID;

	public int m_InstanceID;

	public byte m_Mode;

	public SendChangeSceneMsg()
	{
		m_ID = 3024;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(m_SceneID);
		NetMsg.FormatInt(m_InstanceID);
		NetMsg.FormatByte(m_Mode);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SendChangeSceneMsg();
	}
}
