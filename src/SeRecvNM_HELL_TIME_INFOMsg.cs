/*
 * Loads the first-layer hell ranking, in the same wire layout as the second-layer message but
 * using slot 0 and HellOneLayer. Each entry holds a name, a short, an int and a rank byte. Execute
 * passes the list to SetDataShow with m_OneLayerCellDatas, reshows the board if open, clears
 * m_IsUpdateOneLayerData and refreshes both award managers.
 */
using System;
using System.Collections;

public class SeRecvNM_HELL_TIME_INFOMsg : NetMsg
{
	private ArrayList m_Datas;

	public SeRecvNM_HELL_TIME_INFOMsg()
	{
		m_ID = 1049;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatByte(1);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeRecvNM_HELL_TIME_INFOMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		HellHonourManager.Get().SetDataShow(this.m_Datas, HellHonourManager.Get().m_OneLayerCellDatas);
		if (HellHonourManager.Get().m_Broad != null && HellHonourManager.Get().m_Broad.gameObject.active)
		{
			HellHonourManager.Get().Show(true);
		}
		HellHonourManager.Get().m_IsUpdateOneLayerData = false;
		HellGetAwardManager.Get().SetGetAwardButtonState();
		HellHuoDongManager.Get().SetGetAwardState();
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		base.UnFormatHead();
		this.m_Datas = new ArrayList();
		int num = NetMsg.UnFormatInt();
		for (byte b = 0; b < num; b++)
		{
			string text = NetMsg.UnFormatString();
			int value = (int)NetMsg.UnFormatShort();
			int value2 = NetMsg.UnFormatInt();
			int num2 = (int)NetMsg.UnFormatByte();
			// The player's own row sets slot 0: rank 0 marks them out of the honour list with no
			// reward, and any other rank marks them in with a reward and is stored.
			if (text.Equals(GameMain.m_sGameMain.m_Me.GetName()))
			{
				if (num2 == 0)
				{
					HellHonourManager.Get().m_IsInHonour[0] = false;
					HellHonourManager.Get().m_IsCanGetReward[0] = false;
				}
				else
				{
					HellHonourManager.Get().m_IsInHonour[0] = true;
					HellHonourManager.Get().m_IsCanGetReward[0] = true;
				}
				HellHonourManager.Get().m_HonourLevel[0] = num2;
			}
			// Ranks are shifted to zero-based indexes, and rank 0 is placed last. For example,
			// with 4 entries, rank 1 gives 0 and rank 0 gives 3.
			num2 = ((num2 == 0) ? (num - 1) : (num2 - 1));
			HellHonourData item = new HellHonourData(text, value, value2, num2, HellHonourSceneType.HellOneLayer);
			this.m_Datas.Add(item);
		}
		NetMsg.EndUnFormat();
	}
}
