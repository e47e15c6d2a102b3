/*
 * Starts zazen and applies the server's answer. The request is the head plus an int 0, and the
 * reply is one byte cast to BP_ZAZENRESULT. On success it creates a name board for a new
 * ObjFenShen of the player, sets m_bFenShenInited, updates the button and adds a chat line.
 * BPZAZEN_NOENOUGHITEM shows flow text, and other results do nothing.
 */
using System;

public class SeReZazenBeginMsg : NetMsg
{
	private BP_ZAZENRESULT errorcode;

	public SeReZazenBeginMsg()
	{
		m_ID = 942;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt(0);
		return NetMsg.EndFormat();
	}

	public override NetMsg Clone()
	{
		return new SeReZazenBeginMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
		if (errorcode == BP_ZAZENRESULT.BPZAZEN_SUCC)
		{
			ObjFenShen objFenShen = new ObjFenShen(GameMain.m_sGameMain.m_Me);
			objFenShen.CreateNameBoard();
			GameMain.m_sGameMain.m_Me.m_bFenShenInited = true;
			MainManager.Get().SetDazuoBut();
			Table t = TableManager.Get().GetTableFrom("globalconf");
			if (t != null)
			{
				string iniData = t.GetIniData("zazenexponline", "Value");
				// The globalconf value zazenexponline is multiplied by 5 for the text; for
				// example, a stored 20 is shown as 100. Convert.ToInt32 throws if the value is not
				// numeric.
				ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10188), Convert.ToInt32(iniData) * 5));
			}
		}
		else if (errorcode == BP_ZAZENRESULT.BPZAZEN_NOENOUGHITEM)
		{
			ScreenFlowWordMgr.Get().Add(10189);
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();
		errorcode = (BP_ZAZENRESULT)NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
}
