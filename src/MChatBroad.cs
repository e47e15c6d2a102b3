/*
 * Shows chat records held in ChatManager's shared chatData as stacked labels in three scrolling
 * lists (all, private, system) and runs the chat input box. Start links this view to ChatManager,
 * trims stored history to the message cap and replays it through UpdateChatView or
 * UpdatePrivateView. Those methods build a string with marker characters and pass it to NewWord,
 * which creates or recycles a label and restacks the list. EncodingText turns the markers into
 * visible text plus a link target for the label's Link component. Update steps through
 * chatData.BygonesList with the arrow keys, and PrivateChat rewrites the input to an "@name "
 * prefix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MChatBroad : MonoBehaviour
{
	/// <summary>
	/// Shared with ChatManager: the counters and lists changed here are the same objects other code
	/// reads.
	/// </summary>
	private ChatData chatData; 

	/// <summary>
	/// Local position of the newest label when a list starts empty; older labels are stacked upward
	/// from it.
	/// </summary>
	public Vector3 chatLabelPos = new Vector3(-350, -112.5f, 0);

	private bool privatenew;
	
	public UIParagraphs chat_AllParagraphs;
	public UIParagraphs chat_PrivateParagraphs;
	public UIParagraphs chat_SystemParagraphs;
	/// <summary>
	/// The list now on screen. UpdateChatView and UpdatePrivateView compare against it to decide
	/// whether a new label starts visible.
	/// </summary>
	private UIParagraphs chat_CurParagraphs = null;
	
	public UIMyInput m_input;
	
	public UISprite chat_privateSprite;

	/// <summary>
	/// Label pools ordered oldest to newest; once a pool reaches its cap, NewWord uses it as a ring
	/// buffer.
	/// </summary>
	public List<UILabel> chat_allLabels;
	public List<UILabel> chat_sysLabels;

	private int tick;
   
	/// <summary>
	/// One-shot flag: the next Update selects the input and clears the flag.
	/// </summary>
	public bool b;

	 
	
	#region chat EVENT 

	#region basic func
	void Start ()
	{
		chatData = ChatManager.Get().chatData;
		
		ChatManager.Get().chatbd = this;
		GameUI.Get().m_GameList.Add(ChatManager.Get());

		Transform anchor = transform.FindChild("Anchor");
		anchor.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		
		// Both lists are capped at the same count; the private list is not capped here.
		chat_AllParagraphs.maxEntries = chatData.ichatmsgcnt;
		chat_SystemParagraphs.maxEntries = chatData.ichatmsgcnt;
		
		allcheckbox = transform.FindChild("Anchor/Tags/all btn").GetComponent<UICheckbox>();
		privatecheckbox = transform.FindChild("Anchor/Tags/private btn").GetComponent<UICheckbox>();
		systemcheckbox = transform.FindChild("Anchor/Tags/system btn").GetComponent<UICheckbox>();

        UISprite daditu = transform.FindChild("Anchor/Background/SlicedSprite (daditu)").GetComponent<UISprite>();
        daditu.atlas = GameUI.Get().m_PubBGAtlas;
        daditu.spriteName = "bg";
        daditu.color = GameUI.Get().m_BGColor1;

        foreach (UISprite m_txt in m_PubXianList)
        {
            m_txt.atlas = GameUI.Get().m_PubBGAtlas;
            m_txt.spriteName = "fengexian";
            m_txt.MakePixelPerfect();
        }
		// Removes the oldest entries from both parallel lists together so unviewedList[i] still
		// matches ChatList[i]. For example, with a cap of 50 and 53 stored, 3 are removed from
		// each.
		while(chatData.unviewedList.Count > chatData.ichatmsgcnt)		{
			chatData.unviewedList.RemoveAt(0);
			chatData.ChatList.RemoveAt(0);
		}

		(m_input.collider as BoxCollider).center = new Vector3(17,0,-3);

		// This must be set before the replay below, because the view methods compare against it
		// when choosing visibility.
		chat_CurParagraphs = chat_AllParagraphs;
		
		// The channel is read from unviewedList and the record from ChatList at the same index.
		// icurchatmsgcnt counts each replayed slot, so later calls to UpdateChatView(null)
		// continue from there.
		for (int i = 0; i < chatData.unviewedList.Count; i++)
		{	
			if (chatData.unviewedList[i].channel == (byte)MCHANNEL_SIGN.PRIVATE)
			{
				UpdatePrivateView(chatData.ChatList[i] as Record);
			}
			else
			{
				UpdateChatView(chatData.ChatList[i] as Record);
			}
			chatData.icurchatmsgcnt++;
		}
		InitClose();
		SetFont();

		
		Transform chars = transform.FindChild("Anchor/Send Button/Send Char");
		// The button's own character sprite is hidden by zero scale, and a label created by
		// CretaLabel is placed on the button instead.
		chars.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("queding", 0, 0, transform.FindChild("Anchor/Send Button").gameObject, 50097, 24);
		// Restores the "@name " input prefix saved by PrivateChat.
		if (ChatManager.Get().chatData.m_LastName != string.Empty)
		{
			PrivateChat(ChatManager.Get().chatData.m_LastName);
		}
	}

    public List<UISprite> m_PubXianList = new List<UISprite>();

	private ETimer eTimer=new ETimer();
	/// <summary>
	/// Seconds between repeated history steps while an arrow key is held down.
	/// </summary>
	float begonesintervals=0.15f;
	/// <summary>
	/// KeyDown steps once and starts the timer. While the key stays held, a further step runs each
	/// time 0.15 s passes, and the timer restarts. KeyUp stops the timer. If both arrows are held,
	/// Up wins.
	/// </summary>
	void Update()
	{
		if (b)
		{
			m_input.selected = true;
			b = false;
		}

		if (m_input.selected)
		{
			if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				eTimer.Start();
				ShowBygones("up");
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				eTimer.Start();
				ShowBygones("down");
			}

			if (Input.GetKeyUp(KeyCode.DownArrow))
			{
				eTimer.Stop();
			}
			else if (Input.GetKeyUp(KeyCode.UpArrow))
			{
				eTimer.Stop();
			}
			
			if (Input.GetKey(KeyCode.UpArrow))
			{
				if (eTimer.TimePass(begonesintervals))
				{
					eTimer.Stop();
					ShowBygones("up");
					eTimer.Start();
				}
			}
			else if (Input.GetKey(KeyCode.DownArrow))
			{
				if (eTimer.TimePass(begonesintervals))
				{
					eTimer.Stop();
					ShowBygones("down");
					eTimer.Start();
				}
			}
		}
		else if(!m_input.selected && chatData != null)
		{
			// While the input is not selected, curnum is kept equal to the list's Count. The first
			// Up press therefore shows the newest entry: with Count 5, curnum is 5, and Up moves
			// it to 4.
			if (curnum != chatData.BygonesList.Count)
			{
				curnum = chatData.BygonesList.Count;
			}
		}
	}

	private void SetFont()
	{
		m_input.GetComponent<UILabel>().SetLabel(GameUI.Get().m_MyFont, -2f);
	}
	#endregion
	
	/// <summary>
	/// Only the all and system lists are hidden; the private list's visibility is not touched here.
	/// </summary>
	public void InitClose()
	{
		chat_AllParagraphs.gameObject.SetActiveRecursively(false);
		chat_SystemParagraphs.gameObject.SetActiveRecursively(false);
		
		chat_CurParagraphs.gameObject.SetActiveRecursively(true);
	}

	public int curnum = 10;
	/// <summary>
	/// Up stops at 0 and Down stops at Count-1; at either bound the input text is left unchanged.
	/// For example, with Count 3 and curnum 2, Down gives 3, which is clamped back to 2, and the
	/// method returns.
	/// </summary>
	void ShowBygones(string type)
	{
		if (chatData.BygonesList.Count == 0)
		{
			return;
		}

		if (type == "up")
		{
			curnum -= 1;
			if (curnum < 0)
			{
				curnum = 0;
				return;
			}

			m_input.text = chatData.BygonesList[curnum].ToString();
		}
		if (type == "down")
		{
			curnum += 1;
			if (curnum > (chatData.BygonesList.Count - 1))
			{
				curnum = chatData.BygonesList.Count - 1;
				return;
			}

			m_input.text = chatData.BygonesList[curnum].ToString();
		}
	}
	
	/// <summary>
	/// PRIVATE returns its list without toggling it or resetting ichannel. HINT toggles the system
	/// list. Every other tag maps to the all list.
	/// </summary>
	UIParagraphs ShowTextList(short tag, bool isShow)
	{
		switch(tag)
		{
		case (int)MCHANNEL_SIGN.PRIVATE:
			return chat_PrivateParagraphs;
		case (int)MCHANNEL_SIGN.HINT:
			chat_SystemParagraphs.gameObject.SetActiveRecursively(isShow);
			chatData.ichannel = 0;
			return chat_SystemParagraphs; 
		default:
			chat_AllParagraphs.gameObject.SetActiveRecursively(isShow);
			chatData.ichannel = 0;
			return chat_AllParagraphs;
		}
	}
	
	public void ChangeTags(short tag, bool fromotherui = false)
	{
		// The previous list is hidden before the new one is shown. When the old and new tags map
		// to the same list, the list therefore ends up visible.
		ShowTextList(chatData.itag, false);			
		chat_CurParagraphs = ShowTextList(tag, true);

		chatData.itag = tag;
		ChatManager.Get().UpdateMainLabel();

		if (chatData.itag == (short)MCHANNEL_SIGN.ALL)
		{
			allcheckbox.isChecked = true;
		}
	}

	private UICheckbox allcheckbox;
	private UICheckbox privatecheckbox;
	private UICheckbox systemcheckbox;
	
	public void ButtonSend()
	{
		// DontRequireReceiver keeps SendMessage from logging an error when no component handles
		// OnSubmit.
		m_input.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}

	public void UpdateChatView(Record rd = null)
	{
		// With no record given, the newest record is taken. While below the cap, the counter is
		// incremented and that index is read. Once full, the oldest record is dropped and index
		// cap-1 is read. For example, with a cap of 50 and a count of 49, the count becomes 50 and
		// index 49 is read.
		if (rd == null)    //not find in viewed list
		{
			if ((chatData.icurchatmsgcnt+1) <= chatData.ichatmsgcnt)
			{
				chatData.icurchatmsgcnt++;
				rd = chatData.ChatList[ chatData.icurchatmsgcnt-1 ] as Record;
			}
			else 
			{
				chatData.ChatList.RemoveAt(0);
				rd = chatData.ChatList[ chatData.ichatmsgcnt - 1 ] as Record;
			}
		}
		
		Color color = NGUITools.ParseColor(chatData.channelcolor[rd.channel], 0);

        string text = "Ф" + (string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel)));
		 // Marker characters are stripped from user text so it cannot open its own segments when
		 // EncodingText splits on them.
		 string fromuser = StripMarkers(rd.fromuser, "ФЙГЖ{}");
		 string context = StripMarkers(rd.context, "Г");
		 // This produces "Ф<channel>Г<name>{id}Ф:<content>", which EncodingText turns into channel
		 // text, the name with its link id, and then the content.
		 text = text + "Г" + fromuser + "{" + rd.sendid + "}";
		 text = text + "Ф:" + context;
		
		 if (rd.channel == (byte)MCHANNEL_SIGN.WORLD)
		 {
		     text = "ФГ[E4E432]Vip" + rd.m_iUserVip + " [FDD595]"+fromuser + "{" + rd.sendid + "}";
		     text = text + "Ф: [FFFFFF]" + context;
		 }

		if (rd.channel == (byte)MCHANNEL_SIGN.HINT || rd.channel == (byte)MCHANNEL_SIGN.NOTICE || rd.channel == (byte)MCHANNEL_SIGN.BATTLE)
		{
			// Hint, notice and battle lines drop the colon after the name.
			text = text.Replace("Ф:", "Ф");
		}
		 
		// System-type channels go to the system pool, capped by isysmsgcnt; all others go to the
		// all pool, capped by ichatmsgcnt. The new label starts visible only when its list is the
		// current one.
		if (rd.channel == (byte)MCHANNEL_SIGN.HINT || rd.channel == (byte)MCHANNEL_SIGN.NOTICE || rd.channel == (byte)MCHANNEL_SIGN.BATTLE)
		{
			if (chat_CurParagraphs == chat_SystemParagraphs)
			{
				NewWord(color, text, true, chat_sysLabels, chat_SystemParagraphs, chatData.isysmsgcnt);
			}
			else
			{
				NewWord(color, text, false, chat_sysLabels, chat_SystemParagraphs, chatData.isysmsgcnt);
			}
		}
		else if (chat_CurParagraphs == chat_AllParagraphs)
		{
			NewWord(color, text, true, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		}
		else
		{
			NewWord(color, text, false, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		}
	}
	
	public void UpdatePrivateView(Record rd = null)
	{
		if (rd == null)    //not find in viewed list
		{
			if ((chatData.icurchatmsgcnt + 1) <= chatData.ichatmsgcnt)
			{
				chatData.icurchatmsgcnt++;
				rd = chatData.ChatList[chatData.icurchatmsgcnt - 1] as Record;
			}
			else
			{
				chatData.ChatList.RemoveAt(0);
				rd = chatData.ChatList[chatData.ichatmsgcnt - 1] as Record;
			}
		}

		string text = string.Empty;
		Color color = NGUITools.ParseColor(chatData.channelcolor[rd.channel], 0); 
		
		// Own messages show the recipient and receiveid; incoming messages show the sender and
		// sendid.
		if (rd.fromuser == GameMain.m_sGameMain.m_Me.GetName())
		{
            text = "Ф" + (string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel))) + GameUI.Get().GetDicText(10652) + "Г" + rd.touser + "{" + rd.receiveid + "}Ф" + GameUI.Get().GetDicText(10653) + ":" + StripMarkers(rd.context, "Г");
		}
		else
		{
            text = "Ф" + (string.Format(GameUI.Get().GetDicText(10646), ChatManager.ChannelToString(rd.channel))) + "Г" + rd.fromuser + "{" + rd.sendid + "}Ф" + GameUI.Get().GetDicText(10654) + ":" + StripMarkers(rd.context, "Г");
		}
		text = text.Replace("#", string.Empty);
		
		if (chat_CurParagraphs == chat_AllParagraphs)
		{
			NewWord(color, text, true, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		}
		else if (chat_CurParagraphs == chat_SystemParagraphs)
		{
			NewWord(color, text, false, chat_allLabels, chat_AllParagraphs, chatData.ichatmsgcnt);
		}
	}

	private string m_lastName = string.Empty;

	public MChatBroad() { }
	
	public void PrivateChat(string fname, bool fromotherui=false)
	{
		if (fromotherui)
		{
			ChangeTags((int)MCHANNEL_SIGN.ALL, fromotherui);	
		}
		
		string pchat = string.Empty;
		string inputtext = m_input.text;
        //文本解析
        string privateplayer = string.Empty;
        string privatetext = string.Empty;
        if (inputtext != null && inputtext != string.Empty && inputtext[0] == '@')
        {
            for (int i = 1; i < inputtext.Length; i++)
            {
                if (inputtext[i] == ' ')
                {
                    privateplayer = inputtext.Substring(1, i - 1);
                    privatetext = inputtext.Substring(i + 1);
                    break;
                }
            }
        }
		
		if (!m_input.text.StartsWith("@"))
		{
			pchat = "@" + fname + " " + inputtext;
		}
        else
        {
            if (m_lastName != privateplayer)
            {
                pchat = "@" + fname + " ";
            }
            else 
            {
                pchat = "@" + fname + " " + privatetext;
            }
        }

		m_input.text = string.Empty;
		m_input.text = pchat;

        m_input.SetKeyboardText(pchat);

		m_lastName = fname;
		// Saved in chatData so that Start can restore the prefix.
		ChatManager.Get().chatData.m_LastName = m_lastName;
	}

	public void ResetUI()
	{
		// The pools are cleared so the next NewWord call starts again from chatLabelPos.
		chat_allLabels.Clear();
		chat_sysLabels.Clear();
		
		
		m_input.text = string.Empty;
		
		m_lastName = string.Empty;
		
		ChangeTags((int)MCHANNEL_SIGN.ALL);
		
		Transform table = chat_AllParagraphs.transform.FindChild("Table");
		if (table != null)
		{
			table.localPosition = Vector3.zero;
			
			// DestroyImmediate removes the child at once, so childCount drops on every pass.
			// Destroy is deferred, and this loop would never end with it.
			while (table.childCount > 0)
			{
				DestroyImmediate(table.GetChild(0).gameObject);
			}
		}
		
		table = chat_PrivateParagraphs.transform.FindChild("Table");
		if (table != null)
		{
			table.localPosition = Vector3.zero;
			
			while (table.childCount > 0)
			{
				DestroyImmediate(table.GetChild(0).gameObject);
			}
		}
		
		table = chat_SystemParagraphs.transform.FindChild("Table");
		if (table != null)
		{
			table.localPosition = Vector3.zero;
			
			while (table.childCount > 0)
			{
				DestroyImmediate(table.GetChild(0).gameObject);
			}
		}
	}
	
	/// <summary>
	/// Marks unseen private messages unless the private tab is already current.
	/// </summary>
	private void UpdatePrivateTag()
	{
		if (chatData.itag == (short)MCHANNEL_SIGN.PRIVATE)
		{
			return;
		}
		
		privatenew = true;
	}

	private void OnEnable()
	{		
	}

	/// <summary>
	/// Below count, a new label is created under Table with a Link, a collider and a vertical-only
	/// drag on Table. It is hidden unless show is set and the chat is open. At count, the oldest
	/// label is rotated to the end and reused, keeping its visibility. For example, [a,b,c] becomes
	/// [b,c,a], and a takes the new text at c's old position.
	/// </summary>
	public void NewWord(Color color, string text, bool show, List<UILabel> labels, UIParagraphs paragraph, int count)
	{
		Vector3 pos = Vector3.zero;

		if (labels.Count < count)
		{
			if (labels.Count == 0)
			{
				pos = chatLabelPos;
				// When the first label is created, the list's own drag is limited to vertical,
				// like each label's drag.
				paragraph.GetComponent<UIDragObject>().scale = new Vector3(0,1,0);
			}
			else
			{
				pos = labels[labels.Count - 1].transform.localPosition;
			}

			UILabel label = NGUITools.AddWidget<UILabel>(paragraph.gameObject);
			label.font = GameUI.Get().m_MyFont;
			label.pivot = UIWidget.Pivot.BottomLeft;
			label.SetLabelSize(22);
			label.lineWidth = 700;

			labels.Add(label);

            label.transform.parent = paragraph.transform.FindChild("Table");
			label.gameObject.AddComponent<Link>();
            MainManager.Get().SetBlackSide(label);

			UIDragObject uidrag = label.gameObject.AddComponent<UIDragObject>();
			uidrag.target = paragraph.transform.FindChild("Table");
			uidrag.restrictWithinPanel = true;
			uidrag.dragEffect = UIDragObject.DragEffect.None;
			uidrag.scale = new Vector3(0,1,0);
				
			NGUITools.AddWidgetCollider(label.gameObject);

			if (!show || !ChatManager.Get().m_isOpen)
			{
				label.gameObject.active = false;
			}
		}
		else
		{
			pos = labels[count - 1].transform.localPosition;

			labels.Add(labels[0]);
			labels.RemoveAt(0);
		}
		

		int linktype = 0;
		long id = 0;
		string fname = string.Empty;
		UILabel label1 = labels[labels.Count - 1];

		
		label1.text = EncodingText(text, out linktype, out id, out fname);
		label1.color = color;

		label1.GetComponent<Link>().Copy(linktype, id, fname);
        MainManager.Get().SetBlackSide(label1);

		BoxCollider bc = label1.GetComponent<BoxCollider>();
		// The collider is 8 units wide and as tall as the text, centred at x=4. With the
		// BottomLeft pivot, it covers a strip along the label's left edge.
		bc.size = new Vector3(8,label1.relativeSize.y,0);
		bc.center = new Vector3(4, bc.size.y / 2, 0);

		ArrangeLabels(labels, pos);
	}

	 /// <summary>
	 /// Splits the text at each marker; any text before the first marker is dropped. Ф adds plain
	 /// text and Й segments are skipped. Г "name{id}" adds the name and sets the link, and the last
	 /// such segment wins. Ж "name{…}" adds the name in yellow. For example, "ФWorldГBob{42}Ф:hi"
	 /// gives "WorldBob:hi" with linktype 2, id 42 and fname "Bob".
	 /// </summary>
	 private string EncodingText(string words, out int linktype, out long id, out string fname)
	{
		linktype = 0;
		id = 0;
		fname = string.Empty;
		char[] cc = new char[]{'Ф', 'Й', 'Г', 'Ж'};
		int index = words.IndexOfAny(cc, 0);
		
		string text = string.Empty;
		
		int type = 0;

		List<Section> words1 = new List<Section>();
		while (index != -1)
		{
			switch (words[index])
			{
			case 'Ф':
				type = 0;
				break;
			case 'Й':
				type = 1;
				break;
			case 'Г':
				type = 2;
				break;
			case 'Ж':
				type = 3;
				break;
			default:
				type = 0;
				break;
			}
			
			int lastindex = words.IndexOfAny(cc, index + 1);
			
			if (lastindex != -1)
			{
				text = words.Substring(index + 1, lastindex - index - 1);
			}
			else
			{
				text = words.Substring(index + 1);
			}
			index = lastindex;
			
			Section content = new Section();
			content.text = text;
			content.type = type;
			
			words1.Add(content);
		}

		words = string.Empty;
		foreach(Section s in words1)
		{
			if (s.type == 0)
			{
				words += s.text;
			}
			else if(s.type == 1)
			{
				continue;
			}
			else if (s.type == 2)
			{
				int index1 = s.text.IndexOf('{');
				int index2 = s.text.IndexOf('}');
				// Segments without both braces add nothing. A non-numeric id makes Convert.ToInt64
				// throw.
				if (index1 != -1 && index2 != -1)
				{
					string s1 = s.text.Substring(0, index1);
					words += s1;

					long s2 = Convert.ToInt64(s.text.Substring(index1 + 1, index2 - index1 - 1));

					linktype = s.type;
					id = s2;
					fname = s1;
				
				}
			}
			else if (s.type == 3)
			{
				int index1 = s.text.IndexOf('{');
				int index2 = s.text.IndexOf('}');
				if (index1 != -1 && index2 != -1)
				{
					string s1 = s.text.Substring(0, index1);
					words += "[FFFF00]" + s1 + "[-]";
				}
			}
		}

		return words;	 
	 }

	/// <summary>
	/// Walks from newest to oldest, placing each label at pos and then raising pos by the label's
	/// scaled height. With heights of 22, the newest sits at y and the one before it at y+22.
	/// </summary>
	void ArrangeLabels(List<UILabel> chatmsg, Vector3 pos)
	{
		for (int i = chatmsg.Count - 1; i >= 0; i--)
		{
			chatmsg[i].transform.localPosition = pos;
			pos = pos + new Vector3(0, chatmsg[i].relativeSize.y * chatmsg[i].transform.localScale.y, 0);
		}
	}

	/// <summary>
	/// One marker-delimited piece of text together with the marker's type code.
	/// </summary>
	private class Section
	{
		public int type;
		public string text;
	}

	/// <summary>
	/// A null string returns empty; every occurrence of each listed character is removed.
	/// </summary>
	private static string StripMarkers(string s, string chars)
	{
		if (s == null)
		{
			return string.Empty;
		}
		foreach (char c in chars)
		{
			s = s.Replace(c.ToString(), string.Empty);
		}
		return s;
	}
}
#endregion
