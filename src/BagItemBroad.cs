/*
 * Shows one item slot from the player's item lists and turns clicks and menu actions on it into UI
 * changes and server messages. Refresh takes the item it is given, or looks one up at m_iListIndex
 * in the list picked by m_broadType. It then lays out the icon, count and level badges, quality
 * frame, stars and labels, and stores m_Item; clear hides all of it. OnClick, shiyong and cunru
 * act on that stored slot state: they open tooltips or boards, or send use, deposit, sell and
 * delete messages. These read m_iTypeIndex, m_iListIndex and m_index, so Refresh must have run
 * first.
 */
using System.Collections;
using UnityEngine;
using System;


public class BagItemBroad : MonoBehaviour
{
	// 格子的种类（itemType）: ITEM_BAG 为背包的格子
	public static class BagItemBroadType
	{
		/// <summary>
		/// ITEM_BAG is the same enum value as ITEM_EQUEU, so the ITEM_EQUEU checks in Awake,
		/// OnClick and shiyong are the bag-slot checks.
		/// </summary>
		public const eITEMTYPE ITEM_BAG = eITEMTYPE.ITEM_EQUEU;
	}

	/// <summary>
	/// Refresh and Awake read (int)m_broadType - 1 as the index into m_Me.m_ItemList, so this value
	/// decides which list the slot shows.
	/// </summary>
	public eBroadType m_broadType = eBroadType.WHERE_CARRY;
	
	
	/// <summary>
	/// Zero-based list index cached from m_broadType; deposit messages send it plus one as the
	/// container type, and sellItem and selectYes index m_ItemList with it.
	/// </summary>
	public int m_iTypeIndex = -1;
	
	/// <summary>
	/// Position of m_Item inside its ArrayList, or -1 for none; Refresh sets it with IndexOf, which
	/// also gives -1 when a passed-in item is not in this board's list.
	/// </summary>
	public int m_iListIndex = -1;
	
	public eITEMTYPE m_itemType;
	
	public Vector3 PositionWhenAll;
	
	/// <summary>
	/// Refresh uses this as a scratch vector to force z to -1; afterwards it holds the frame's
	/// position when the rank frame is shown, otherwise the icon's.
	/// </summary>
	public Vector3 PositionWhenMouseDown;
	
	/// <summary>
	/// Slot position sent in deposit messages; it is separate from m_iListIndex, which counts
	/// positions in the ArrayList.
	/// </summary>
	public int m_index;
	
	public UISprite m_iconSprite;
	
	public UILabel m_countLabel;
	
	public UIAtlas m_iconAtlas;
	
	/// <summary>
	/// Item id that RefreshForTask looks up; 0 makes RefreshForTask do nothing.
	/// </summary>
	public int idForTask;
	
	/// <summary>
	/// OnClick calls GetComponent&lt;TooltipBroad&gt; on this for ITEM_EQUEU and ITEM_AWARD slots,
	/// so it must be set either in Awake or beforehand.
	/// </summary>
	public GameObject tooltip;
	
	
	/// <summary>
	/// Quality frame; Refresh creates it on demand when m_IsShowRank is set and it is still null.
	/// </summary>
	public UISlicedSprite m_quaUIS;
	
	private UIFont defaultFont;
	
	public UILabel m_NameLabel;
	
	public UILabel m_LevelLabel;
	
	public eITEMTYPE itemType
	{
		get
		{
			return m_itemType;
		}
		set
		{
			m_itemType = value;
		}
	}
	
	public Item m_Item;
	
	private Color m_White = Color.white;
	
	private Color m_Gray = Color.gray;
	
	public UISprite m_CountBgSprite;
	
	public UISprite m_LevelBgSprite;
	
	public UISprite m_HunPoSprite;
	
	private int m_IconSpriteScale = 66;
	
	public bool m_IsShowRank = true;

	public bool m_bIsShowTIps = true;

	private Transform StarGo;
	/// <summary>
	/// Five star sprites taken from the "StarSp" child; when that child is missing StarGo stays
	/// null and both Awake and Refresh skip the stars.
	/// </summary>
	private UISprite[] m_StarSprite;

	private static GameObject m_SelectGO;

	/// <summary>
	/// Static, so every slot shares one reference and each Awake overwrites it with the manager's
	/// current board.
	/// </summary>
	private static FaBaoSelectBroad m_FaBaoSelectBroad;

	/// <summary>
	/// Refresh does not use this table; shiyong reads a role's "equipId" column from it.
	/// </summary>
	private Table m_GeneralMainTable;
	
