/*
 * Shows up to three pending loot-roll drops from a shared wait list and sends the player's choice
 * for each. Start registers the board and manager with GameUI and skins the sprites and fonts,
 * then InitClose fills the slots. UpdateDropList puts the head of DropWaitList into the first free
 * slot and removes it from the list. DealDropItem sends the choice, frees the slot on ABANDON,
 * tops up from the list and hides the board once no slot is active.
 */
#define ALLIN
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianRollItemBoard : MonoBehaviour {
	public LHSLRollItem m_DropItem1;
	public LHSLRollItem m_DropItem2;
	public LHSLRollItem m_DropItem3;
	
	public DragWindow m_dragWin;
	
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	// Use this for initialization
	void Start () {
		LunHuiShiLianRollItemManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianRollItemManager.Get());
		foreach(UISprite sprite in m_PubBgList)
		{
		    sprite.atlas = GameUI.Get().m_PubBGAtlas;
		    sprite.spriteName = "bg";
		    if(sprite.name.Contains("1")|| sprite.name.Contains("2") || sprite.name.Contains("3"))
            {
                sprite.color =  GameUI.Get().m_BGColor2;
            }
            else
            {
                sprite.color =  GameUI.Get().m_BGColor1;
            }
		}
		foreach(UISprite sprite in m_PubXianList)
		{
		    sprite.atlas =  GameUI.Get().m_PubBGAtlas;
		    sprite.spriteName = "fengexian";
		    sprite.MakePixelPerfect();
		}
		
		SetFont();
		InitClose();
	}
	
	#region Init
	private void SetFont(){
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	public void InitClose()
	{
		m_DropItem1.gameObject.SetActiveRecursively(false);
		m_DropItem2.gameObject.SetActiveRecursively(false);
		m_DropItem3.gameObject.SetActiveRecursively(false);
		// Every slot is hidden first so all three count as free. Each pass shows the current head
		// because UpdateDropList removes it, e.g. five waiting drops fill three slots and leave
		// two queued.
		int nNum = Mathf.Min(3, LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.Count);
		for(int iIndex = 0; iIndex < nNum; iIndex++)
		{
			UpdateDropList(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0]);
		}
	}
	public void DealDropItem(RecvDropItemInfo rdii, RollItemOperateType need)
	{
		if(rdii != null)
		{
			SendLHSLRollItemMsg msg = new SendLHSLRollItemMsg();
			msg.index = rdii.index;
			// The operation type is sent as its byte value together with the drop's index.
			msg.operatetype = (byte)need;
			msg.Send();
			
			if(need == RollItemOperateType.ABANDON)
			{
				if(m_DropItem1.rdii == rdii)
				{
					m_DropItem1.gameObject.SetActiveRecursively(false);
				}
				else if(m_DropItem2.rdii == rdii)
				{
					m_DropItem2.gameObject.SetActiveRecursively(false);
				}
				else if(m_DropItem3.rdii == rdii)
				{
					m_DropItem3.gameObject.SetActiveRecursively(false);
				}
			}
			//可能还有队列里面的东西（待处理栏位已满时，才有可能）
			while(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.Count != 0)
			{
				// Elapsed time is truncated to whole seconds and added back to frecvtime, so the
				// fraction carries over to the next check; e.g. received at 10.0, now 12.7,
				// remaintime 5 becomes 3 and frecvtime becomes 12.0. Expired heads are dropped,
				// and at most one live head is shown.
				int nElapsed = (int)(Time.time - LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].frecvtime);
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].remaintime -= nElapsed;
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].frecvtime += nElapsed;
				if(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].remaintime <= 0)
				{
					LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.RemoveAt(0);
				}
				else
				{//如果还有东西继续显示
					UpdateDropList(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0]);
					break;
				}
			}
			if(!m_DropItem1.gameObject.active && !m_DropItem2.gameObject.active && !m_DropItem3.gameObject.active)
			{//如果没东西则关闭
				LunHuiShiLianRollItemManager.Get().Show(false);
			}
		}
	}
	/// <summary>
	/// Precondition: rdii must be the head of DropWaitList, since filling a slot removes element 0
	/// of the list, not rdii itself. With all three slots active nothing is filled and the drop
	/// stays queued.
	/// </summary>
	public void UpdateDropList(RecvDropItemInfo rdii)
	{
		if(rdii != null)
		{
			LHSLRollItem curLHSLRollItem = null;
			BagItemBroad bagItem = null;
			
			if(m_DropItem1.gameObject.active == false)
			{
				curLHSLRollItem = m_DropItem1;
				bagItem = m_DropItem1.m_item;
			}
			else if(m_DropItem2.gameObject.active == false)
			{
				curLHSLRollItem = m_DropItem2;
				bagItem = m_DropItem2.m_item;
			}
			else if(m_DropItem3.gameObject.active == false)
			{
				curLHSLRollItem = m_DropItem3;
				bagItem = m_DropItem3.m_item;
			}
			if(curLHSLRollItem != null)
			{
				curLHSLRollItem.rdii = rdii;
				// The Yes, No and slider children each carry their own LHSLRollItem, so each
				// receives rdii to know which drop it acts on.
				curLHSLRollItem.transform.FindChild("Yes Button").GetComponent<LHSLRollItem>().rdii = rdii;
				curLHSLRollItem.transform.FindChild("No Button").GetComponent<LHSLRollItem>().rdii = rdii;
				
				curLHSLRollItem.transform.FindChild("Yes Button/Sprite (xuqiu)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50138);
				curLHSLRollItem.transform.FindChild("No Button/Sprite (fangqi)").GetComponent<UILabel>().text = GameUI.Get().GetDicText(50139);
				curLHSLRollItem.remainSlider.GetComponent<LHSLRollItem>().rdii = rdii;
				
				bagItem.m_Item = Item.GetItem(rdii.itemid, 0);	
				bagItem.m_Item.attribute_normal.count = rdii.num;
				bagItem.Refresh(bagItem.m_Item);
				
				// The slider shows the share of dealing time left, e.g. 15 of 30 seconds gives
				// 0.5, and the label shows whole seconds.
				curLHSLRollItem.remainSlider.sliderValue = rdii.remaintime / LunHuiShiLianRollItemManager.Get().m_Data.dropdealtime;
				curLHSLRollItem.remainSlider.GetComponent<LHSLRollItem>().m_timeLabel.text = ((int)rdii.remaintime).ToString();
				curLHSLRollItem.gameObject.SetActiveRecursively(true);
				
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.RemoveAt(0);
			}
			m_dragWin.m_IsClicked = true;
		}
	}
}
