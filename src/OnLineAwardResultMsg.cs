/// <summary>
/// Claims the online-time award. The server's answer comes under the same id: the state as
/// OnlineAwardStateMsg has it, after the award (a money change) or, when none is due, as it was.
/// </summary>
public class OnLineAwardResultMsg : NetMsg
{
	public OnLineAwardResultMsg()
	{
		m_ID = 3002;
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
		return new OnLineAwardResultMsg();
	}

	private int m_RemainTime;
	private byte m_RemainNum;

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		OnlineAwardStateMsg.SetState(m_RemainTime, m_RemainNum);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		m_RemainTime = NetMsg.UnFormatInt();
		m_RemainNum = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