	private void Awake()
	{
		defaultFont = GameUI.Get().m_MyFont;

		// Computed here so the deposit and sell paths have a type index even before the first
		// Refresh.
		m_iTypeIndex = (int)m_broadType - 1;
		
		// The tooltip is bound only if the manager's board already exists when this slot wakes;
		// otherwise the serialized value is kept.
		if (ToolTipManager.Get().m_Broad != null)
		{
			if (m_itemType == eITEMTYPE.ITEM_EQUEU
				|| (m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY && m_broadType != eBroadType.WHERE_EQUIP)
				|| m_itemType==eITEMTYPE.ITEM_AWARD)
			{
				tooltip = ToolTipManager.Get().m_Broad.gameObject;
			}
		}
		
		m_FaBaoSelectBroad = FaBaoSelectManager.Get().m_FaBaoSelectBroad;
		
		m_GeneralMainTable = TableManager.Get().GetTableFrom("general_main");
		m_StarSprite = new UISprite[5];
		StarGo = transform.FindChild("StarSp");
		if( StarGo != null)
		{
			for(int i = 0; i < m_StarSprite.Length; i++)
			{
				// Expects children named "Sprite (0)" to "Sprite (4)"; a missing one makes
				// GetComponent run on null and throw.
				m_StarSprite[i] = StarGo.transform.Find("Sprite (" + i +")").GetComponent<UISprite>();
				m_StarSprite[i].MakePixelPerfect();
			}
		}
	}
	
