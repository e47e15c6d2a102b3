/*
 * Turns the error byte of a join reply into on-screen text. Code 15 calls YuanBaoBuZu, and 50 and
 * 52 show dictionary texts 10054 and 10056. Code 49 shows text 10055 formatted with the DiFuLv
 * value from globalconf. Any other code, including 0, shows nothing.
 */
using System;

public class RecvHellJoinHuoDongMsg : NetMsg
{
	private byte m_err;
		
	public RecvHellJoinHuoDongMsg()
	{
		this.m_ID = 1031;
		this.m_MsgLen = 0;
		this.m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellJoinHuoDongMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_err == 15)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else if (this.m_err == 50)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10054), 0);
		}
		else if (this.m_err == 49)
		{
			Table tableFrom = TableManager.Get().GetTableFrom("globalconf");
			// Convert.ToInt32 throws FormatException if the table value is not an integer string.
			int num = Convert.ToInt32(tableFrom.GetIniData("DiFuLv", "Value"));
			ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(10055), num), 0);
		}
		else if (this.m_err == 52)
		{
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10056), 0);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_err = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
