using System.Collections.Generic;

/// <summary>
/// The series-login (road to the west) state, the answer to SendREQUESTSERIESLOGINSTATE and to a
/// day's prize taken: the days logged in a row, then each day of the series: taken or not, and
/// its prizes (item id, count).
/// </summary>
public class RecvSERIESLOGINSTATE : NetMsg
{
	public RecvSERIESLOGINSTATE()
	{
		m_ID = 3260;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new RecvSERIESLOGINSTATE();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		RoadToWestBoardManager.Get().RecvState();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		RoadToWestBoardManager manager = RoadToWestBoardManager.Get();
		manager.m_LoginDays = NetMsg.UnFormatByte();
		manager.m_Taken.Clear();
		manager.m_Prizes.Clear();
		int days = NetMsg.UnFormatByte();
		for (int i = 0; i < days; i++)
		{
			manager.m_Taken.Add(NetMsg.UnFormatByte() == 1);
			int count = NetMsg.UnFormatByte();
			List<int[]> prizes = new List<int[]>();
			for (int j = 0; j < count; j++)
			{
				int id = NetMsg.UnFormatInt();
				prizes.Add(new int[] { id, NetMsg.UnFormatInt() });
			}
			manager.m_Prizes.Add(prizes);
		}
		NetMsg.EndUnFormat();
	}
}