	/// <summary>
	/// With a null item the slot reloads from m_iListIndex. For example, index 3 in a list of 3
	/// items fails 3 &gt; 2, so the slot is cleared instead.
	/// </summary>
	public void Refresh(Item item)
	{
		ArrayList ItemList = null;
		
		ItemList = (GameMain.m_sGameMain.m_Me.m_ItemList)[(int)m_broadType - 1] as ArrayList;
		
		if (item == null)
		{
			if (m_iListIndex == -1
				|| ItemList.Count < 1
				|| m_iListIndex > ItemList.Count - 1)
			{
				m_Item = null;
				clear();
				return;
			}
			else
			{
				item = ItemList[m_iListIndex] as Item;
			}
		}
		
		if(item != null)
		{
			// The icon atlas comes from the item's data; if GetAtlasByName finds nothing, the else
			// branch below clears the slot.
			m_iconAtlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
		}
		
		if (m_iconAtlas != null)
		{
			if(m_iconSprite == null)
			{
				// Created lazily at depth 0 so the badges, soul marker and frame, all placed at
				// icon depth + 1, draw above it.
				m_iconSprite = NGUITools.AddWidget<UISprite>(gameObject);
				m_iconSprite.name = "Sprite(equip)";
				m_iconSprite.depth=0;
				m_iconSprite.transform.localPosition = Vector3.zero;
			}
			if (m_iconSprite != null)
			{
				m_iconSprite.atlas = m_iconAtlas;
				
				// A spriteName of "0" is replaced by a fixed fallback sprite.
				m_iconSprite.spriteName = item.attribute_normal.spriteName == "0" ? "weizhi" : item.attribute_normal.spriteName;
				PositionWhenMouseDown = m_iconSprite.transform.localPosition;
				PositionWhenMouseDown.z = -1;
				m_iconSprite.transform.localPosition = PositionWhenMouseDown;
				m_iconSprite.MakePixelPerfect();
				m_iconSprite.MarkAsChanged();
				m_iconSprite.enabled = true;
			}
			
			// The count background appears only for a non-zero count and is hidden otherwise.
			if (m_CountBgSprite != null && item.attribute_normal.count != 0)
			{
				m_CountBgSprite.atlas = m_iconAtlas;
				m_CountBgSprite.spriteName = "itemCount";
				m_CountBgSprite.depth = m_iconSprite.depth + 1;
				m_CountBgSprite.enabled = true;
			}
			else if(m_CountBgSprite != null)
			{
				m_CountBgSprite.enabled = false;
			}
			
			if (m_LevelBgSprite != null && item.attribute_equ.intensifyLevel != 0 )
			{
				m_LevelBgSprite.atlas = m_iconAtlas;
				m_LevelBgSprite.spriteName = "itemLevel";
				m_LevelBgSprite.depth = m_iconSprite.depth + 1;
				m_LevelBgSprite.enabled = true;

				m_LevelBgSprite.transform.localPosition = new Vector3(25, 22, 0);
			}

			// The soul marker is shown only for partner souls drawn from the heads atlas; clear is
			// what hides it again.
			if (item.m_bIsPartnerSoul && m_iconAtlas == GameUI.Get().m_HeadsAtlas)
			{
				if (m_HunPoSprite == null)
				{
					m_HunPoSprite = NGUITools.AddWidget<UISprite>(gameObject);
					m_HunPoSprite.transform.localPosition = new Vector3(23, -25, -1);
				}

				if (m_HunPoSprite != null)
				{
					m_HunPoSprite.enabled = true;
					m_HunPoSprite.atlas = m_iconAtlas;
					m_HunPoSprite.spriteName = "hun";
					m_HunPoSprite.depth = m_iconSprite.depth + 1;
					m_HunPoSprite.MakePixelPerfect();
				}
			}

			if (m_IsShowRank)
			{
				if (m_quaUIS == null)
				{
					m_quaUIS = NGUITools.AddWidget<UISlicedSprite>(gameObject);
					m_quaUIS.transform.localPosition = Vector3.zero;
					m_quaUIS.depth=1;
				}
				m_quaUIS.atlas = m_iconAtlas;

				// Heads-atlas items get a small corner letter frame. The pivot test means position
				// and scale are only reset when switching from another pivot.
				if (m_iconAtlas == GameUI.Get().m_HeadsAtlas)
				{
					int quality = (int)item.attribute_normal.itemQuality;
					string qulityName = string.Empty;

					// Quality maps 1 to "D" through 4 to "A", so 3 gives "B"; any other value
					// leaves the sprite name empty.
					switch(quality)
					{
						case 1:
							qulityName = "D";
							break;
						case 2:
							qulityName = "C";
							break;
						case 3:
							qulityName = "B";
							break;
						case 4:
							qulityName = "A";
							break;
					}

					m_quaUIS.spriteName = qulityName;
					if (m_quaUIS.pivot != UIWidget.Pivot.TopLeft)
					{
						m_quaUIS.pivot = UIWidget.Pivot.TopLeft;
						m_quaUIS.transform.localPosition = new Vector3(-33, 33, 1);
						m_quaUIS.transform.localScale = new Vector3(22, 22, 1);
					}
					m_quaUIS.depth = m_iconSprite.depth + 1;
					m_quaUIS.MakePixelPerfect();

					// 设置星级
					int startRank = item.attribute_normal.itemStartRank;
					GeneralItem.SetStar(startRank, quality, gameObject.transform);
				}
				else
				{
					// Other atlases get an 82x82 centered frame at depth -1, behind the icon, and
					// the stars from GeneralItem are hidden.
					if (m_quaUIS.pivot != UIWidget.Pivot.Center)
					{
						m_quaUIS.pivot = UIWidget.Pivot.Center;
						m_quaUIS.transform.localPosition = new Vector3(0, 0, -1);
					}
					m_quaUIS.depth = -1;
					m_quaUIS.spriteName = Item.GetQua(item.attribute_normal.itemQuality);
					m_quaUIS.transform.localScale = new Vector3(82, 82, 1);

					// 设置星级
					GeneralItem.SetStar(-1, 0, -1, gameObject.transform);
				}

				// Whichever branch ran, the frame's z is forced to -1 here.
				PositionWhenMouseDown = m_quaUIS.transform.localPosition;
				PositionWhenMouseDown.z = -1;
				m_quaUIS.transform.localPosition = PositionWhenMouseDown;
				m_quaUIS.enabled = true;
				m_quaUIS.MarkAsChanged();
			}

			// Board-specific formats: a count of 5 shows "X 5" on WHERE_CONTINU_REWARD (0 shows "X
			// 1") and "X5" on WHERE_QIANDAO_REWARD. Elsewhere, counts of 0 and 1 are blanked.
			if (m_countLabel != null)
			{
				m_countLabel.text = item.attribute_normal.count.ToString();
				if (m_broadType == eBroadType.WHERE_TEMP)
				{
					if (m_countLabel.text == "0")
					{
						m_countLabel.text = string.Empty;
					}
				}
				else if (m_broadType == eBroadType.WHERE_CONTINU_REWARD)
				{
					if (m_countLabel.text == "0")
					{
						m_countLabel.text = "X 1";
					}
					else
					{
						m_countLabel.text = "X " + m_countLabel.text;
					}
				}
				else if (m_broadType == eBroadType.WHERE_QIANDAO_REWARD)
				{
					if (m_countLabel.text == "0")
					{
						m_countLabel.text = string.Empty;
					}
					else
					{
						m_countLabel.text = "X" + m_countLabel.text;
					}
				}
				else if (m_countLabel.text == "0" || m_countLabel.text == "1")
				{
					m_countLabel.text = string.Empty;
				}

				//只在npc对话时显示XX+
				if (NPCDialogManager.Get().m_npcDialogBroadType == NPCDialogBroad.EM_TAG.TAG_NEW)
				{
					// In the TAG_NEW dialog, counts over 999 read "999+", except for the three
					// listed item numbers.
					if (item.attribute_normal.count > 999
						&& item.attribute_normal.itemNumber != 2300000 //如果加表，注意打开的奖励界面的id
						&& item.attribute_normal.itemNumber != 2300003
						&& item.attribute_normal.itemNumber != 2300001)
					{
						m_countLabel.text = "999+";
					}
				}
				else
				{
					// Outside that dialog the raw count overwrites every format above; for example
					// "X 5" becomes "5" and a blanked 1 shows "1" again.
					m_countLabel.text = item.attribute_normal.count.ToString();
				}

				
				m_countLabel.MarkAsChanged();
			}

			// This color string is put in front of both the name and level text.
			string qualityColor = Item.GetQualityColor(item.attribute_normal.itemQuality);

			if (m_NameLabel != null)
			{
				m_NameLabel.text = qualityColor + item.attribute_normal.name.ToString();
				m_NameLabel.MarkAsChanged();
			}

			if( StarGo != null)
			{
				for(int i = 0; i < m_StarSprite.Length; i++)
				{
					// Every star uses the quality sprite name plus "1", and only the first
					// iStarLevel stars get alpha 1. For example, level 3 shows stars 0 to 2.
					m_StarSprite[i].spriteName = Item.GetQua(item.attribute_normal.itemQuality) + "1";
					if(i < item.attribute_equ.iStarLevel)
					{
						m_StarSprite[i].alpha = 1;
					}
					else
					{
						m_StarSprite[i].alpha = 0;
					}
				}
				// Two or four stars shift the row to x -19 rather than -26.
				if(item.attribute_equ.iStarLevel == 2 || item.attribute_equ.iStarLevel == 4)
				{
					StarGo.localPosition = new Vector3(-19, -26, -3);
				}
				else
				{
					StarGo.localPosition = new Vector3(-26, -26, -3);
				}
			}

			if (m_LevelLabel != null)
			{
				// Level 0 blanks the label, 1 to 99 shows the number, and higher values read
				// "99+"; for example, 120 shows "99+".
				if (item.attribute_equ.intensifyLevel == 0)
				{
					m_LevelLabel.text = string.Empty;
				}
				else
				{
					if (item.attribute_equ.intensifyLevel <= 99)
					{
						m_LevelLabel.text = qualityColor + item.attribute_equ.intensifyLevel.ToString();
					}
					else
					{
						m_LevelLabel.text = qualityColor + "99+";
					}
				}

				m_LevelLabel.transform.localPosition = new Vector3(25, 22, -3);
				m_LevelLabel.MarkAsChanged();
			}
			m_iTypeIndex = (int)m_broadType - 1;
			// After a display from a passed-in item, this records where that item sits, or -1 if
			// it is absent from this board's list.
			m_iListIndex = ItemList.IndexOf(item);
			enabled = true;

			if (item != null)
			{
				m_Item = item;
			}
			else
			{
				m_Item =
					(GameMain.m_sGameMain.m_Me.m_ItemList)[(byte)m_broadType - 1][m_iListIndex] as Item;
			}
		}
		else
		{
			clear();
		}
	}
	
