/*
 * Builds a paged picker of the items whose type is ITEM_EQUEU, gathered from the carried list
 * (m_ItemList[1]) and then the store list (m_ItemList[2]), and sends a deposit-item request that
 * either moves the picked item into slot 5 of the current equip page or moves slot 5 out to a free
 * carried slot. Awake registers the board with FaBaoSelectManager and GameUI and opens it.
 * UpdateShow rebuilds the list and redraws the 12-slot page. The chosen item is held in
 * m_FromType/m_FromIndex, where -100 means nothing is chosen. SetEquipPageId has to run before
 * CloseBroad, since it sets the page id and the take-off flag that CloseBroad reads.
 */
using System;
using System.Collections;
using UnityEngine;

// Token: 0x020007AB RID: 1963
public class FaBaoSelectBroad : MonoBehaviour
{
	// Token: 0x0600357F RID: 13695 RVA: 0x001BD9C0 File Offset: 0x001BBBC0
	private void Awake()
	{
		FaBaoSelectManager.Get().m_FaBaoSelectBroad = this;
		GameUI.Get().m_GameList.Add(FaBaoSelectManager.Get());
		this.m_NextPageSprite = base.gameObject.transform.FindChild("BgPanel/PublicBgPanel/NextPage/Background").GetComponent<UISlicedSprite>();
		this.m_PrePageSprite = base.gameObject.transform.FindChild("BgPanel/PublicBgPanel/PrePage/Background").GetComponent<UISlicedSprite>();
		this.m_ColorWhite = Color.white;
		this.m_ColorGray = Color.gray;
		GameUI.Get().SetPublicBg(base.transform.FindChild("BgPanel/PublicBgPanel"));
		// -100 is the "no selection" marker; CloseBroad and MainUpdateFaGuangSpritePos compare
		// against it, and SendMsg drops it because it is negative.
		this.m_FromType = this.m_ErrorValue;
		this.m_FromIndex = this.m_ErrorValue;
		this.m_GeneralMainTable = TableManager.Get().GetTableFrom("general_main");
		this.SetFont();
		NewComerGuideManager.Get().m_Dic[37].Add(4, base.transform.FindChild("ContentPanel/0").gameObject);
		NewComerGuideManager.Get().m_Dic[37].Add(5, base.transform.FindChild("SureButton").gameObject);
		MainManager.Get().CretaLabel("xiexiafabao", 0f, 0f, base.transform.FindChild("XiexiaButton").gameObject, 50074, 0x18);
		MainManager.Get().CretaLabel("quedingshiyong", 0f, 0f, base.transform.FindChild("SureButton").gameObject, 50075, 0x18);
		// Show(true) comes last, after the sprites, colours, table and selection marker it may
		// rely on are set.
		FaBaoSelectManager.Get().Show(true);
	}

	// Token: 0x06003580 RID: 13696 RVA: 0x001BDB2C File Offset: 0x001BBD2C
	public void UpdateShow()
	{
		// The list has to be rebuilt first, because MainUpdateBottomPanel indexes into it using
		// the count and boundary this sets.
		this.InitFaBaoData();
		this.MainUpdateBottomPanel();
	}

