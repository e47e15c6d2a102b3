/*
 * Builds a vertical pop-up menu of image buttons. Each Additem creates a child object with a
 * collider, a sprite, a UIImageButton and a UIButtonMessage, stacks it below the earlier items and
 * resizes the background to cover every item.
 */
using UnityEngine;
using System.Collections;

public class PopMenuWithImageButton : MonoBehaviour {

	public ArrayList m_alItems;
	
	public UISlicedSprite background;
	
	public UIAtlas atlas;
		
	public float itemW = 77;
	
	public float itemH = 24;
	
	public float scale = 50;
	
	// Use this for initialization
	void Start () {
		InitBackground();
	}
	
	//set background refresh for Additem
	void InitBackground()
	{
		// Anchors the background at its top-left corner at the origin and stretches it to itemW by
		// itemH × count. For example, 3 items give 77 × 72.
		if (background != null)
        {
			background.pivot = UIWidget.Pivot.TopLeft;
			background.transform.localPosition = new Vector3(0,0,0);
			
			if (m_alItems != null)
				background.transform.localScale = new Vector3(itemW,itemH * m_alItems.Count ,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	///<summary>
	///Add sub window button.
	///funname isn't essential
	///spiritename3 and spiritname2 is changable
	///</summary> 
	public void Additem(GameObject reciver, string funname, string spriteName1, string spriteName2 = null, string spriteName3 = null)
	{
		
		// A receiver and a normal sprite are required, otherwise nothing is added. A null function
		// name defaults to "OnSelectionChange".
		if (reciver == null)
			return;
		
		if (spriteName1 == null)
			return;
		
		if (funname == null)
			funname = "OnSelectionChange";
		
		if (m_alItems == null)
			m_alItems = new ArrayList();
		
		GameObject imgButton = new GameObject();
		
		imgButton.transform.parent = this.gameObject.transform;
		
		imgButton.transform.localPosition = new Vector3(0,0,0);
		
		imgButton.transform.localScale = new Vector3(1,1,1);
		
		imgButton.AddComponent<BoxCollider>();
		
		UISprite sp = NGUITools.AddWidget<UISprite>(imgButton);
		
		sp.atlas = atlas;
		
		sp.spriteName = "sshshd1";
		
		sp.depth = 1;
		
		UIImageButton imgb = imgButton.AddComponent<UIImageButton>();
		
		imgb.target = sp;
		
		imgb.target.atlas = atlas;
		
		m_alItems.Add(imgb);
		imgb.normalSprite = spriteName1;
		
		// The hover and pressed sprites fall back to the normal sprite when not given.
		imgb.hoverSprite = ((spriteName2 == null) ? spriteName1 : spriteName2);
		
		imgb.pressedSprite = ((spriteName3 == null) ? spriteName1 : spriteName3);
		
		// Uses the count after adding, so item k spans y from −24k to −24(k−1). Three items fill 0
		// to −72, which matches the background's height.
		imgb.transform.localPosition = new Vector3(0, 0 - itemH * m_alItems.Count, 0);
		
		imgb.transform.localScale = new Vector3(1,1,1);
		
		imgb.GetComponent<BoxCollider>().size = new Vector3(itemW, itemH, 1);
		
		// The collider centre and the sprite are offset by half the item size, so each button
		// covers from its origin to (itemW, itemH) instead of being centred on it.
		imgb.GetComponent<BoxCollider>().center = new Vector3(itemW / 2, itemH / 2, 1);
		
		imgb.target.transform.localScale = new Vector3(itemW,itemH,1);
		
		imgb.target.transform.localPosition = new Vector3(itemW / 2, itemH / 2, 0);
		
		UIButtonMessage uibm = imgb.gameObject.AddComponent<UIButtonMessage>();
		
		uibm.functionName = funname;
		
		uibm.target = reciver;
		
		// The message is sent on press, not on click.
		uibm.trigger = UIButtonMessage.Trigger.OnPress;
		
		InitBackground();
	}
}