	public void RefreshForTask(int count = 0)
	{
		if (idForTask != 0)
		{
			// The looked-up item's count is overwritten below with the count argument.
			Item item = Item.GetItem(idForTask, 0);
			if (item != null)
			{
				m_iconAtlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
			}
			if (m_iconAtlas != null)
			{
				m_iconSprite.atlas = m_iconAtlas;
				
				m_iconSprite.spriteName = item.attribute_normal.spriteName == "0" ? "weizhi" : item.attribute_normal.spriteName;
				m_iconSprite.transform.localPosition = new Vector3(0, 0, -1.01f);
				
				item.attribute_normal.count = count;
				if (m_countLabel != null)
				{
					m_countLabel.text = item.attribute_normal.count.ToString();
					// Unity keeps world transforms when reparenting, so the label keeps
					// m_DefaultFontScale measured against its grandparent after it is moved back.
					Transform tempTransform = m_countLabel.transform.parent;
					m_countLabel.transform.parent = tempTransform.parent;
					m_countLabel.transform.localScale = GameUI.Get().m_DefaultFontScale;
					m_countLabel.transform.parent = tempTransform;
					Vector3 v = m_countLabel.transform.localPosition;
					v.z = -8f;
					m_countLabel.transform.localPosition = v;
					if (m_countLabel.text == "0" || m_countLabel.text == "1")
					{
						m_countLabel.text = string.Empty;
					}
				}
				// The type index is taken from the board type before it is switched to WHERE_TASK,
				// so it still names the original list.
				m_iTypeIndex = (int)m_broadType - 1;
				m_itemType = eITEMTYPE.ITEM_MESSAGE;
				m_broadType = eBroadType.WHERE_TASK;
				enabled = true;
				
				// Tweens the icon back to white over 0.2 seconds, undoing a gray set by
				// SetItemAble(false).
				TweenColor.Begin(m_iconSprite.gameObject, 0.2f, m_White);
				m_iconSprite.enabled = true;
			}
		}
	}
	private void OnClick()
	{
		// Sign-in reward slots with tips turned off ignore clicks.
		if (m_broadType == eBroadType.WHERE_QIANDAO_REWARD && !m_bIsShowTIps)
		{
			return;
		}

		if (m_itemType == eITEMTYPE.ITEM_EQUEU
    || m_itemType == eITEMTYPE.ITEM_AWARD)
		{
			// A cleared slot has its icon disabled, so no tooltip opens for it.
			if(m_iconSprite.atlas != null && m_iconSprite.enabled)
			{
				tooltip.GetComponent<TooltipBroad>().ShowTooltip(m_Item, true, gameObject, 0, false, false);
			}
		}
		else if (m_broadType == eBroadType.WHERE_EQUIP)
		{
			// Equipment slots hand themselves to the equipment board, but only while the role
			// board is active.
			if(EquipManager.Get().m_EquipBroad!=null)
			{
				if(RoleManager.Get().m_Broad.gameObject.active)
				{
					EquipManager.Get().m_EquipBroad.m_TargetItem = GetThisItem();
					EquipManager.Get().m_EquipBroad.m_TargetBagItemBroad = this;
					EquipManager.Get().m_EquipBroad.Refresh();

					EquipManager.Get().m_EquipBroad.SetSelectGO();
					EquipManager.Get().m_EquipBroad.ClearClickItemAniGO();
				}
			}
		}
	}
	
