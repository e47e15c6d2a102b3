/*
 * Shows up to four enemy partners, each with head and rank icons, HP and anger bars and a died
 * marker. Start registers this object with JingJiPartner_EnemyManager and caches each slot's
 * parts. Reset fills the slots from GameMain.m_dataEnemyPartner, and the two Update methods
 * refresh one slot found by GUID. Clear empties the shared enemy lists and hides every slot. Slots
 * are shown and hidden by scale, while SetData and Clear switch the whole object on or off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JingJiPartner_Enemy : MonoBehaviour
{
	private Table m_Table;

	/// <summary>
	/// m_sprHead and m_sprPinJie are indexed 0 to 3 in Start and need at least four entries; m_HP
	/// and m_Anger are indexed by slot number in UpdateData_EnemyPartner.
	/// </summary>
	public List<UISprite> m_sprHead = new List<UISprite>();

	public List<UISprite> m_sprPinJie = new List<UISprite>();

	public List<UISlider> m_HP = new List<UISlider>();

	public List<UISlider> m_Anger = new List<UISlider>();

	private List<UISprite> m_Died = new List<UISprite>();

	public List<GameObject> m_Item = new List<GameObject>();

	/// <summary>
	/// This list and the HP and anger part lists are filled only when MainManager has a board;
	/// otherwise they stay empty.
	/// </summary>
	private List<UISlicedSprite> m_spobj = new List<UISlicedSprite>();

	private List<UIFilledSprite> m_AngerABackground = new List<UIFilledSprite>();

	private List<UISlicedSprite> m_AngerAbg = new List<UISlicedSprite>();

	private List<UIFilledSprite> m_AngerAForeground = new List<UIFilledSprite>();

	private List<UISprite> m_AngerASpritedi2 = new List<UISprite>();

	private List<UISlicedSprite> m_HpABackground = new List<UISlicedSprite>();

	private List<UIFilledSprite> m_HpAForeground = new List<UIFilledSprite>();

	private List<UISprite> m_HpASpritedi2 = new List<UISprite>();

	private void Start()
	{
		JingJiPartner_EnemyManager.Get().mbd = this;
		UIAnchor component = base.gameObject.GetComponent<UIAnchor>();
		if (component != null)
		{
			component.uiCamera = GameUI.Get().m_UICamera;
		}
		// Parts are found by the path Item/itemN, and m_Item and m_Died each gain one entry per
		// pass.
		for (int i = 0; i < 4; i++)
		{
			this.m_sprHead[i].atlas = GameUI.Get().m_HeadsAtlas;
			this.m_sprPinJie[i].atlas = GameUI.Get().m_HeadsAtlas;
			this.m_Item.Add(base.transform.FindChild("Item/item" + i).gameObject);
			this.m_Died.Add(base.transform.FindChild("Item/item" + i + "/Sprite(died)").GetComponent<UISprite>());
			// Atlas-dependent parts are collected and given the board's atlas only when a board
			// exists. Indexing with i works because each list has gained its entry earlier in the
			// same pass.
			if (MainManager.Get().m_Broad != null)
			{
				this.m_spobj.Add(base.transform.FindChild("Item/item" + i + "/GameObject/SlicedSprite (kuang)").GetComponent<UISlicedSprite>());
				this.m_spobj[i].atlas = MainManager.Get().m_Broad.GetAtlas();
				this.m_HpABackground.Add(base.transform.FindChild("Item/item" + i + "/Slider (HP)/Background").GetComponent<UISlicedSprite>());
				this.m_HpABackground[i].atlas = MainManager.Get().m_Broad.GetAtlas();
				this.m_HpAForeground.Add(base.transform.FindChild("Item/item" + i + "/Slider (HP)/Foreground").GetComponent<UIFilledSprite>());
				this.m_HpASpritedi2.Add(base.transform.FindChild("Item/item" + i + "/Slider (HP)/Sprite (di2)").GetComponent<UISprite>());
				this.m_HpAForeground[i].atlas = MainManager.Get().m_Broad.GetAtlas();
				this.m_HpASpritedi2[i].atlas = MainManager.Get().m_Broad.GetAtlas();
				this.m_Died[i].atlas = MainManager.Get().m_Broad.GetAtlas();
			}
		}
		this.m_Table = TableManager.Get().GetTableFrom("general_main");
		JingJiPartner_EnemyManager.Get().Show(true);
	}

	/// <summary>
	/// Hiding uses zero scale, so the slot stays active and keeps its place.
	/// </summary>
	private void SetPartnerShow(bool isshow, int itemIdex)
	{
		if (isshow)
		{
			this.m_Item[itemIdex].transform.localScale = Vector3.one;
		}
		else
		{
			this.m_Item[itemIdex].transform.localScale = Vector3.zero;
		}
	}

	private void SetPartnerDied(bool isshow, int itemIdex)
	{
		if (isshow)
		{
			// The marker is shown by restoring a fixed scale and hidden by zero scale.
			this.m_Died[itemIdex].transform.localScale = new Vector3(73f, 66f, 1f);
		}
		else
		{
			this.m_Died[itemIdex].transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Fills slot i from entry i for each entry present, up to four. Slots with no entry are left
	/// as they were, and a died marker that is already shown is not hidden here.
	/// </summary>
	public void Reset()
	{
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 0)
		{
			this.SetPartnerShow(true, 0);
			this.SetData(GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iGeneralId, 0);
			this.UpdateData_EnemyPartner(GameMain.m_sGameMain.m_dataEnemyPartner[0].m_i64GeneralGUID);
			this.UpdatePartnerDied(GameMain.m_sGameMain.m_dataEnemyPartner[0].m_i64GeneralGUID);
		}
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 1)
		{
			this.SetPartnerShow(true, 1);
			this.SetData(GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iGeneralId, 1);
			this.UpdateData_EnemyPartner(GameMain.m_sGameMain.m_dataEnemyPartner[1].m_i64GeneralGUID);
			this.UpdatePartnerDied(GameMain.m_sGameMain.m_dataEnemyPartner[1].m_i64GeneralGUID);
		}
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 2)
		{
			this.SetPartnerShow(true, 2);
			this.SetData(GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iGeneralId, 2);
			this.UpdateData_EnemyPartner(GameMain.m_sGameMain.m_dataEnemyPartner[2].m_i64GeneralGUID);
			this.UpdatePartnerDied(GameMain.m_sGameMain.m_dataEnemyPartner[2].m_i64GeneralGUID);
		}
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 3)
		{
			this.SetPartnerShow(true, 3);
			this.SetData(GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iGeneralId, 3);
			this.UpdateData_EnemyPartner(GameMain.m_sGameMain.m_dataEnemyPartner[3].m_i64GeneralGUID);
			this.UpdatePartnerDied(GameMain.m_sGameMain.m_dataEnemyPartner[3].m_i64GeneralGUID);
		}
	}

	public void UpdateData_EnemyPartner(long partnerID)
	{
		// Updates only the first slot whose GUID matches. Each bar takes current over maximum,
		// with the maximum raised to at least 1 so the division never uses zero. For example, HP
		// 450 of 600 gives 0.75, and HP 30 with maximum 0 gives 30 divided by 1.
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 0 && GameMain.m_sGameMain.m_dataEnemyPartner[0].m_i64GeneralGUID == partnerID)
		{
			this.m_HP[0].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iCurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iMaxHp);
			this.m_Anger[0].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iCurAnger / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iMaxAnger);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 1 && GameMain.m_sGameMain.m_dataEnemyPartner[1].m_i64GeneralGUID == partnerID)
		{
			this.m_HP[1].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iCurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iMaxHp);
			this.m_Anger[1].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iCurAnger / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iMaxAnger);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 2 && GameMain.m_sGameMain.m_dataEnemyPartner[2].m_i64GeneralGUID == partnerID)
		{
			this.m_HP[2].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iCurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iMaxHp);
			this.m_Anger[2].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iCurAnger / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iMaxAnger);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 3 && GameMain.m_sGameMain.m_dataEnemyPartner[3].m_i64GeneralGUID == partnerID)
		{
			this.m_HP[3].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iCurHp / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iMaxHp);
			this.m_Anger[3].sliderValue = (float)GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iCurAnger / (float)Mathf.Max(1, GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iMaxAnger);
		}
	}

	public void UpdatePartnerDied(long partnerID)
	{
		// Marks a slot only when its HP is 0 or below, and nothing here clears the marker. A
		// matching slot with HP above 0 falls through to the later checks, and each of those needs
		// its own GUID match.
		if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 0 && GameMain.m_sGameMain.m_dataEnemyPartner[0].m_i64GeneralGUID == partnerID && GameMain.m_sGameMain.m_dataEnemyPartner[0].m_iCurHp <= 0)
		{
			this.SetPartnerDied(true, 0);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 1 && GameMain.m_sGameMain.m_dataEnemyPartner[1].m_iCurHp <= 0 && GameMain.m_sGameMain.m_dataEnemyPartner[1].m_i64GeneralGUID == partnerID)
		{
			this.SetPartnerDied(true, 1);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 2 && GameMain.m_sGameMain.m_dataEnemyPartner[2].m_iCurHp <= 0 && GameMain.m_sGameMain.m_dataEnemyPartner[2].m_i64GeneralGUID == partnerID)
		{
			this.SetPartnerDied(true, 2);
		}
		else if (GameMain.m_sGameMain.m_dataEnemyPartner.Count > 3 && GameMain.m_sGameMain.m_dataEnemyPartner[3].m_iCurHp <= 0 && GameMain.m_sGameMain.m_dataEnemyPartner[3].m_i64GeneralGUID == partnerID)
		{
			this.SetPartnerDied(true, 3);
		}
	}

	private void SetData(int partnerID, int index)
	{
		base.gameObject.SetActiveRecursively(true);
		// The icon comes from the general_main table's icon column keyed by the partner id as
		// text; the rank is parsed with Convert.ToInt32 before the rank picture is chosen.
		this.m_sprHead[index].spriteName = this.m_Table.GetIniData(partnerID.ToString(), "icon");
		this.m_sprPinJie[index].spriteName = GeneralItem.GetPinJiePicName(Convert.ToInt32(this.m_Table.GetIniData(partnerID.ToString(), "rank")));
	}

	/// <summary>
	/// Besides hiding, this empties GameMain's m_dataEnemyPartnerTemp and m_dataEnemyPartner, so a
	/// later Reset shows nothing until those lists are filled again.
	/// </summary>
	public void Clear()
	{
		base.gameObject.SetActiveRecursively(false);
		GameMain.m_sGameMain.m_dataEnemyPartnerTemp.Clear();
		GameMain.m_sGameMain.m_dataEnemyPartner.Clear();
		for (int i = 0; i < 4; i++)
		{
			this.SetPartnerShow(false, i);
			this.SetPartnerDied(false, i);
		}
	}
}
