/*
 * Decodes the current Hell map id and boss count and stores both on the local player's data. It
 * then shows HellHuoDongManager's window and closes Popbox2's board if one exists.
 */
using System;

public class RecvHellResetMsg : NetMsg
{
	private int m_iCurHellMapId;

	private int m_iCurBossCnt;

		
	public RecvHellResetMsg()
	{
		this.m_ID = 1260;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellResetMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		GameMain.m_sGameMain.m_Me.m_Data.m_iCurHellMapId = this.m_iCurHellMapId;
		GameMain.m_sGameMain.m_Me.m_Data.m_iCurBossCnt = this.m_iCurBossCnt;
		HellHuoDongManager.Get().Show(true);
		// Hiding is skipped when m_broad is null, so no board needs to exist.
		if (Popbox2Manager.Get().m_broad != null)
		{
			Popbox2Manager.Get().Show(false);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_iCurHellMapId = NetMsg.UnFormatInt();
		this.m_iCurBossCnt = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
}