	public Item GetThisItem()
	{
		return m_Item;
	}
	
	public void clear()
	{
		// clear leaves m_iListIndex alone, so a later Refresh(null) reloads from the same
		// position; m_iconAtlas is reset so the atlas is looked up again.
		enabled = true;
		if (m_iconSprite != null && m_iconSprite.atlas!=null && m_iconSprite.enabled)
		{
			m_iconSprite.enabled=false;
		}

		if (m_CountBgSprite != null && m_CountBgSprite.enabled)
		{
			m_CountBgSprite.enabled = false;
		}

		if (m_LevelBgSprite != null && m_LevelBgSprite.enabled)
		{
			m_LevelBgSprite.enabled = false;
		}

		if (m_HunPoSprite != null && m_HunPoSprite.enabled)
		{
			m_HunPoSprite.enabled = false;
		}
		
		m_iconAtlas = null;
		
		if (m_countLabel != null)
		{
			m_countLabel.text = string.Empty;
		}

		if (m_quaUIS != null)
		{
			m_quaUIS.enabled = false;

			// 隐藏星级
			GeneralItem.SetStar(-1, 0, -1, gameObject.transform);
		}

		if (m_NameLabel != null)
		{
			m_NameLabel.text = string.Empty;
		}

		if (m_LevelLabel != null)
		{
			m_LevelLabel.text = string.Empty;
		}

		m_Item = null;
	}
	
