/// <summary>
/// Asks for the online-award state; sent each time the online-award board opens. The server's
/// answer, also sent on entering the game, comes under the same id: the seconds until the next
/// award and the awards left today, which the main screen's online button counts down.
/// </summary>
public class OnlineAwardStateMsg : NetMsg
{
	// Reset to 0 on reconnect (ReconnectResetUI).
	public static int m_Count;

	public OnlineAwardStateMsg()
	{
		m_ID = 3003;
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
		return new OnlineAwardStateMsg();
	}

	private int m_RemainTime;
	private byte m_RemainNum;

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		SetState(m_RemainTime, m_RemainNum);
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		m_RemainTime = NetMsg.UnFormatInt();
		m_RemainNum = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}

	// The main screen's button and the award board count down from remainTime; with no award
	// left the button goes.
	public static void SetState(int remainTime, byte remainNum)
	{
		MainManager.Get().remainTime = remainTime;
		MainManager.Get().m_OnLineAwardRemainNum = remainNum;
		MainManager.Get().m_LastOnLineAward = remainNum == 0;
		OnLineAwardManager.Get().remainTime = remainTime;
		OnLineAwardManager.m_LastOnLineAward = remainNum == 0;
	}
}
