/*
 * Runs the chat panel. Submit parses a typed line into a command, a private message ("@name text")
 * or a channel message, then checks and sends it. Incoming and system text reaches
 * chatData.ChatList through UpdateView, UpdatePrivateView and the Add*Text methods. The
 * main-screen label shows the three newest records of one group, colour-tagged and cut to the
 * label width by EncodeRecord and TextWidth. chatbd can be null until the board loads, so many
 * calls check it, and PrivateChat stores its target in chatData instead.
 */
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatManager : UIBase
{
	private static ChatManager m_Manager = null;

	public ChatData chatData;
	/// <summary>
	/// Inputs scanned by CursorActive; null or inactive entries are skipped.
	/// </summary>
	public List<InputBroad> m_InputList = new List<InputBroad>();
	public MChatBroad chatbd;
	/// <summary>
	/// The same list object as CreateRoleManager's, taken in Init. ReplaceAbuseWords matches its
	/// entries against lowercased text.
	/// </summary>
	public ArrayList abuselist;
	public UILabel MainChatLabel;
	/// <summary>
	/// Characters that make CheckInvalidWords reject a message.
	/// </summary>
	char[] invalidchar;

	public ChatManager()
	{}

	public static ChatManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new ChatManager();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "ChatManager";
		m_SrcName = "MChatBroad";
		chatData = new ChatData();
        
		PriorityUI m_Pri = new PriorityUI(this, PriorityType.PRIOR_CHAT, WeightType.WEIGHT_ONE, true);

		invalidchar = new char[]{'\\','[',']','{','}'};
		// Assigned by reference, so words in the role-creation list also filter chat.
		abuselist = CreateRoleManager.Get().abuselist;
		// One timer per channel slot, indexed by the channel value in Submit and SendShareItem.
		for (int i = 0; i < chatData.curinterval.Length; i++)
		{
			chatData.curinterval[i] = new ETimer();
		}
	}

	public override void Show(bool isShow)
	{
		PrioritySet( isShow );

		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI eui = EUI.Get();
			eui.Load(m_SrcName);
		}

		if (chatbd != null)
		{
			chatbd.gameObject.SetActiveRecursively(isShow);
			// Showing resets the board through InitClose. Hiding deselects the input so
			// CursorActive stops reporting it.
			if(isShow)
			{
				chatbd.InitClose();
			}
			else
			{
				chatbd.m_input.selected = false;
			}
		}
	}

	public void Submit(string text)
	{
        // A leading slash marks a command. It is saved in history, sent as a GMMsg with runs of
        // spaces collapsed, and skips all the chat checks below.
        if (text != string.Empty && text[0] == '/')
        {
			//聊天历史记录
			ContextBygones(text);
            new GMMsg()
            {
                gmcontext = this.ReplaceEmptyWords(text)
            }.Send();
			chatbd.m_input.text = string.Empty;
            return;
        }

		string touser = string.Empty;
		string chattext = string.Empty;
		// Stays true when the body is only spaces. For example, "@bob   " splits into recipient
		// "bob" and a body of spaces, and is rejected like an empty line.
		bool isempty = true;
		if (text != string.Empty)
		{
			this.SplitText(text, out touser, out chattext);
			foreach (char c in chattext)
			{
				if (c != ' ')
				{
					isempty = false;
				}
			}
		}
		if (chattext == string.Empty || isempty == true)
		{
			ScreenFlowWordMgr.Get().Add(19017);           //聊天内容不能为空
		}
		else
		{
			// A recipient forces the private channel; otherwise the currently selected channel is
			// used.
			short channel;
			if (touser != string.Empty)
			{
				channel = (short)ChatChannel.PRIVATE;
			}
			else
			{
				channel = this.chatData.ichannel;
			}
			if (chatData.isforbidden)
			{
				ScreenFlowWordMgr.Get().Add(19018);           //聊天已被禁止
				return;
			}
			//针对本人
			if (GameMain.m_sGameMain.m_Me.GetName() == touser)
			{
				ScreenFlowWordMgr.Get().Add(19022);           //不能私聊自己
				return;
			}

			if (CheckChannelInterval(channel) == false)
			{
				return;
			}

			// This runs on the full line, so forbidden characters inside an @name also block the
			// message.
			if (CheckInvalidWords(text) == false)
			{
				ScreenFlowWordMgr.Get().Add(19021);           //存在屏蔽词
				return;
			}
            // The interval timer starts only for channels with a nonzero configured interval.
            if (chatData.chatinterval[(int)channel] != 0)
				chatData.curinterval[(int)channel].Start();
			
			//聊天历史记录
			ContextBygones(text);

			ChatMsg msg = new ChatMsg();
			msg.channel = channel;

			msg.fromuser = GameMain.m_sGameMain.m_Me.GetName();
			msg.touser = touser;
			// Only the body is filtered and sent as context; the recipient travels in its own
			// field.
			msg.context = ReplaceAbuseWords(chattext);
			msg.Send();
			if(chatbd != null)
			{
				chatbd.m_input.text = string.Empty;
				// After a private send, the board is moved to the recipient through PrivateChat
				// with false, whereas the public PrivateChat passes true.
				if(channel==(short)ChatChannel.PRIVATE)
				{
					chatbd.PrivateChat(touser,false);
				}
			}
		}
	}

	public void AddSysText(string notice)
	{
		// %999 becomes {0}. For system records, EncodeRecord later replaces the first {...} span
		// with a closing colour tag.
		notice = notice.Replace("%999","{0}");
		// While the chat window is closed, the notice is also queued in unviewedList. It goes to
		// ChatList either way, as in the two methods below.
		if (!this.m_isOpen)
		{
			chatData.unviewedList.Add(new singlechatdata(0, 0, (int)ChatChannel.SYSTEM, string.Empty, string.Empty, notice));
		}
		this.UpdateView(0, 0, (int)ChatChannel.SYSTEM, string.Empty, string.Empty, notice,0);
		UpdateMainLabel();
	}

    public void AddNoticeText(string notice)
    {
        if (!this.m_isOpen)
        {
            chatData.unviewedList.Add(new singlechatdata(0, 0, (int)ChatChannel.BOARD, string.Empty, string.Empty, notice));
        }
        this.UpdateView(0, 0, (int)ChatChannel.BOARD, string.Empty, string.Empty, notice,0);
        UpdateMainLabel();
    }

    public void AddBossText(string notice)
    {
        if (!this.m_isOpen)
        {
            chatData.unviewedList.Add(new singlechatdata(0, 0, (int)ChatChannel.BOSS, string.Empty, string.Empty, notice));
        }
        this.UpdateView(0, 0, (int)ChatChannel.BOSS, string.Empty, string.Empty, notice,0);
        UpdateMainLabel();
    }

	private bool CheckLevelLimit(short channel, short level)
	{
		if (channel == (short)ChatChannel.GENERAL && level < this.chatData.levellimit[0])
		{
			return false;
		}
		return true;
	}

	private bool CheckAuthority(short channel, bool inteam, bool inguild)
	{
		return true;
	}

	private bool CheckInvalidWords(string text)
	{
		foreach (char ch in invalidchar)
		{
			if (text.Contains(ch.ToString()))
			{
				return false;
			}
		}
		return true;
	}

	private bool CheckChannelInterval(short channel)
	{
		return true;
	}

	private void SplitText(string text, out string touser, out string chattext)
	{
		if (text[0] == '@')
		{
			for (int i = 1; i < text.Length; i++)
			{
				if(text[i]==' ')
				{
					touser = text.Substring(1,i-1);
					chattext = text.Substring(i+1);
					return;
				}
			}
			touser = string.Empty;
			chattext = text;
			return;
		}
		touser = string.Empty;
		chattext = text;
		return;     
	}

	public void UpdateView(long sendid, long receiveid, short channel, string fromuser, string touser, string context,int iuservip)
	{
		// Only system, general, board and boss records are kept here. Private ones belong to
		// UpdatePrivateView, and any other channel is dropped.
		if (channel == (short)ChatChannel.SYSTEM || channel == (short)ChatChannel.GENERAL || channel == (short)ChatChannel.BOARD || channel == (short)ChatChannel.BOSS)
		{
            Record msgtotal = new Record();
            // Of the accepted channels, only GENERAL carries player text, so only it goes through
            // the abuse filter.
            if (channel != (short)ChatChannel.SYSTEM && channel != (short)ChatChannel.BOARD && channel != (short)ChatChannel.BOSS)
                context = ReplaceAbuseWords(context);
			msgtotal.Copy(sendid, receiveid, channel, fromuser, touser, context,iuservip);
			chatData.ChatList.Add(msgtotal);
			if(chatbd != null)
			{
				chatbd.UpdateChatView(null);
			}
		}
	}

	public void UpdatePrivateView(long sendid, long receiveid,short channel, string fromuser, string touser, string context,int iuservip)
	{
		if (channel == (short)ChatChannel.PRIVATE)
		{
			// Messages addressed to their own sender are dropped.
			if (fromuser == touser)
			{
				return;
			}
			// An echo of our own message with an empty recipient shows 19019 and is not recorded.
			if(fromuser == GameMain.m_sGameMain.m_Me.GetName() && touser == string.Empty)
			{
				ScreenFlowWordMgr.Get().Add(19019);           //玩家不在线
				return;
			}
			context = ReplaceAbuseWords(context);
			Record msg = new Record();
			msg.Copy(sendid, receiveid, channel, fromuser, touser, context,iuservip);
			chatData.ChatList.Add(msg);
			if(chatbd != null)
			{
				chatbd.UpdatePrivateView(null);
			}
		}
	}

	/// <summary>
	/// Masks each listed word case-insensitively while keeping the original casing elsewhere. The
	/// match is found in a lowercased copy, stars are written there, and every starred index is
	/// copied into the original characters. With "badword" listed, "BadWord hi" becomes "*******
	/// hi". Index alignment relies on ToLower keeping the length, and entries must be lowercase to
	/// ever match.
	/// </summary>
	public string ReplaceAbuseWords(string context)
	{
		IEnumerator etor = abuselist.GetEnumerator();
		while (etor.MoveNext())
		{
			string toname = etor.Current as string;
			string tocontext = context.ToLower ();
			if (tocontext.Contains(toname))
			{
				string res = string.Empty;
				foreach (char c in toname)
				{
					res += "*";
				}

				tocontext = tocontext.Replace(toname, res);
				char[] arr = context.ToCharArray ();
				context = string.Empty;
				for(int i = 0;i < tocontext.Length;i++){
					if(tocontext[i]=='*'){
						arr[i] = '*';
					}
				}
				context = new string (arr);
			}
		}
		return context;
	}

    /// <summary>
    /// Collapses any run of spaces to one, so "a    b" becomes "a b".
    /// </summary>
    string ReplaceEmptyWords(string context)
    {
        while (context.Contains("  "))
        {
            context = context.Replace("  ", " ");
        }
        return context;
    }

	/// <summary>
	/// Keeps the last 10 sent lines, dropping the oldest, and points the board's curnum at the end
	/// of the list.
	/// </summary>
	void ContextBygones( string context )
	{
		if(chatData.BygonesList.Count<10)
		{
			chatData.BygonesList.Add(context);
			chatbd.curnum = chatData.BygonesList.Count;
		}else{
			chatData.BygonesList.RemoveAt(0);
			chatData.BygonesList.Add(context);
			chatbd.curnum = 10;
		}
	}

	public void ButtonSend()
    {
		if (chatbd != null)
		{
			chatbd.ButtonSend();
	
		}
	}
	
	public void PrivateChat( string fname)
	{
		if (chatbd != null)
		{
			chatbd.PrivateChat(fname, true);
		}
		else
		{
			// With no board loaded, the target and tab value 6 are stored in chatData.
			// UpdateMainLabel also treats 6 as the player-chat tab.
			chatData.itag = 6;
			chatData.m_LastName = fname;
		}
	}

	/// <summary>
	/// True when any registered, active input has the cursor.
	/// </summary>
	public bool CursorActive()
	{
		for (int i = 0; i < m_InputList.Count; i++)
		{
			if (m_InputList[i] != null && m_InputList[i].gameObject.active==true )
			{
				if (m_InputList[i].selected== true)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void SendShareItem(Item shareitem)
	{
		// The same forbidden and interval guards as Submit, applied to the general channel. Only
		// the item guid is sent.
		if (chatData.isforbidden)
		{
			ScreenFlowWordMgr.Get().Add(19018);           //聊天已被禁止
			return;
		}
		if (CheckChannelInterval((short)ChatChannel.GENERAL) == false)
		{
			return;
		}
		if (chatData.chatinterval[(int)ChatChannel.GENERAL] != 0)
			chatData.curinterval[(int)ChatChannel.GENERAL].Start();
		SendShareItemMsg msg = new SendShareItemMsg();
		msg.itemguid = shareitem.attribute_normal.guid;
		msg.Send();
	}

    public static string ChannelToString(short channel)
    {
        string result;
        switch (channel)
        {
            case (short)ChatChannel.GENERAL:
                result = GameUI.Get().GetDicText(19009);
                break;
            case (short)ChatChannel.WORLD:
                result = GameUI.Get().GetDicText(19010);
                break;
            case (short)ChatChannel.TEAM:
                result = GameUI.Get().GetDicText(19011);
                break;
            case (short)ChatChannel.GUILD:
                result = GameUI.Get().GetDicText(19012);
                break;
            case (short)ChatChannel.PRIVATE:
                result = GameUI.Get().GetDicText(19013);
                break;
            case (short)ChatChannel.BOSS:
                result = GameUI.Get().GetDicText(10241);
                break;
            case (short)ChatChannel.BOARD:
                result = GameUI.Get().GetDicText(10181);
                break;
            // Unknown channels fall back to the same text as BOSS.
            default:
                result = GameUI.Get().GetDicText(10241);
                break;
        }
        return result;
    }

	public void UpdateMainLabel()
	{
		if(MainChatLabel != null)
		{	
			MainChatLabel.text = string.Empty;
			Record[] fiverec = new Record[3];
			string[] MainChatList = new string[3];
			int recent = 0;
			// Walks ChatList from newest to oldest and takes up to three records. Tab 5 takes only
			// system, board and boss notices, tab 6 takes only the rest, and any other tab takes
			// none.
			for (int i = chatData.ChatList.Count; i > 0; i--)
			{
				if( recent<3 )
				{
					if(chatData.itag == 5 )
					{
						if((chatData.ChatList[i-1] as Record).channel == (short)ChatChannel.SYSTEM 
							|| (chatData.ChatList[i-1] as Record).channel == (short)ChatChannel.BOARD 
							|| (chatData.ChatList[i-1] as Record).channel == (short)ChatChannel.BOSS )
						{
							fiverec[recent] = (chatData.ChatList[i-1] as Record);
							recent++;
						}
					}else if(chatData.itag == 6 )
					{
						if((chatData.ChatList[i-1] as Record).channel != (short)ChatChannel.SYSTEM 
							&& (chatData.ChatList[i-1] as Record).channel != (short)ChatChannel.BOARD
							&& (chatData.ChatList[i-1] as Record).channel != (short)ChatChannel.BOSS)
						{
							fiverec[recent] = (chatData.ChatList[i-1] as Record);
							recent++;
						}
					}
				}else{
					break;
				}
			}
			// Stops at the first gap, since records were filled from index 0 upward.
			for (int i =0;i< 3;i++)
			{
				if(fiverec[i]!=null){							
					MainChatList[i] = EncodeRecord(fiverec[i]);
				}else{
					break;
				}
			}
			// The newest record goes last: with records A, B, C, D (D newest), the label reads B,
			// C, D top to bottom. With fewer than three records, the missing entries are null and
			// become empty lines at the top.
			MainChatLabel.text = MainChatList[2] + "\n"
								+ MainChatList[1]  + "\n"
								+ MainChatList[0] ;
		}
	}

	private string EncodeRecord(Record rd)
	{
		string text = string.Empty;
		if (rd.channel == (short)ChatChannel.PRIVATE)
		{
			if (rd.fromuser ==GameMain.m_sGameMain.m_Me.GetName())
			{
				// Private lines choose their template by direction: our own messages show the
				// recipient, others show the sender.
				text = "[FF00FF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + string.Format(GameUI.Get().GetDicText(19024), rd.touser, rd.context) + "[-]";
			}
			else
			{
				text = "[FF00FF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + string.Format(GameUI.Get().GetDicText(19025), rd.fromuser, rd.context) + "[-]";
			}
		}
		else if (rd.channel == (short)ChatChannel.GENERAL)
		{
			// General lines show the VIP level, sender and text, each with its own colour tag.
			text = "[E4E432]Vip"+rd.m_iUserVip.ToString()+" [FDD595]"+ rd.fromuser + ": [FFFFFF]" + rd.context + "[-]";
		}else if (rd.channel == (short)ChatChannel.BOSS)
		{
			text = "[FFFFFF]"+ string.Format(GameUI.Get().GetDicText(10646), ChannelToString((short)ChatChannel.BOSS)) + rd.context+ "[-]";
		}else if (rd.channel == (short)ChatChannel.BOARD)
		{
			text = "[00FFFF]"+ string.Format(GameUI.Get().GetDicText(10646), ChannelToString((short)ChatChannel.BOARD)) + rd.context+ "[-]";
		}else if (rd.channel == (short)ChatChannel.SYSTEM)
		{
            text = "[FFFFFF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + rd.context + "[-]";

			// System text carries marker characters. Ф, Й and Г are removed, and Ж is replaced by
			// a colour chosen by which dictionary phrase the text contains.
			text = text.Replace("Ф",string.Empty);
			text = text.Replace("Й",string.Empty);
			text = text.Replace("Г",string.Empty);
			string str=string.Empty;
			if( text.Contains(GameUI.Get().GetDicText(19028)) )
			{
				// Drops the 8-character "[FFFFFF]" prefix added above and puts a cyan tag in its
				// place.
				text = "[00FFFF]" + text.Substring(8);
			}
			
			if( text.Contains(GameUI.Get().GetDicText(19014)) )
			{
				str = "[00FFFF]";
			}else if( text.Contains(GameUI.Get().GetDicText(19015)) 
						|| text.Contains(GameUI.Get().GetDicText(10296)) )
			{
				str = "[FFEB00]";
			}else if( text.Contains(GameUI.Get().GetDicText(10086))
						|| text.Contains(GameUI.Get().GetDicText(19016)) )
			{
				str = "[FF5FFF]";
			}else
				str = "[00FF00]";
			text = text.Replace("Ж",str);
			
			// Only the first {...} span becomes a closing tag, and only when } comes after {. A
			// line with no braces gives -1 for both and is left alone.
			int b1 = text.IndexOf("{");
			int b2 = text.IndexOf("}");
			if( b2>b1 )
			{
				string tmp = text.Substring(b1,b2-b1+1);
				text = text.Replace(tmp,"[-]");
			}
		}

		// Available width in unscaled units. The loop copies [...] tags at zero width and adds
		// characters until the next one would pass the limit. Anything after the cut, including
		// closing tags, is dropped.
		float limit = MainChatLabel.lineWidth / (MainChatLabel.cachedTransform.localScale.x );
		float current = 0;
		List<string> lstr = new List<string>();

		string temptext = text;
		while (temptext != string.Empty)
		{
			if (temptext[0] == '[')
			{
				int st = temptext.IndexOf(']');
				lstr.Add( temptext.Substring(0, st+1));
				temptext = temptext.Substring(st + 1);
				continue;
			}
			if (current + TextWidth(temptext[0]) > limit)
			{
				break;
			}
			current += TextWidth(temptext[0]);
			lstr.Add( temptext[0].ToString() );
			temptext = temptext.Substring(1);
		}

		text = string.Empty;
		for (int i = 0; i < lstr.Count; i++)
		{
			// Empty pieces are skipped when joining.
			if (lstr[i] != string.Empty)
			{
				text += lstr[i];
			}
		}
		return text;
	}
	
	/// <summary>
	/// Width of one character in the shared font, floored at 0. With no font, every character
	/// counts as 1, so a limit of 200 keeps 200 characters.
	/// </summary>
	float TextWidth(char c)
	{
		Vector3 v = GameUI.Get().m_MyFont!=null
			?GameUI.Get().m_MyFont.CalculatePrintedSize(c.ToString(),true,UIFont.SymbolStyle.None)
			:Vector2.one;
		v.x = Mathf.Max(v.x, GameUI.Get().m_MyFont!=null?0:1);
		return v.x;
	}

	public override void Clear()
    {
        // Data is reset first, so UpdateMainLabel rebuilds the label from the emptied list.
        chatData.ResetData();
        UpdateMainLabel();
        if (chatbd != null)
        {
            chatbd.ResetUI();
        }
    }
}
