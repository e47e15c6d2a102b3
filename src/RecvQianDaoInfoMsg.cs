using System;

/// <summary>
/// The daily sign-in state: the server's time (month/day/year hours:minutes:seconds), the month's
/// signed days (bit n for day n) and the five streak awards' states (0 not reached, 1 taken, 2 to
/// take). It answers each sign-in request and refreshes the open calendar.
/// </summary>
public class RecvQianDaoInfoMsg : NetMsg
{
	private string m_sServerTime;
	private long m_i64Flag;
	private byte[] m_GetAward = new byte[5];

	public RecvQianDaoInfoMsg()
	{
		this.m_ID = 3250;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new RecvQianDaoInfoMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		QianDaoData data = EverydayQianDaoManager.Get().m_Data;
		data.m_sServerTime = this.m_sServerTime;
		data.m_i64Flag = this.m_i64Flag;
		data.m_GetAward = this.m_GetAward;
		EverydayQianDaoManager.Get().UpdateAllDate();
		MainManager.Get().SetQianDaoEffect();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_sServerTime = NetMsg.UnFormatString();
		this.m_i64Flag = NetMsg.UnFormatInt64();
		for (int i = 0; i < this.m_GetAward.Length; i++)
		{
			this.m_GetAward[i] = NetMsg.UnFormatByte();
		}
		NetMsg.EndUnFormat();
	}
}