	// Token: 0x06003581 RID: 13697 RVA: 0x001BDB3A File Offset: 0x001BBD3A
	public void InitFaBaoData()
	{
		if (this.m_FaBaoItemList != null)
		{
			this.m_FaBaoItemList.Clear();
		}
		else
		{
			this.m_FaBaoItemList = new ArrayList();
		}
		// Carried items go first and store items after them, and m_BeiBaoFaBaoNum records the
		// boundary; with 3 carried and 2 stored, positions 0-2 are carried and 3-4 are stored.
		foreach (Item bagItem in GameMain.m_sGameMain.m_Me.m_ItemList[1])
		{
			if (bagItem.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				this.m_FaBaoItemList.Add(bagItem);
			}
		}
		this.m_BeiBaoFaBaoNum = this.m_FaBaoItemList.Count;
		foreach (Item storeItem in GameMain.m_sGameMain.m_Me.m_ItemList[2])
		{
			if (storeItem.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
			{
				this.m_FaBaoItemList.Add(storeItem);
			}
		}
		this.m_FaBaoItemListCount = this.m_FaBaoItemList.Count;
		// Page and selection are reset because the old selection and page may not match the
		// rebuilt list.
		this.m_CurPage = 0;
		this.m_FromType = this.m_ErrorValue;
		this.m_FromIndex = this.m_ErrorValue;
		Transform tipLabel = base.transform.FindChild("TipLabel");
		if (tipLabel != null && tipLabel.GetComponent<UILabel>() != null)
		{
			// An empty list shows dictionary text 24031; any other count clears the tip.
			if (this.m_FaBaoItemListCount == 0)
			{
				tipLabel.GetComponent<UILabel>().text = GameUI.Get().GetDicText(24031);
			}
			else
			{
				tipLabel.GetComponent<UILabel>().text = string.Empty;
			}
		}
	}

	// Token: 0x06003582 RID: 13698 RVA: 0x001BDB50 File Offset: 0x001BBD50
	private void SetFont()
	{
		base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	// Token: 0x06003583 RID: 13699 RVA: 0x001BDB84 File Offset: 0x001BBD84
	private void CloseBroad(int param)
	{
		// param 0 sends nothing and only reaches the Show(false) at the end.
		if (param == 0)
		{
		}
		else if (param == 1)
		{
			// param 1 is "use": with no items it shows 24032 and closes; with nothing chosen it
			// shows 24033.
			if (this.m_FaBaoItemListCount == 0)
			{
				ScreenFlowWordMgr.Get().Add(24032);
				FaBaoSelectManager.Get().Show(false);
				return;
			}
			if (this.m_FromType != this.m_ErrorValue)
			{
				// The chosen item (its broad type and item index) is sent to slot 5 of
				// m_EquipPageId.
				this.SendMsg(this.m_FromType, this.m_FromIndex, this.m_EquipPageId, 5);
			}
			else
			{
				ScreenFlowWordMgr.Get().Add(24033);
			}
		}
		else
		{
			// Any other param is "take off"; this is refused unless SetEquipPageId found exactly 5
			// equipped entries.
			if (!this.m_IsShowDisboardMagikey)
			{
				ScreenFlowWordMgr.Get().Add(24034);
				FaBaoSelectManager.Get().Show(false);
				return;
			}
			int[] broadIDAndIndex = this.GetBroadIDAndIndex();
			// -1 means no free carried slot was found, so text 20002 is shown instead of a
			// request.
			if (broadIDAndIndex[1] == -1)
			{
				ScreenFlowWordMgr.Get().Add(20002);
			}
			else
			{
				// Moves slot 5 of the equip page to type 2 at the first free carried index.
				this.SendMsg(this.m_EquipPageId, 5, broadIDAndIndex[0], broadIDAndIndex[1]);
			}
		}
		FaBaoSelectManager.Get().Show(false);
	}

	// Token: 0x06003584 RID: 13700 RVA: 0x001BDC4B File Offset: 0x001BBE4B
	private void DealChangePageEvent(int param)
	{
		// param steps the page by -1 or +1. With 25 items on page 2, (2+1)*12 = 36 >= 25 blocks
		// "next"; on page 1, 24 < 25, so it can advance.
		if (this.m_CurPage <= 0 && param == -1)
		{
			return;
		}
		if ((this.m_CurPage + 1) * this.m_PageNum >= this.m_FaBaoItemListCount && param == 1)
		{
			return;
		}
		this.m_CurPage += param;
		this.MainUpdateBottomPanel();
	}

	// Token: 0x06003585 RID: 13701 RVA: 0x001BDC8C File Offset: 0x001BBE8C
	private void MainUpdateBottomPanel()
	{
		// Slot i shows list position i + page*12, so slot 3 on page 1 shows position 15.
		for (int i = 0; i < this.m_ContentPanels.Length; i++)
		{
			GameObject gameObject = this.m_ContentPanels[i];
			// Slots past the end of the list are hidden.
			if (i + this.m_CurPage * this.m_PageNum >= this.m_FaBaoItemListCount)
			{
				gameObject.SetActiveRecursively(false);
			}
			else
			{
				gameObject.SetActiveRecursively(true);
				BagItemBroad component = gameObject.GetComponent<BagItemBroad>();
				component.clear();
				Item item = this.m_FaBaoItemList[i + this.m_CurPage * this.m_PageNum] as Item;
				component.Refresh(item);
				// Positions below the boundary came from the carried list; the slot records where
				// the item sits in its source list.
				if (i + this.m_CurPage * this.m_PageNum < this.m_BeiBaoFaBaoNum)
				{
					component.m_broadType = eBroadType.WHERE_CARRY;
					component.m_iListIndex = GameMain.m_sGameMain.m_Me.m_ItemList[1].IndexOf(item);
				}
				else
				{
					component.m_broadType = eBroadType.WHERE_STORE;
					component.m_iListIndex = GameMain.m_sGameMain.m_Me.m_ItemList[2].IndexOf(item);
				}
				// m_iTypeIndex + 1 gives back the broad type value. DealMainBottomEvent stores
				// that value as m_FromType, and SendMsg sends it as fromType.
				component.m_iTypeIndex = (int)(component.m_broadType - 1);
				// Selection is matched by the item's own index, not by its position in this list.
				component.m_index = (int)item.index;
			}
		}
		// The highlight runs after the slots are filled because it searches the active slots for
		// the selection.
		this.MainUpdateFaGuangSpritePos();
		this.MainUpdatePageState();
	}

	// Token: 0x06003586 RID: 13702 RVA: 0x001BDD94 File Offset: 0x001BBF94
	private void UpdateSureButtonState()
	{
		// With nothing to pick, the confirm button loses its collider so it cannot be clicked, and
		// it is greyed.
		if (this.m_FaBaoItemListCount == 0)
		{
			this.m_SureButton.collider.enabled = false;
			this.m_SureButtonSprite.color = this.m_ColorGray;
		}
		else
		{
			this.m_SureButton.collider.enabled = true;
			this.m_SureButtonSprite.color = this.m_ColorWhite;
		}
	}

	// Token: 0x06003587 RID: 13703 RVA: 0x001BDDF4 File Offset: 0x001BBFF4
	private void MainUpdatePageState()
	{
		if (this.m_CurPage <= 0)
		{
			this.m_PrePageSprite.color = this.m_ColorGray;
		}
		else
		{
			this.m_PrePageSprite.color = this.m_ColorWhite;
		}
		// This uses the same end-of-list test as DealChangePageEvent, so the grey "next" arrow
		// matches the blocked step.
		if ((this.m_CurPage + 1) * this.m_PageNum >= this.m_FaBaoItemListCount)
		{
			this.m_NextPageSprite.color = this.m_ColorGray;
		}
		else
		{
			this.m_NextPageSprite.color = this.m_ColorWhite;
		}
	}

	// Token: 0x06003588 RID: 13704 RVA: 0x001BDE74 File Offset: 0x001BC074
	private void MainUpdateFaGuangSpritePos()
	{
		// The old highlight is hidden first; with nothing chosen it stays hidden.
		this.ClearClickAni();
		if (this.m_FromType == this.m_ErrorValue)
		{
			return;
		}
		if (this.m_SelectGO == null)
		{
			// The highlight object is created once and then re-parented on later calls.
			this.m_SelectGO = SelectAnimation.Get().CreateSelcetObj();
		}
		for (int i = 0; i < this.m_ContentPanels.Length; i++)
		{
			if (this.m_ContentPanels[i].active)
			{
				BagItemBroad component = this.m_ContentPanels[i].GetComponent<BagItemBroad>();
				// Only the first active slot whose type and item index both match gets the
				// highlight.
				if (component.m_iTypeIndex == this.m_FromType - 1 && component.m_index == this.m_FromIndex && this.m_SelectGO != null)
				{
					this.m_SelectGO.transform.parent = component.gameObject.transform;
					// The scale is restored because ClearClickAni hides the highlight by scaling
					// it to zero.
					this.m_SelectGO.transform.localScale = Vector3.one;
					// z -2 sets the highlight off the slot's plane.
					this.m_SelectGO.transform.localPosition = new Vector3(0f, 0f, -2f);
					this.m_SelectGO.SetActiveRecursively(true);
					break;
				}
			}
		}
	}

	// Token: 0x06003589 RID: 13705 RVA: 0x001BDF98 File Offset: 0x001BC198
	private void DealMainBottomEvent(GameObject temp)
	{
		BagItemBroad component = temp.GetComponent<BagItemBroad>();
		// Clicking the item that is already chosen opens its tooltip instead of choosing it again.
		if (this.m_FromType == component.m_iTypeIndex + 1 && this.m_FromIndex == component.m_index)
		{
			component.tooltip.GetComponent<TooltipBroad>().ShowTooltip(component.m_Item, true, component.gameObject, eBroadType.WHERE_NULL, false, false);
			return;
		}
		this.m_FromType = component.m_iTypeIndex + 1;
		this.m_FromIndex = component.m_index;
		this.MainUpdateFaGuangSpritePos();
	}

	// Token: 0x0600358A RID: 13706 RVA: 0x001BE014 File Offset: 0x001BC214
	public void SetEquipPageId()
	{
		// A role id of -1 means the player's own equipment: page id 1, counted from m_ItemList[0].
		int num = RoleManager.Get().m_Broad.m_iCurSelRoleId;
		int num2;
		if (num == -1)
		{
			num = 1;
			num2 = GameMain.m_sGameMain.m_Me.m_ItemList[0].Count;
		}
		else
		{
			num2 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[num].m_EquipList.Count;
			// Otherwise the page id is 30 plus the role's general_main "equipId"; for example,
			// equipId 2 gives page 32.
			int num3 = Convert.ToInt32(this.m_GeneralMainTable.GetIniData(num.ToString(), "equipId"));
			num = 30 + num3;
		}
		// Taking off is offered only when exactly 5 equip entries are present.
		if (num2 == 5)
		{
			this.m_IsShowDisboardMagikey = true;
		}
		else
		{
			this.m_IsShowDisboardMagikey = false;
		}
		this.m_EquipPageId = num;
		// These resets prepare SetTempMagickeyToBroad to record the next reported slot.
		this.m_OwnMagikeyBroadId = -1;
		this.m_OwnMagikeyBroadIndex = -1;
		this.m_SendMsgIndex = 0;
	}

	// Token: 0x0600358B RID: 13707 RVA: 0x001BE0F4 File Offset: 0x001BC2F4
	public void SetTempMagickeyToBroad(int BroadId, int Index)
	{
		// The first call after a reset records its slot as the owned one. A repeat of the owned
		// slot sets the counter back to 0, so the next call records again. Trace from (-1,-1):
		// (3,4) is recorded; a second (3,4) resets the counter; (5,6) is then recorded.
		this.m_SendMsgIndex++;
		this.m_TempMagikeyBroadId = BroadId;
		this.m_TempMagikeyBroadIndex = Index;
		if (this.m_TempMagikeyBroadId == this.m_OwnMagikeyBroadId && this.m_TempMagikeyBroadIndex == this.m_OwnMagikeyBroadIndex)
		{
			this.m_SendMsgIndex = 0;
		}
		if (this.m_SendMsgIndex == 1)
		{
			this.m_OwnMagikeyBroadId = BroadId;
			this.m_OwnMagikeyBroadIndex = Index;
		}
	}

	// Token: 0x0600358C RID: 13708 RVA: 0x001BE170 File Offset: 0x001BC370
	private void SendMsg(int fromType, int fromIndex, int toType, int toIndex)
	{
		// A negative fromType, fromIndex or toIndex returns without sending, which catches the
		// -100 marker and the -1 "no free slot" result.
		if (fromType < 0 || fromIndex < 0 || toIndex < 0 || toIndex < 0)
		{
			return;
		}
		SendNM_GS_CL_DEPOSIT_ITEM sendNM_GS_CL_DEPOSIT_ITEM = new SendNM_GS_CL_DEPOSIT_ITEM();
		// All four values are narrowed to short for the request.
		sendNM_GS_CL_DEPOSIT_ITEM.m_toindex = (short)toIndex;
		sendNM_GS_CL_DEPOSIT_ITEM.m_totype = (short)toType;
		sendNM_GS_CL_DEPOSIT_ITEM.m_fromtype = (short)fromType;
		sendNM_GS_CL_DEPOSIT_ITEM.m_fromindex = (short)fromIndex;
		sendNM_GS_CL_DEPOSIT_ITEM.Send();
	}

	// Token: 0x0600358D RID: 13709 RVA: 0x001BE1B3 File Offset: 0x001BC3B3
	private int[] GetBroadIDAndIndex()
	{
		return this.GetBagBroadIDAndIndex();
	}

	// Token: 0x0600358E RID: 13710 RVA: 0x001BE1BC File Offset: 0x001BC3BC
	private int[] GetBagBroadIDAndIndex()
	{
		int[] array = new int[2];
		Item item = null;
		ArrayList arrayList = null;
		arrayList = new ArrayList();
		// Collects the item index of every carried item.
		int num = GameMain.m_sGameMain.m_Me.m_ItemList[1].Count;
		for (int i = 0; i < num; i++)
		{
			item = (GameMain.m_sGameMain.m_Me.m_ItemList[1][i] as Item);
			arrayList.Add(item.index);
		}
		ArrayList arrayList2 = new ArrayList();
		// Candidate slots run from 0 to the bag capacity minus 1.
		int bagItemCount = GameMain.m_sGameMain.m_Me.GetBagItemCount();
		for (int j = 0; j < bagItemCount; j++)
		{
			arrayList2.Add(j);
		}
		int num2 = -1;
		// Takes the lowest unused slot. With capacity 5 and indices 0, 1 and 3 used, the result is
		// 2; if every slot is used, it is -1.
		for (int k = 0; k < bagItemCount; k++)
		{
			if (!arrayList.Contains((int)arrayList2[k]))
			{
				num2 = (int)arrayList2[k];
				break;
			}
		}
		// 2 is sent as the destination type in CloseBroad.
		array[0] = 2;
		array[1] = num2;
		return array;
	}

	// Token: 0x0600358F RID: 13711 RVA: 0x001BE2B4 File Offset: 0x001BC4B4
	private int[] GetCangKuBroadIDAndIndex()
	{
		// Does the same scan over the store list, using the store capacity, and returns type 3.
		int[] array = new int[2];
		Item item = null;
		ArrayList arrayList = null;
		arrayList = new ArrayList();
		int num = GameMain.m_sGameMain.m_Me.m_ItemList[2].Count;
		for (int i = 0; i < num; i++)
		{
			item = (GameMain.m_sGameMain.m_Me.m_ItemList[2][i] as Item);
			arrayList.Add(item.index);
		}
		ArrayList arrayList2 = new ArrayList();
		int cangkuItemCount = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
		for (int j = 0; j < cangkuItemCount; j++)
		{
			arrayList2.Add(j);
		}
		int num2 = -1;
		for (int k = 0; k < cangkuItemCount; k++)
		{
			if (!arrayList.Contains((int)arrayList2[k]))
			{
				num2 = (int)arrayList2[k];
				break;
			}
		}
		array[0] = 3;
		array[1] = num2;
		return array;
	}

	// Token: 0x06003590 RID: 13712 RVA: 0x001BE3AC File Offset: 0x001BC5AC
	public void ClearClickAni()
	{
		if (this.m_SelectGO != null)
		{
			// Scaling to zero hides the highlight while keeping it active;
			// MainUpdateFaGuangSpritePos sets the scale back to one.
			this.m_SelectGO.transform.localScale = Vector3.zero;
		}
	}

	// Token: 0x04002B11 RID: 11025
	public GameObject[] m_ContentPanels;

	// Token: 0x04002B12 RID: 11026
	public UISprite m_SureButtonSprite;

	// Token: 0x04002B13 RID: 11027
	public GameObject m_SureButton;

	// Token: 0x04002B14 RID: 11028
	private int m_CurPage;

	// Token: 0x04002B15 RID: 11029
	private ArrayList m_FaBaoItemList;

	// Token: 0x04002B16 RID: 11030
	private int m_FaBaoItemListCount;

	// Token: 0x04002B17 RID: 11031
	private int m_BeiBaoFaBaoNum;

	// Token: 0x04002B18 RID: 11032
	private UISprite m_NextPageSprite;

	// Token: 0x04002B19 RID: 11033
	private UISprite m_PrePageSprite;

	// Token: 0x04002B1A RID: 11034
	private Color m_ColorWhite;

	// Token: 0x04002B1B RID: 11035
	private Color m_ColorGray;

	// Token: 0x04002B1C RID: 11036
	private int m_EquipPageId;

	// Token: 0x04002B1D RID: 11037
	private Table m_GeneralMainTable;

	// Token: 0x04002B1E RID: 11038
	private int m_OwnMagikeyBroadId;

	// Token: 0x04002B1F RID: 11039
	private int m_OwnMagikeyBroadIndex;

	// Token: 0x04002B20 RID: 11040
	private int m_SendMsgIndex;

	// Token: 0x04002B21 RID: 11041
	private int m_TempMagikeyBroadId;

	// Token: 0x04002B22 RID: 11042
	private int m_TempMagikeyBroadIndex;

	// Token: 0x04002B23 RID: 11043
	private bool m_IsShowDisboardMagikey;

	// Token: 0x04002B24 RID: 11044
	private int m_PageNum = 12;

	// Token: 0x04002B25 RID: 11045
	public GameObject m_SelectGO;

	// Token: 0x04002B26 RID: 11046
	private int m_FromType;

	// Token: 0x04002B27 RID: 11047
	private int m_FromIndex;

	// Token: 0x04002B28 RID: 11048
	private int m_ErrorValue = -100;
}
