/*
 * Lays out text paragraphs inside the panel's Table child, with one UILabel object per character
 * and wrapping computed by hand. Add keeps at most maxEntries paragraphs and drops the oldest.
 * UpdateNewText splits the text at the marker characters in c into typed sections and passes each
 * character to InsertChar, InsertMultiChar or InsertMultiCharItem. These three share the pen
 * position pos, the current lineheight, and the paragraph's LabelList and LineList. When a
 * paragraph is finished, every older paragraph is shifted up by its height and TotalHeight grows
 * by the same amount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIParagraphs : MonoBehaviour
{
    /// <summary>
    /// One entry per shown paragraph; para is its root object, and height is its laid-out height,
    /// which TotalHeight sums.
    /// </summary>
    public class UIParagraph
    {
        public GameObject panelObj;
        public string text;
        public float height;
        public GameObject para;
    }

	/// <summary>
	/// One run of text following a marker character; type is that marker's position in c.
	/// </summary>
	private class Section
	{
		public int type;
		public string text;
	}
	
	public GameObject panelObj;
	int count = 0;
		
	public UIFont font = null;
	public UIFont font1 = null;
	int charcount;

	float lineheight = 0.0f;
	public float TotalHeight;
	
	Vector3 pos = Vector3.zero;
	Vector3 temppos = Vector3.zero;
	/// <summary>
	/// Each section begins at one of these markers, so text before the first marker is never drawn,
	/// and a paragraph with no marker produces no characters.
	/// </summary>
	char [] c = {'Ф','Й','Г','Ж'};
	
	/// <summary>
	/// Add indexes mParagraphs[0] once Count is no longer below this value, so with zero the first
	/// Add throws on the empty list.
	/// </summary>
	public int maxEntries;
    public List<UIParagraph> mParagraphs = new List<UIParagraph>();
    List<GameObject> mParaghObjs = new List<GameObject>();
	
	List<GameObject> LabelList = new List<GameObject>();
	List<GameObject> LineList = new List<GameObject>();
	
	public Vector3 pivot1 = new Vector3(0.0f,0.0f,0.0f);
	public Vector3 pivot2 = new Vector3(0.0f,0.5f,0.0f);
	
	/// <summary>
	/// Line pitch factor: a line advances by glyph height times this value.
	/// </summary>
	float linespace = 1.3f;
	
    public void Add(Color color, string text, bool updateVisible)
    {
        UIParagraph pg = null;

        if (mParagraphs.Count < maxEntries)
        {
            pg = new UIParagraph();
        }
        else
        {
			// At capacity the oldest entry is reused: its height is taken off TotalHeight and its
			// object destroyed, and then it is added again at the end.
			pg = mParagraphs[0];
			TotalHeight -= pg.height;
			Destroy(pg.para);
			mParaghObjs.RemoveAt(0);
			mParagraphs.RemoveAt(0);
		}
        pg.text = text;

        // Height starts at zero and grows in the insert methods and in UpdateNewText.
        pg.height = 0f;
        mParagraphs.Add(pg);
        UpdateNewText(color, pg,updateVisible);
    }
    
    /// <summary>
    /// Drops the oldest paragraph the same way Add does at capacity, then refreshes the chat tags
    /// if the chat window is open; with no paragraphs, mParagraphs[0] throws.
    /// </summary>
    public void  RemoveObj()
   {
    	UIParagraph pg = null;
    	
    	pg = mParagraphs[0];
		TotalHeight -= pg.height;
		Destroy(pg.para);
		mParaghObjs.RemoveAt(0);
		mParagraphs.RemoveAt(0);
		if(ChatManager.Get().m_isOpen)
		{
			ChatManager.Get().chatbd.ChangeTags(ChatManager.Get().chatData.itag, false);
		}
   }
   
	//-------------------------------------------------------------------------------
	protected void UpdateNewText (Color color,UIParagraph curpg,bool updateVisible)
	{
		font = GameUI.Get().m_MyFont;
		// count only keeps object names distinct and wraps back to 0 after it passes 10000.
		if (count > 10000)
			count = 0;
		else
			count++ ;
		
		// Resetting lineheight and pen x starts a fresh first line. pos.y is never changed, so
		// each glyph's final y comes only from the later shifts.
		lineheight = 0.0f;
		pos.x = 0f;
		
		GameObject newpara = new GameObject("Paragraph" + count);
		curpg.para = newpara;
		newpara.transform.parent = panelObj.transform.FindChild("Table");
		newpara.layer = panelObj.layer;
		newpara.transform.localRotation = Quaternion.identity;
		newpara.transform.localScale = Vector3.one;

		// Dragging moves the shared Table parent along y only, because the x and z scales are
		// zero, and the drag is restricted to the panel.
		UIDragObject drg = newpara.AddComponent<UIDragObject>();
		drg.target = newpara.transform.parent;
		drg.restrictWithinPanel = true;
		drg.dragEffect = UIDragObject.DragEffect .None;
		drg.scale.y = 1f;
		drg.scale.x = drg.scale.z = 0f;
		BoxCollider box = NGUITools.AddWidgetCollider(newpara);
		box.center = new Vector3(330,10,-0.75f);
		box.size = new Vector3(650,92,0);
		
		Vector3 pos0 = panelObj.transform.localPosition;
		// Places the paragraph at the bottom-left corner of the panel's collider, plus pivot1;
		// this cast requires panelObj to carry a BoxCollider.
		pos0.x = ((BoxCollider)(panelObj.collider)).center.x - ((BoxCollider)(panelObj.collider)).size.x/2 ;
		pos0.y = ((BoxCollider)(panelObj.collider)).center.y - ((BoxCollider)(panelObj.collider)).size.y/2 ;
		newpara.transform.localPosition = pos0 + pivot1;
		
        mParaghObjs.Add(newpara);

        // For example, the text "ФabГname{42}" yields a type 0 section "ab" and a type 2 section
        // "name{42}".
        int index = curpg.text.IndexOfAny(c);
		Section sec;
		string temp = string.Empty;
		int spritype = 0;
		List<Section> listsec = new List<Section>();
		LabelList.Clear();
		LineList.Clear();
		while(index != -1)
		{
			switch(curpg.text[index])
			{
			case 'Ф':
				spritype = 0;
				break;
			case 'Й':
				spritype = 1;
				break;
			case 'Г':
				spritype = 2;
				break;
			case 'Ж':
				spritype = 3;
				break;
			default:
				spritype = 0;
				break;
			}
			// Each section runs up to the next marker, or to the end of the text.
			int next = curpg.text.IndexOfAny(c,index+1);
			if(next != -1)
			{
				temp = curpg.text.Substring(index+1,next-index-1);
			}
			else
			{
				temp = curpg.text.Substring(index+1);
			}
			
			index = next;
			sec = new Section();
			sec.text = temp;
			sec.type = spritype;
			listsec.Add(sec);
		}
		// Type 1 sections produce no output.
		foreach(Section section in listsec)
		{
			if(section.type == 0)
			{
				foreach(char cc in section.text)
				{
					InsertChar(cc.ToString(),color,newpara,LabelList,LineList,curpg);		
				}
			}
			else if(section.type == 1)
			{
			}
			else if(section.type == 2)
			{
				int index_begin0,index_end0;
				// Types 2 and 3 expect the form name{id}: the text before '{' is drawn, and the
				// part between the braces goes to Convert.ToInt64, which throws if it is not a
				// number. A section without both braces is dropped. For "name{42}", name is "name"
				// and id is 42.
				if((index_begin0 = section.text.IndexOf('{')) != -1 && (index_end0 = section.text.IndexOf('}')) != -1)
				{
					string name = section.text.Substring(0,index_begin0);
					long id = Convert.ToInt64(section.text.Substring(index_begin0+1,index_end0-index_begin0-1));
					foreach(char cc in name)
					{
						// Each character is inserted together with the whole name and the id, so
						// every glyph's Link carries the same target.
						InsertMultiChar(name,cc.ToString(),color,0,id,newpara,LabelList,LineList,curpg);		
					}
				}
			}
			else if(section.type == 3)
			{
				int index_begin0,index_end0;
				if((index_begin0 = section.text.IndexOf('{')) != -1 && (index_end0 = section.text.IndexOf('}')) != -1)
				{
					string name = section.text.Substring(0,index_begin0);
					long id = Convert.ToInt64(section.text.Substring(index_begin0+1,index_end0-index_begin0-1));
					// Colour and underline depend on whether the id matches a shared item in the
					// chat data; an unmatched id draws yellow with no underline label.
					bool result = false;
					Color c1 = Color.yellow;
					foreach(Item it in ChatManager.Get().chatData.ShareItemList)
					{
						if(it.attribute_normal.guid == id)
						{
							string colorStr = Item.GetQualityColor(it.attribute_normal.itemQuality);
							c1 = NGUITools.ParseColor(colorStr,1);
							result = true;
							break;
						}
					}
					foreach(char cc in name)
					{
						InsertMultiCharItem(name,cc.ToString(),c1,1,id,newpara,LabelList,LineList,curpg,result);		
					}
				}
			}
		}
	
        
		// Adds the height of the last line, which is held in lineheight until a wrap or the end of
		// the paragraph.
		curpg.height += lineheight;
        temppos.y = curpg.height;
        // Every paragraph except the new last one moves up by the new one's height, so the newest
        // text sits at the bottom.
        for (int i = 0; i < mParaghObjs.Count - 1; ++i)
        {
            mParaghObjs[i].transform.localPosition = mParaghObjs[i].transform.localPosition + temppos;
        }
		temppos = Vector3.zero;
        TotalHeight += curpg.height;
        // The paragraph is built hidden when the caller asks for that or the chat window is
        // closed.
        if(!updateVisible || ChatManager.Get().m_isOpen == false)
        {
        	curpg.para.SetActiveRecursively(false);
        }
	}
     
	/// <summary>
	/// Appends one plain glyph at the pen position and wraps when the glyph would pass the width of
	/// this component's own BoxCollider.
	/// </summary>
	void InsertChar(string s,Color color,GameObject go,List<GameObject> LabelList,List<GameObject> LineList, UIParagraph curpg)
	{
		charcount ++;
		
		GameObject charObj = new GameObject(charcount+"char-"+s);
		charObj.transform.parent = go.transform;
		charObj.layer = go.layer;
		charObj.transform.localRotation = Quaternion.identity;
		charObj.transform.localScale = Vector3.one;

		UILabel label = NGUITools.AddWidget<UILabel> (charObj);
        label.pivot = UIWidget.Pivot.BottomLeft;
		label.SetLabel(font,-1);
		label.SetLabelSize(22);
		label.text = s;
		label.color = color;
		label.depth = 1;
		label.cachedTransform.localPosition = Vector3.zero;
		// Scaled by the label size of 22 to get the glyph extent used for wrapping and line
		// height.
		Vector3 relatesize = label.relativeSize * 22;
		temppos = Vector3.zero;
		// On a wrap, every label already in the paragraph moves up one line pitch, the previous
		// line's height is added to curpg.height, and the new line starts with a full pitch. For
		// example, a glyph 20 high lifts the earlier labels by 26.
		if(pos.x + relatesize.x > ((BoxCollider)(gameObject.collider)).size.x)
		{
			temppos.y = relatesize.y * linespace;
			pos.x = 0f;
			foreach(GameObject cb in LabelList)
			{
				cb.transform.localPosition = cb.transform.localPosition + temppos;	
				LineList.Clear();
			}
			
			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		// Each glyph is preceded by one unit of spacing.
		pos.x += 1;
		charObj.transform.localPosition = pos + pivot2;
		LabelList.Add(charObj);
		LineList.Add(charObj);
		pos.x += relatesize.x;
		
		// A glyph taller than the current line makes the line grow: labels not in LineList are
		// pushed up and lineheight is recomputed. Starting from 0, a glyph 20 high lifts them by
		// 20 and sets lineheight to 20. A second such glyph lifts them by 20 - 20/1.3 ≈ 4.6 and
		// sets lineheight to 20·0.3 + 20 = 26, after which the test fails.
		if(relatesize.y * linespace > lineheight)
		{
			temppos.y = relatesize.y - lineheight / linespace;
			foreach(GameObject cb in LabelList)
			{
				if(!LineList.Contains(cb))
					cb.transform.localPosition = cb.transform.localPosition + temppos;	
			}
			
			lineheight = lineheight * (linespace - 1) +relatesize.y;
			temppos = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Lays out one linked-name glyph with the same wrap and growth steps as InsertChar, but sizes
	/// it with the collider box instead of relativeSize. Two objects share the pen position. One is
	/// an underline label at depth 2, placed just below: one underscore when
	/// NetHelp.StringToByteArray gives one byte for the character, two when it gives more. The
	/// other is the glyph itself, with a Link and a collider for clicks.
	/// </summary>
	void InsertMultiChar(string name,string s,Color color,int type,long id,GameObject go,List<GameObject> LabelList,List<GameObject> LineList, UIParagraph curpg)
	{
		charcount ++;
		
		GameObject charObj = new GameObject(charcount+"_");
		charObj.transform.parent = go.transform;
		charObj.layer = go.layer;
		charObj.transform.localRotation = Quaternion.identity;
		charObj.transform.localScale = Vector3.one;

		UILabel label = NGUITools.AddWidget<UILabel> (charObj);
        label.pivot = UIWidget.Pivot.BottomLeft;
		label.SetLabel(font,-1);
		label.SetLabelSize(22);
		
		int length = NetHelp.StringToByteArray(s).Length;
		if(length == 1)
		{
			label.text = "_";
		}
		else if(length > 1)
		{
			label.text = "__";
		}
		else
		{
			label.text = string.Empty;
		}

		label.color = color;
		label.depth = 2;
		label.cachedTransform.localPosition = Vector3.down * linespace;
		label.MakePixelPerfect();
		
		charcount ++;
	
		GameObject charObj0 = new GameObject(charcount+"char-"+s);
		charObj0.transform.parent = go.transform;
		charObj0.layer = go.layer;
		charObj0.transform.localRotation = Quaternion.identity;
		charObj0.transform.localScale = Vector3.one;

		UILabel label0 = NGUITools.AddWidget<UILabel> (charObj0);
        label0.pivot = UIWidget.Pivot.BottomLeft;
		label0.SetLabel(font,-1);
		label0.SetLabelSize(22);
		label0.text = s;
		label0.color = color;
		label0.depth = 1;
		label0.cachedTransform.localPosition = Vector3.zero;
		
		Link link = charObj0.AddComponent<Link>();
		link.type = type;
		link.id = id;
		link.fname = name;
		
		BoxCollider box0 = NGUITools.AddWidgetCollider(charObj0);
		// The collider's z centre is cancelled through temppos and then forced to -1; temppos is
		// cleared straight afterwards, so the wrap step starts from zero.
		temppos.z = -box0.center.z;
		box0.center += temppos;
		
		box0.center = new Vector3(box0.center.x,box0.center.y,-1);
		
		temppos = Vector3.zero;
		if(pos.x + box0.size.x > ((BoxCollider)(gameObject.collider)).size.x)
		{
			temppos.y = box0.size.y * linespace;
			pos.x = 0f;
			foreach(GameObject cb in LabelList)
			{
				cb.transform.localPosition = cb.transform.localPosition + temppos;	
				LineList.Clear();
			}

			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		pos.x += 1;
		
		charObj.transform.localPosition = pos + pivot2;
		charObj0.transform.localPosition = pos + pivot2;
		LabelList.Add(charObj);
		LabelList.Add(charObj0);
		LineList.Add(charObj);
		LineList.Add(charObj0);
		pos.x += box0.size.x;
		
		if(box0.size.y * linespace > lineheight)
		{
			temppos.y = box0.size.y - lineheight / linespace;

			foreach(GameObject cb in LabelList)
			{
				if(!LineList.Contains(cb))
					cb.transform.localPosition = cb.transform.localPosition + temppos;	
			}
			lineheight = lineheight * (linespace - 1) + box0.size.y;
			temppos = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Item-link version of InsertMultiChar. The underline object is always created but gets a
	/// label only when _need is true, in which case charcount advances twice. The Link is added
	/// after layout.
	/// </summary>
	void InsertMultiCharItem(string name,string s,Color color,int type,long id,GameObject go,List<GameObject> LabelList,List<GameObject> LineList, UIParagraph curpg,bool _need)
	{
		charcount ++;
		
		GameObject charObj = new GameObject(charcount+"_");
		charObj.transform.parent = go.transform;
		charObj.layer = go.layer;
		charObj.transform.localRotation = Quaternion.identity;
		charObj.transform.localScale = Vector3.one;
		if(_need)
		{
		 	UILabel label = NGUITools.AddWidget<UILabel> (charObj);
	        label.pivot = UIWidget.Pivot.BottomLeft;
			label.SetLabel(font,-1);
			label.SetLabelSize(22);
			
			int length = NetHelp.StringToByteArray(s).Length;
			if(length == 1)
			{
				label.text = "_";
			}
			else if(length > 1)
			{
				label.text = "__";
			}
			else
			{
				label.text = string.Empty;
			}
	
			label.color = color;
			label.depth = 2;
			label.cachedTransform.localPosition = Vector3.down * linespace;
			label.MakePixelPerfect();
			
			charcount ++;
		}
		GameObject charObj0 = new GameObject(charcount+"char-"+s);
		charObj0.transform.parent = go.transform;
		charObj0.layer = go.layer;
		charObj0.transform.localRotation = Quaternion.identity;
		charObj0.transform.localScale = Vector3.one;

		UILabel label0 = NGUITools.AddWidget<UILabel> (charObj0);
        label0.pivot = UIWidget.Pivot.BottomLeft;
		label0.SetLabel(font,-1);
		label0.SetLabelSize(22);
		label0.text = s;
		label0.color = color;
		label0.depth = 1;
		label0.cachedTransform.localPosition = Vector3.zero;
		
		BoxCollider box0 = NGUITools.AddWidgetCollider(charObj0);
		temppos.z = -box0.center.z;
		box0.center += temppos;
		
		box0.center = new Vector3(box0.center.x,box0.center.y,-1);
		
		temppos = Vector3.zero;
		if(pos.x + box0.size.x > ((BoxCollider)(gameObject.collider)).size.x)
		{
			temppos.y = box0.size.y * linespace;
			pos.x = 0f;
			foreach(GameObject cb in LabelList)
			{
				cb.transform.localPosition = cb.transform.localPosition + temppos;	
				LineList.Clear();
			}

			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		pos.x += 1;
		
		charObj.transform.localPosition = pos + pivot2;
		charObj0.transform.localPosition = pos + pivot2;
		LabelList.Add(charObj);
		LabelList.Add(charObj0);
		LineList.Add(charObj);
		LineList.Add(charObj0);
		pos.x += box0.size.x;
		
		if(box0.size.y * linespace > lineheight)
		{
			temppos.y = box0.size.y - lineheight / linespace;

			foreach(GameObject cb in LabelList)
			{
				if(!LineList.Contains(cb))
					cb.transform.localPosition = cb.transform.localPosition + temppos;	
			}
			lineheight = lineheight * (linespace - 1) + box0.size.y;
			temppos = Vector3.zero;
		}

		// Unlike InsertMultiChar, the Link here is attached only after the collider and layout are
		// done.
		Link link = charObj0.AddComponent<Link>();
		link.type = type;
		link.id = id;
		link.fname = name;
	}
}
