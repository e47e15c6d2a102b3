/*
 * Decodes one quick-add friend candidate (name, sex, profession, level, fight) and shows it on the
 * friend board. When FriendManager has no board yet, Execute hands the message to MsgOpenPanel;
 * otherwise ContinueMsg runs at once. An empty rolename is treated as the no-result case: a system
 * chat line is added and the quick-add panel is set to its blank state.
 */
using System;

public class RecvFriendFastAddMsg : NetMsg
{
	public short sex;

	public short prof;

	public short level;

	public int fight;

	public string rolename = string.Empty;



	public RecvFriendFastAddMsg()
	{
		this.m_ID = 110;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new RecvFriendFastAddMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		this.UnFomatMsg(Data, Index, Cnt);
		if (this.rolename == string.Empty)
		{
			ChatManager.Get().AddSysText(GameUI.Get().GetDicText(10114));
		}
		if (FriendManager.Get().frdBroad == null)
		{
			FriendManager.Get().MsgOpenPanel(this);
		}
		else
		{
			this.ContinueMsg();
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		this.UnFormatHead();
		this.rolename = NetMsg.UnFormatString();
		this.sex = NetMsg.UnFormatShort();
		this.prof = NetMsg.UnFormatShort();
		this.level = NetMsg.UnFormatShort();
		this.fight = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}

	public override void ContinueMsg()
	{
		FriendBroad frdBroad = FriendManager.Get().frdBroad;
		// The button is shown only while the quick-add panel is active and its m_type is 1.
		if (frdBroad != null && frdBroad.fastAddFriend.gameObject.active && frdBroad.fastAddFriend.m_type == 1)
		{
			frdBroad.YouButtonObj.GetComponent<MinYouButton>().ShowYouBut(true);
		}
		if (this.rolename == string.Empty)
		{
			if (frdBroad != null)
			{
				frdBroad.fastAddFriend.OpenBlankFastAddPanel(true, 0);
				frdBroad.fastAddFriend.LineListObj.SetActiveRecursively(false);
				frdBroad.fastAddFriend.DisableAddAllBtn(true);
			}
		}
		else
		{
			// Each candidate goes in as a fresh entry with isdealed cleared.
			FastAddFriendInfo fastAddFriendInfo = new FastAddFriendInfo();
			fastAddFriendInfo.Copy(this.rolename, this.sex, this.prof, this.level);
			fastAddFriendInfo.isdealed = false;
			FriendManager.Get().frdBroad.UpdateFastAddWindow(fastAddFriendInfo, 0);
		}
	}
}