	public static GameObject ShowTooltip(Item item, 
	                                     bool isRight, GameObject WHERE, eBroadType broadtype = 0, bool isTop = false, bool isShopTip = false)
	{
		
		// Forwards all arguments unchanged to the tooltip manager's board and returns the object
		// it gives back.
		GameObject newGO = ToolTipManager.Get().m_Broad.ShowTooltip(item,isRight,WHERE,broadtype,isTop,isShopTip);
		return newGO;
	}
	
	
	public void shiyong()
	{
		Item item = m_Item;
		// Runs for usable bag items, and for magic-key slots that are not on the equipment board.
		if ((item.attribute_normal.canBagUse && m_itemType == eITEMTYPE.ITEM_EQUEU)
		    || (m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY && m_broadType != eBroadType.WHERE_EQUIP))
		{
			switch (item.attribute_normal.itemType)
			{
				case eITEMTYPE.ITEM_EQUEU:
				{
					if (item.attribute_equ.attr_type == eITEMTYPE.ITEM_EQU_MAGICKEY)
					{
						int roleId = 0;
						roleId = RoleManager.Get().m_Broad.m_iCurSelRoleId;
						// With no role selected the key goes to container type 1. Otherwise the
						// role's equipId is added to 30; for example, equipId 2 gives type 32. In
						// both cases the target index is attr_type - 7.
						if (roleId == -1)
						{
						    sendNM_GS_CL_DEPOSIT_ITEM(m_iTypeIndex + 1, m_index,
							                          1, (int)item.attribute_equ.attr_type - 7);
						}
						else
						{
							int equip = Convert.ToInt32(m_GeneralMainTable.GetIniData(roleId.ToString(),"equipId"));
						    sendNM_GS_CL_DEPOSIT_ITEM(m_iTypeIndex + 1, m_index,
						                              30 + equip, (int)item.attribute_equ.attr_type - 7);
						}
					}
				}
				break;

				case eITEMTYPE.ITEM_PROP:
				{
					// Props cannot be used from the storehouse board.
					if (m_broadType == eBroadType.WHERE_STORE)
					{
						ScreenFlowWordMgr.Get().Add(20023);
						return;
					}

					// The rename item is identified by a config value compared as a string against
					// the item number.
					string changeName = TableManager.Get().GetTableFrom("globalconf").GetIniData("ChangeNameItemID", "Value");
					
					// This item and the 2210020–2210022 range share the same map check: in the
					// listed map types only message 20024 is shown.
					if (item.attribute_normal.itemNumber == 2210010)
					{
						if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY //天界不允许使用挑战券
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
						{
							ScreenFlowWordMgr.Get().Add(20024);
						}
						else
						{
							ChallengeSingleManager.Get().ShowDingXiang(true);
						}
					}
					else if (item.attribute_normal.itemNumber.ToString() == changeName)
					{
						ChangeNameManager.Get().Show(true);
					}
					else if (item.attribute_normal.itemNumber == 2210012)
					{
						ChallengeBoard.ChallengeServer();
					}
					else if (item.attribute_normal.itemNumber >= 2210020
						&& item.attribute_normal.itemNumber <= 2210022)
					{
						if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY //天界不允许使用挑战券
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
							|| GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
						{
							ScreenFlowWordMgr.Get().Add(20024);
						}
						else
						{
							SkyActivityCoverManager.Get().m_tag = SkyActivityTag.SHOP;
							GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_SKY);
						}
					}
					else
					{
						//使用箱子
						bool _canOpenTag = CanUseKeyOrBox(item.attribute_normal.itemNumber);
						// CanUseKeyOrBox may already have opened a purchase window or a warning
						// when it returns false.
						if (!_canOpenTag)
						{
							return;
						}

						// Use needs useType above 1 and a player level at least the item's level.
						// Batch items with more than one in the stack open a quantity prompt;
						// other items send a use message (all of a stack of one, or one of a
						// non-batch item).
						if(item.attribute_normal.useType>1)
						{
							if (item.attribute_normal.level > GameMain.m_sGameMain.m_Me.GetLevel())
							{
								ScreenFlowWordMgr.Get().Add(20012);
							}
							else
							{
								string _batch = TableManager.Get().GetTableFrom("item_main").GetIniData(item.attribute_normal.itemNumber.ToString(), "batch");
								if (_batch == "1")
								{
									if (item.attribute_normal.count > 1)
									{
										if (ToolTipManager.Get().m_Broad != null)
										{
											ToolTipManager.Get().m_Broad.ShowUseTip(true);
										}
									}
									else
									{
										new SendNM_USE_ITEM
										{
											m_PlayerGuid = GameMain.m_sGameMain.m_Me.GetGUID(),
											m_ItemGuid = item.attribute_normal.guid,
											m_ItemNum = item.attribute_normal.count
										}.Send();
										
										ToolTipManager.Get().Show(false);
									}
								}
								else
								{
									new SendNM_USE_ITEM
									{
										m_PlayerGuid = GameMain.m_sGameMain.m_Me.GetGUID(),
										m_ItemGuid = item.attribute_normal.guid,
										m_ItemNum = 1
									}.Send();
									
									ToolTipManager.Get().Show(false);
								}
							}
						}
						else
						{
							ScreenFlowWordMgr.Get().Add(20018);
						}
					}
				}
				break;

				case eITEMTYPE.ITEM_OTHER:
				{
					RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_LianHua);
					EquipManager.Get().m_ShowSceneType = 1;
					if (EquipManager.Get().m_EquipBroad != null)
					{
						EquipManager.Get().m_EquipBroad.ShowScene();
					}

					//打开切换界面后，宠物才加载出来，需要延时执行一个task
					new LoadCommond(OpenRoleBroad, item.attribute_normal.itemNumber);
				}
				break;
			}
		}
	}

	private bool OpenRoleBroad(object itemId)
	{
		if (EquipManager.Get().m_EquipBroad != null && RoleManager.Get().m_Broad != null)
		{
			// Slot index from the item id. For example, 2510030 % 2510000 = 30, then / 10 = 3, and
			// minus 1 gives slot 2.
			int startNum = Convert.ToInt32(itemId) % 2510000 / 10 - 1;
			if (RoleManager.Get().m_Broad.m_EquipList != null &&
				RoleManager.Get().m_Broad.m_EquipList[startNum] != null)
			{
				EquipManager.Get().m_EquipBroad.m_TargetItem = (RoleManager.Get().m_Broad.m_EquipList[startNum] as BagItemBroad).GetThisItem();
				EquipManager.Get().m_EquipBroad.m_TargetBagItemBroad = RoleManager.Get().m_Broad.m_EquipList[startNum] as BagItemBroad;
				EquipManager.Get().m_EquipBroad.Refresh();

				EquipManager.Get().m_EquipBroad.SetSelectGO();
				EquipManager.Get().m_EquipBroad.ClearClickItemAniGO();

				// Returns whether a slot was found and passed to the equipment board.
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

	private void selectYes()
	{
		// Deletes by guid the item at the cached type and list indexes, then releases the input
		// block on other controls.
		Item item = GameMain.m_sGameMain.m_Me.m_ItemList[m_iTypeIndex][m_iListIndex] as Item;
		new SendDELITEM
		{
			m_itemGuid = item.attribute_normal.guid
		}.Send();
		GameInput.Get().m_bIsForbidOther = false;
	}
	
	public void cunru()
	{
		ArrayList EmptyIndex = null;
		if (m_broadType == eBroadType.WHERE_CARRY)
		{
			// The carry board's item is read from list 1, and task items cannot be stored.
			if ((GameMain.m_sGameMain.m_Me.m_ItemList[1][m_iListIndex] as Item).attribute_normal.itemType == eITEMTYPE.ITEM_TASK)
			{
				ScreenFlowWordMgr.Get().Add(10214);
				return;
			}

			EmptyIndex = new ArrayList();
			// Collects the occupied storehouse indexes from list 2, then picks the lowest free
			// index below GetCangkuItemCount. For example, occupied {0,1,3} with 5 places gives 2;
			// with every place full, message 10215 is shown.
			int count = GameMain.m_sGameMain.m_Me.m_ItemList[2].Count;
			for (int i = 0; i < count; i++)
			{
				Item item = GameMain.m_sGameMain.m_Me.m_ItemList[2][i] as Item;
				EmptyIndex.Add(item.index);
			}
			
			ArrayList AllCangkuIndex = new ArrayList();
			int cangkuCount = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
			for (int i = 0; i < cangkuCount; i++)
			{
				AllCangkuIndex.Add(i);
			}
			
			int NullIndex = -1;
			
			for (int i = 0; i < cangkuCount; i++)
			{
				if (!EmptyIndex.Contains(AllCangkuIndex[i]))
				{
					NullIndex = (int)AllCangkuIndex[i];
					break;
				}
			}
			if (NullIndex == -1)
			{
				ScreenFlowWordMgr.Get().Add(10215);
			}
			else
			{
				// Types 2 and 3 follow the index-plus-one convention for lists 1 and 2.
				sendNM_GS_CL_DEPOSIT_ITEM(2, m_index, 3, NullIndex);
			}
			// The storehouse window opens whether or not a deposit was sent.
			if(CangkuManager.Get().mbd==null || !CangkuManager.Get().mbd.gameObject.active)
			{
				CangkuManager.Get().Show(true);
			}
		}
		else if (m_broadType == eBroadType.WHERE_STORE)
		{
			// From the storehouse, the item goes to the first bag slot whose m_Item is null; if
			// none is free, message 10216 is shown.
			EmptyIndex = BagManager.Get().mbd.bagItemList;
			foreach (GameObject v in EmptyIndex)
			{
				if (v.GetComponent<BagItemBroad>().m_Item == null)
				{
					sendNM_GS_CL_DEPOSIT_ITEM(this.gameObject, v);
					return;
				}
			}
			ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10216),0);
		}
	}
	
	private void sendNM_GS_CL_DEPOSIT_ITEM(GameObject From, GameObject To)
	{
		// Builds the message from both slots' own type index and m_index, cast to short; the type
		// is always the index plus one.
		if (From == null || To == null)
		{
			return;
		}
		
		BagItemBroad other = To.GetComponent<BagItemBroad>();
		BagItemBroad that = From.GetComponent<BagItemBroad>();
		SendNM_GS_CL_DEPOSIT_ITEM _sendMsg = new SendNM_GS_CL_DEPOSIT_ITEM();
		_sendMsg.m_totype = (short)(other.m_iTypeIndex + 1);
		// Worn-equipment positions (type index 0) go to the server one higher than the slot's m_index,
		// while other boards (the bag, the storehouse) send m_index unchanged.
		if (other.m_iTypeIndex == 0)
		{
			_sendMsg.m_toindex = (short)(other.m_index + 1);
		}
		else
		{
			_sendMsg.m_toindex = (short)other.m_index;
		}
		
		_sendMsg.m_fromtype = (short)(that.m_iTypeIndex + 1);
		if (that.m_iTypeIndex == 0)
		{
			_sendMsg.m_fromindex = (short)(that.m_index + 1);
		}
		else
		{
			_sendMsg.m_fromindex = (short)that.m_index;
		}
		
		_sendMsg.Send();
	}
	
	private void sendNM_GS_CL_DEPOSIT_ITEM(int fromType, int fromIndex, int toType, int toIndex)
	{
		// Any negative argument sends nothing.
		if (fromType < 0 || fromIndex < 0 || toIndex < 0 || toIndex < 0)
		{
			return;
		}
		
		new SendNM_GS_CL_DEPOSIT_ITEM
		{
			m_toindex = (short)toIndex,
			m_totype = (short)toType,
			m_fromtype = (short)fromType,
			m_fromindex = (short)fromIndex
		}.Send();
		
		// After a magic-key deposit from outside the equipment board, the shared selection board
		// is told the source position. This reads m_Item, so the slot must hold an item.
		if (m_Item.attribute_equ.attr_type == eITEMTYPE.ITEM_EQU_MAGICKEY
	        && m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY
			&& m_broadType != eBroadType.WHERE_EQUIP)
		{
			m_FaBaoSelectBroad.SetTempMagickeyToBroad(fromType, fromIndex);
		}
	}
	
	public void sellItem(int num = -1)
	{
		// num defaults to -1 and is sent as given; the shop index is fixed at 1.
		Item item = GameMain.m_sGameMain.m_Me.m_ItemList[m_iTypeIndex][m_iListIndex] as Item;
		if (item.attribute_normal.canSell)
		{
			new SendSaleGoodsMsg
			{
				m_sGoodsGUID = item.attribute_normal.guid.ToString(),
				m_iGoodsID = (int)item.attribute_normal.itemNumber,
				m_Num = num,
				m_iShopIndex = 1
			}.Send();
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(20017);
		}
	}
	
	//设置道具变灰
	public void SetItemAble(bool isAble)
	{
		if (!isAble)
		{
			m_iconSprite.color = m_Gray;
		}
		else
		{
			m_iconSprite.color = m_White;
		}
		
		if (m_quaUIS != null)
		{
			if (!isAble)
			{
				m_quaUIS.color = m_Gray;
			}
			else
			{
				m_quaUIS.color = m_White;
			}
		}
		
		// A label is recolored only while it has text, so an empty label keeps its previous color.
		if (m_countLabel != null && !string.IsNullOrEmpty(m_countLabel.text))
		{
			if (!isAble)
			{
				m_countLabel.color = m_Gray;
			}
			else
			{
				m_countLabel.color = m_White;
			}
		}
		
		if (m_LevelLabel != null && !string.IsNullOrEmpty(m_LevelLabel.text))
		{
			if (!isAble)
			{
				m_LevelLabel.color = m_Gray;
			}
			else
			{
				m_LevelLabel.color = m_White;
			}
		}
		
		if (m_NameLabel != null && !string.IsNullOrEmpty(m_NameLabel.text))
		{
			if (!isAble)
			{
				m_NameLabel.color = m_Gray;
			}
			else
			{
				m_NameLabel.color = m_White;
			}
		}
		
	}
	
	/// <summary>
	/// 2520011-15 和 2520021-25 可以打开
	/// </summary>
	/// <returns><c>true</c>, if key or box was used, <c>false</c> otherwise.</returns>
	/// <param name="itemId">Item identifier.</param>
	private bool CanUseKeyOrBox(long itemId)
	{
		//碎片交互互不影响，可以分别开启
		if (itemId >= 2520011 && itemId <= 2520015)
		{
			//背包满，不给生成道具
			if(BagManager.Get().IsBagFull())
			{
				// Both ranges refuse to open when the bag is full, since opening creates items.
				ScreenFlowWordMgr.Get().Add(10213);
				return false;
			}
			//转换为钥匙id
			char[] _keyIdCharAry = itemId.ToString().ToCharArray();
			// The key id comes from replacing the second-to-last digit: 2520013 becomes 2520023
			// here, and in the other range 2520023 becomes 2520013.
			if(_keyIdCharAry.Length == 7)
			{
				_keyIdCharAry[_keyIdCharAry.Length - 2] = '2';
			}
			
			string _keyId = string.Empty;
			foreach (char _str in _keyIdCharAry)
			{
				_keyId += _str.ToString();
			}		
			
			// Having the key plays the open-box animation and allows use; without it, a purchase
			// window opens for the key and use stops.
			if (BagManager.Get().IsHaveItem(Convert.ToInt64(_keyId)))
			{
				BagManager.Get().LoadOpenBoxAnim();
				return true;
			}
			else
			{
				BagBuyManager.Get().SetItemId(Convert.ToInt32(_keyId), itemId);
				BagBuyManager.Get().Show(true);
				return false;
			}
		}
		//金钥匙
		else if (itemId >= 2520021 && itemId <= 2520025)
		{
			//背包满，不给生成道具
			if(BagManager.Get().IsBagFull())
			{
				ScreenFlowWordMgr.Get().Add(10213);
				return false;
			}
			
			//转换为钥匙id
			char[] _keyIdCharAry = itemId.ToString().ToCharArray();
			if(_keyIdCharAry.Length == 7)
			{
				_keyIdCharAry[_keyIdCharAry.Length - 2] = '1';
			}
			
			string _keyId = string.Empty;
			foreach (char _str in _keyIdCharAry)
			{
				_keyId += _str.ToString();
			}		
			
			if (BagManager.Get().IsHaveItem(Convert.ToInt64(_keyId)))
			{
				BagManager.Get().LoadOpenBoxAnim();
				return true;
			}
			else
			{
				BagBuyManager.Get().SetItemId(Convert.ToInt32(_keyId), itemId);
				BagBuyManager.Get().Show(true);
				return false;
			}
		}

		// Item ids outside both ranges pass without any checks.
		return true;
	}
}
