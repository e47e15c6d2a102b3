/*
 * Handles a HellOver message. Type 0 requests an immediate change to scene 8100. Any other type
 * restarts m_Timer and registers TickTime through LoadCommond, which later opens a one-button
 * popup whose handler, Finish, requests scene 8100 unless the current scene is 9007.
 */
using System;

public class RecvHellOverMsg : NetMsg
{
	private byte m_type;

	private int m_Time;

	private ETimer m_Timer = new ETimer();

	private byte m_HellOverType;
		
	public RecvHellOverMsg()
	{
		this.m_ID = 1032;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}
	
	public override NetMsg Clone()
	{
		return new RecvHellOverMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.m_type == 0)
		{
			GameMain.m_sGameMain.RequestChangeScene(8100, false);
		}
		else
		{
			// Stop then Start resets the timer so the 2.2 s wait counts from this message.
			this.m_Timer.Stop();
			this.m_Timer.Start();
			new LoadCommond(new LoadFunc(this.TickTime));
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.m_type = NetMsg.UnFormatByte();
		this.m_Time = NetMsg.UnFormatInt();
		this.m_HellOverType = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}

	private void Finish(bool f)
	{
		if (GameMain.m_sGameMain.m_CurSceneID != 9007)
		{
			GameMain.m_sGameMain.RequestChangeScene(8100, true);
		}
	}

	/// <summary>
	/// Polled via LoadCommond: returns false until 2.2 s have passed, then builds a blocking popup,
	/// hides HellJiShaManager, zeroes its boss count and returns true.
	/// </summary>
	private bool TickTime()
	{
		if (this.m_Timer.TimePass(2.2f))
		{
			Deploy deploy = new Deploy();
			deploy.m_bIsFoibidOtherOperate = true;
			if (this.m_HellOverType == 0)
			{
				// m_Time is multiplied by 1000 before TimeFormat, e.g. 90 becomes 90000;
				// m_HellOverType values other than 0 or 1 leave the notice unset.
				deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(41033), BufferBroad.Get().TimeFormat(this.m_Time * 1000)) + string.Empty;
			}
			else if (this.m_HellOverType == 1)
			{
				deploy.m_sCenterNotice = GameUI.Get().GetDicText(10057) + BufferBroad.Get().TimeFormat(this.m_Time * 1000) + string.Empty;
			}
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_needXBtn = false;
			deploy.m_sButText1 = GameUI.Get().GetDicText(25017);
			deploy.m_Function1 = new Func1(this.Finish);
			Popbox1Manager.Get().Show(deploy, true);
			HellJiShaManager.Get().Show(false);
			HellJiShaManager.Get().m_data.m_iSkillBossCnt = 0;
			return true;
		}
		return false;
	}
}
