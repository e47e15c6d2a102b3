/*
 * Drives a three-view panel: a scrolling list of player cells, a rendered model view with its own
 * cell buttons, and a paged shop that is priced in the player's m_iYuanQi points. Start resolves
 * child nodes, reads costs from the globalconf table, asks the server for shop limit lists, builds
 * the six shop slots and registers this board with AthleticsHonourManager. ChangeScene stores the
 * chosen view and ShowScene toggles panels, refilling the pooled cells from the manager's data
 * lists. In the shop, ShowDealPanel chooses the goods, and Update then re-checks the typed
 * quantity every frame and recomputes a total whose unit price rises by m_iPriceAdd per extra
 * unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AthleticsHonourBroad : MonoBehaviour
{
	/// <summary>
	/// Runs every frame, but only while the deal panel is active and ShowDealPanel has set m_Goods.
	/// mPrice is refreshed here first because GetGoodsTotal reads it, so that helper is only valid
	/// after this point.
	/// </summary>
	private void Update()
	{
		if (this.m_goDealPanel != null && this.m_goDealPanel.active && this.m_Goods != null)
		{
			string text = string.Empty;
			this.mPrice = this.m_Goods.m_iPrice;
			// Keeps the digits up to the first non-digit and drops the rest. For example, "12a5"
			// becomes "12" and "a3" becomes empty.
			char[] array = this.m_Input.mText.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				if (char.IsNumber(array[i]))
				{
					text += array[i].ToString();
				}
				else
				{
					this.m_Input.mText = text;
					this.m_Input.UpdateLabel();
					break;
				}
			}
			this.m_Input.mText = text;
			// An empty field resets the count to 1 but leaves the field blank and does not rewrite
			// the total label.
			if (text.Length == 0)
			{
				this.m_iGoodsNum = 1;
			}
			else
			{
				this.m_iGoodsNum = Convert.ToInt32(text);
				// A typed "0" or "00" parses to 0 and is treated as 1.
				if (this.m_iGoodsNum == 0)
				{
					this.m_iGoodsNum = 1;
				}
				// The k-th unit (k from 0) costs price + k*m_iPriceAdd, so n units cost price*n +
				// n(n-1)/2*add. For example, price 60, add 10, n 3 gives 180 + 30 = 210. This line
				// multiplies in int before widening.
				if (this.m_Goods.m_iPriceAdd != 0)
				{
					this.m_i64totalMoney = (long)this.mPrice * (long)this.m_iGoodsNum + (long)(this.m_iGoodsNum * (this.m_iGoodsNum - 1) * this.m_Goods.m_iPriceAdd / 2);
				}
				else
				{
					this.m_i64totalMoney = (long)this.mPrice * (long)this.m_iGoodsNum;
				}
				// The cap to 99 and the checks below recompute the total with the same per-step
				// increase used above.
				if (this.m_iGoodsNum > 99)
				{
					this.m_iGoodsNum = 99;
					this.m_i64totalMoney = this.GetGoodsTotal(this.m_iGoodsNum);
				}
				if (this.m_Goods.m_PerLimit >= 1 && this.m_iGoodsNum > this.m_Goods.m_PerLimit)
				{
					this.m_iGoodsNum = this.m_Goods.m_PerLimit;
					this.m_i64totalMoney = this.GetGoodsTotal(this.m_iGoodsNum);
				}
				// If the total exceeds the player's honour points, the count drops to as many as
				// the points cover, per-step increase included. Example: 250 points at price 60
				// gives 4. The count can fall to 0 here, and a price of 0 would divide by zero.
				if (this.m_i64totalMoney > (long)GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
				{
					this.m_iGoodsNum = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi / this.mPrice;
					while (this.m_iGoodsNum > 0 && this.GetGoodsTotal(this.m_iGoodsNum) > (long)GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
					{
						this.m_iGoodsNum--;
					}
					this.m_i64totalMoney = this.GetGoodsTotal(this.m_iGoodsNum);
				}
				// Writes the clamped count back only when it differs, so the field does not redraw
				// every frame. For example, a typed "150" is shown as "99".
				if (this.m_Input.mText != this.m_iGoodsNum.ToString())
				{
					this.m_Input.mText = this.m_iGoodsNum.ToString();
					this.m_Input.UpdateLabel();
				}
				this.m_lblGoodsTotalMoney.text = this.m_i64totalMoney.ToString();
			}
		}
	}

	/// <summary>
	/// Same rising-price total as Update, but done entirely in long. With add 0 it reduces to
	/// price*num, for example 60*4 = 240. It needs mPrice, which is set only by Update.
	/// </summary>
	private long GetGoodsTotal(int num)
	{
		return (long)this.mPrice * (long)num + (long)num * (long)(num - 1) * (long)this.m_Goods.m_iPriceAdd / 2L;
	}

	/// <summary>
	/// The order matters: YuanQiGoodsInit must fill m_ItemObjList and m_GoodsDictionary before
	/// UpdateYuanqiGoods reads them, and m_lblLingJiang is created here for UpdateYQProcess to
	/// recolour later.
	/// </summary>
	private void Start()
	{
		AthleticsHonourManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(AthleticsHonourManager.Get());
		this.SetFont();
		this.m_AthleticsPlayerCellPrefab.GetComponent<BoxCollider>().size = new Vector3(881.89f, 86.7f, 0f);
		GameUI.Get().SetPublicBg(base.transform.FindChild("BgPanel/PublicBgPanel"));
		GameUI.Get().SetPublicBg(base.transform.FindChild("HonourScrollPanel/BgPanel/SlicedSprite (fengexian)"));
		GameUI.Get().SetPublicBg(this.m_AthleticsPlayerCellPrefab.transform.FindChild("PublicBg4"));
		GameUI.Get().SetPublicBg(base.transform.FindChild("BgPanel/PublicBgPanel"));
		this.m_tempV3 = this.m_AthleticsHonourScrollPanel.localPosition;
		this.m_AthleticsCloseBtn = base.transform.FindChild("BgPanel/PublicBgPanel/CloseButton");
		this.m_AthleticsDetailBtn = base.transform.FindChild("BgPanel/DetailButton");
		this.m_ScrollPanelObj = this.m_AthleticsHonourScrollPanel.FindChild("ScrollPanel/GameObject").gameObject;
		this.m_JiangLiBut = base.transform.FindChild("TopPanel/JiangLiButton").gameObject;
		this.m_JiangLiButBg = this.GetChildComponent<UISprite>("Background", this.m_JiangLiBut.transform);
		this.m_JiangLiText = this.GetChildComponent<UISprite>("Sprite (lingqujiangli)", this.m_JiangLiBut.transform);
		this.m_JingjichangHighlight = base.transform.FindChild("BgPanel/Tag/jingjichang/Sprite ( highlight)").GetComponent<UISprite>();
		this.m_YuanqiHighlight = base.transform.FindChild("BgPanel/Tag/yuanqishangcheng/Sprite ( highlight)").GetComponent<UISprite>();
		this.m_JiangLiProgress = this.GetChildComponent<UISlider>("TopPanel/ProgressBar", base.transform);
		this.m_JiangLiProgressLabel = this.GetChildComponent<UILabel>("TopPanel/ProgressBar/Label", base.transform);
		this.m_RemainTimeLabel = this.GetChildComponent<UILabel>("TopPanel/RemainTime", base.transform);
		this.m_Texture = this.GetChildComponent<UITexture>("Model", this.m_AthleticsModelPanel);
		// The "LiXianLengQue" row supplies the cost amount from Value and the cost item id from
		// Description. RefreshTime and ShowTipPanel use both.
		Table tableFrom = TableManager.Get().GetTableFrom("globalconf");
		this.m_CostMoney = Convert.ToInt32(tableFrom.GetIniData("LiXianLengQue", "Value"));
		this.m_CostItemId = Convert.ToInt32(tableFrom.GetIniData("LiXianLengQue", "Description"));
		this.m_CostItemName = Item.GetItem(this.m_CostItemId, 0).attribute_normal.name;
		this.m_PlayerCellObjs = new ArrayList();
		this.m_ModelButObjs = new ArrayList();
		// Two requests go out, one for the shop limit list and one for the per-player limit list,
		// both keyed by the local player's GUID.
		new SendShopLimitNumListMsg
		{
			m_MusterGUID = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
		new SendShopPerLimitNumListMsg
		{
			m_MuserGUID = GameMain.m_sGameMain.m_Me.GetGUID()
		}.Send();
		this.YuanQiGoodsInit();
		this.UpdateYuanqiGoods();
		// Registers this object with the newcomer guide under keys 33 and 34. Those dictionaries
		// must already hold lists for these keys, or the indexer throws.
		NewComerGuideManager.Get().m_Dic[33].Add(3, base.gameObject);
		NewComerGuideManager.Get().m_Dic[34].Add(1, base.gameObject);
		// Each button's built-in sprite text is scaled to zero and replaced by a label built by
		// CretaLabel from a dictionary text id. The "lingjiang" label is kept so its colour can
		// follow the reward state.
		Transform transform = base.transform.FindChild("HonourModelPanel/MoveDownButton/Sprite (guanbi)");
		transform.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("guanbi", 17f, 5f, base.transform.FindChild("HonourModelPanel/MoveDownButton").gameObject, 50106, 24);
		Transform transform2 = base.transform.FindChild("TopPanel/RefreshButton/Sprite (lingqujiangli)");
		transform2.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("jiasu", 0f, 0f, base.transform.FindChild("TopPanel/RefreshButton").gameObject, 50099, 24);
		Transform transform3 = base.transform.FindChild("TopPanel/JiangLiButton/Sprite (lingqujiangli)");
		transform3.localScale = Vector3.zero;
		this.m_lblLingJiang = MainManager.Get().CretaLabel("lingjiang", 0f, 0f, base.transform.FindChild("TopPanel/JiangLiButton").gameObject, 50100, 24);
		Transform transform4 = base.transform.FindChild("YuanqiPanel/DealPanel/Button(xiaobuy)/Sprite (queding)");
		transform4.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("queding", 0f, 0f, base.transform.FindChild("YuanqiPanel/DealPanel/Button(xiaobuy)").gameObject, 50097, 24);
		Transform transform5 = base.transform.FindChild("YuanqiPanel/DealPanel/Button(cancel)/Sprite (queding)");
		transform5.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("quxiao", 0f, 0f, base.transform.FindChild("YuanqiPanel/DealPanel/Button(cancel)").gameObject, 50092, 24);
		// Comes last, so every field above is set before the manager shows the board.
		AthleticsHonourManager.Get().Show(true);
	}

	/// <summary>
	/// Pushes the shared font and size 22 to every child that has a SetLabel or SetLabelSize
	/// receiver. Children without one are skipped because DontRequireReceiver is passed.
	/// </summary>
	private void SetFont()
	{
		base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Three outcomes. If no time remains, it shows flow text 34005. If the bag holds none of the
	/// cost item, it opens the confirm popup. Otherwise it sends the refresh query at once.
	/// </summary>
	private void RefreshTime()
	{
		if (AthleticsHonourManager.Get().m_RemainTime <= 0f)
		{
			ScreenFlowWordMgr.Get().Add(34005);
		}
		else if (BagManager.Get().GetTypeItemCountInBag(this.m_CostItemId) <= 0)
		{
			this.ShowTipPanel();
		}
		else
		{
			this.SendRefreshTimeMsg();
		}
	}

	/// <summary>
	/// The popup blocks other input. The notice format receives the item name and m_CostMoney
	/// twice, and only the second button is wired to SureCoseMoney.
	/// </summary>
	private void ShowTipPanel()
	{
		Deploy deploy = new Deploy();
		deploy.m_bIsFoibidOtherOperate = true;
		deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25015), this.m_CostItemName, this.m_CostMoney, this.m_CostMoney);
		deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
		deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
		deploy.m_Function2 = new Func2(this.SureCoseMoney);
		Popbox2Manager.Get().Show(deploy, true);
	}

	/// <summary>
	/// Re-checks the remaining time because it may run out while the popup is open. The bool
	/// argument is not read.
	/// </summary>
	private void SureCoseMoney(bool f)
	{
		if (AthleticsHonourManager.Get().m_RemainTime <= 0f)
		{
			ScreenFlowWordMgr.Get().Add(34005);
		}
		else
		{
			this.SendRefreshTimeMsg();
		}
	}

	private void SendRefreshTimeMsg()
	{
		new SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg().Send();
	}

	/// <summary>
	/// Any value outside the three listed scene types leaves the panels unchanged.
	/// </summary>
	public void ShowScene()
	{
		switch (this.m_SceneType)
		{
		case AthleticsSceneType.SCROLL_SCENE:
			this.ShowScrollScene();
			break;
		case AthleticsSceneType.MODEL_SCENE:
			this.ShowModelScene();
			break;
		case AthleticsSceneType.YUANQI_SCENE:
			this.ShowYuanqiScene();
			break;
		}
	}

	private void ClosePanel()
	{
		AthleticsHonourManager.Get().Show(false);
	}

	private void DealJiangLiPanel()
	{
		this.SendGetRewardMsg();
	}

	private void SeeAthleDetail()
	{
		NewComerHelperManager.Get().Show(true);
		NewComerHelperManager.Get().bFromAthleBroad = true;
		JieDuanZhuiQiuBroad jieDuanZhuiQiuBroad = NewComerHelperManager.Get().m_JieDuanZhuiQiuBroad;
		if (jieDuanZhuiQiuBroad != null)
		{
			jieDuanZhuiQiuBroad.GotoPage(2, 3);
		}
	}

	private void SendGetRewardMsg()
	{
		new SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg().Send();
	}

	/// <summary>
	/// The int comes from a UI event and is cast directly to AthleticsSceneType before dispatch.
	/// </summary>
	private void ChangeScene(int param)
	{
		this.m_SceneType = (AthleticsSceneType)param;
		this.ShowScene();
	}

	/// <summary>
	/// Fills the top panel labels but then hides it. The tag bar, close button and detail button
	/// are hidden too, so the model panel is the only visible part.
	/// </summary>
	private void ShowModelScene()
	{
		this.m_JingjichangHighlight.alpha = 1f;
		this.m_YuanqiHighlight.alpha = 0f;
		this.ShowTopPanel();
		this.m_AthleticsModelPanel.gameObject.SetActiveRecursively(true);
		this.ShowPlayerModel();
		this.m_AthleticsTopPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsHonourScrollPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsYuanqiPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsTag.gameObject.SetActiveRecursively(false);
		this.m_AthleticsCloseBtn.gameObject.SetActive(false);
		this.m_AthleticsDetailBtn.gameObject.SetActive(false);
	}

	private void ShowScrollScene()
	{
		this.m_AthleticsTag.gameObject.SetActiveRecursively(true);
		this.m_AthleticsCloseBtn.gameObject.SetActive(true);
		this.m_AthleticsDetailBtn.gameObject.SetActive(true);
		this.m_JingjichangHighlight.alpha = 1f;
		this.m_YuanqiHighlight.alpha = 0f;
		this.m_AthleticsTopPanel.gameObject.SetActiveRecursively(true);
		this.ShowTopPanel();
		// Turns off the model render texture so it does not show over the list, because the model
		// panel is deactivated afterwards.
		this.m_Texture.enabled = false;
		this.m_AthleticsHonourScrollPanel.gameObject.SetActiveRecursively(true);
		this.ShowScrollPlayerData();
		this.m_AthleticsModelPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsYuanqiPanel.gameObject.SetActiveRecursively(false);
	}

	private void ShowYuanqiScene()
	{
		// Closes the newcomer guide when the player is at guide step 33 on entering the shop.
		if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 33)
		{
			NewComerGuideManager.Get().Show(false);
		}
		this.m_AthleticsTag.gameObject.SetActiveRecursively(true);
		this.m_AthleticsCloseBtn.gameObject.SetActive(true);
		this.m_AthleticsDetailBtn.gameObject.SetActive(true);
		this.m_JingjichangHighlight.alpha = 0f;
		this.m_YuanqiHighlight.alpha = 1f;
		this.m_iCurPageNum = 1;
		this.UpdateYuanqiGoods();
		// Activating the shop panel recursively also activates its deal panel, so the deal panel
		// has to be hidden on the next line.
		this.m_AthleticsYuanqiPanel.gameObject.SetActiveRecursively(true);
		this.m_goDealPanel.SetActiveRecursively(false);
		this.m_AthleticsTopPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsModelPanel.gameObject.SetActiveRecursively(false);
		this.m_AthleticsHonourScrollPanel.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Writes TimeFormat(0) first, so the label shows zero time whenever UpdateTime skips its write
	/// for a negative remaining time.
	/// </summary>
	private void ShowTopPanel()
	{
		this.m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat(0);
		this.UpdateTime();
		this.UpdateYQProcess(AthleticsHonourManager.Get().m_SumYQNum, AthleticsHonourManager.Get().m_MaxYQNum);
	}

	/// <summary>
	/// param indexes the pooled list directly. An out-of-range value makes the ArrayList indexer
	/// throw ArgumentOutOfRangeException.
	/// </summary>
	private void ShowDetail(int param)
	{
		(this.m_PlayerCellObjs[param] as AthleticsHonourCellData).ShowDetail(false);
	}

	/// <summary>
	/// Clicking your own cell opens the role screen on its strengthen tab. Any other cell opens
	/// that player's info view.
	/// </summary>
	private void DealClickPartner(int param)
	{
		if ((this.m_PlayerCellObjs[param] as AthleticsHonourCellData).m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
		{
			RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_QiangHua);
		}
		else
		{
			MusterManager.Get().ViewInfo((this.m_PlayerCellObjs[param] as AthleticsHonourCellData).m_PlayerGuid, 1);
		}
	}

	private void DealChallengeEvent(int param)
	{
		(this.m_PlayerCellObjs[param] as AthleticsHonourCellData).DealChallengeEvent();
	}

	private void DealModelEvent(int param)
	{
		(this.m_ModelButObjs[param] as AthleticsHonourModelCellData).ShowDetail(false);
	}

	private void DealModelChallengeEvent(int param)
	{
		(this.m_ModelButObjs[param] as AthleticsHonourModelCellData).DealChallengeEvent();
	}

	/// <summary>
	/// The float is truncated before the multiply by 1000, so 12.7 becomes 12000.
	/// </summary>
	public void UpdateTime()
	{
		if (AthleticsHonourManager.Get().m_RemainTime >= 0f)
		{
			this.m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat((int)AthleticsHonourManager.Get().m_RemainTime * 1000);
		}
	}

	/// <summary>
	/// Returns null when the path is missing, so callers that dereference the result straight away
	/// need the node to exist. The lookup runs twice when the node is found.
	/// </summary>
	public T GetChildComponent<T>(string PathStr, Transform parent) where T : Component
	{
		return (parent.FindChild(PathStr) != null) ? parent.FindChild(PathStr).GetComponent<T>() : null;
	}

	/// <summary>
	/// The slider ratio is capped at 1. For example, 30 of 50 gives 0.6, shows "30/50" and greys
	/// out and disables the reward button. At 50 or more, the button turns white and takes clicks
	/// again.
	/// </summary>
	public void UpdateYQProcess(int SumYQNum, int YQMax)
	{
		float num = (float)YQMax;
		this.m_JiangLiProgress.sliderValue = (((float)SumYQNum / num >= 1f) ? 1f : ((float)SumYQNum / num));
		this.m_JiangLiProgressLabel.text = SumYQNum + "/" + num;
		if ((float)SumYQNum < num)
		{
			this.m_lblLingJiang.color = Color.gray * 0.5f;
			this.m_JiangLiButBg.color = Color.gray;
			this.m_JiangLiText.color = Color.gray;
			this.m_JiangLiBut.collider.enabled = false;
		}
		else
		{
			this.m_JiangLiButBg.color = Color.white;
			this.m_JiangLiText.color = Color.white;
			this.m_JiangLiBut.collider.enabled = true;
			this.m_lblLingJiang.color = Color.white;
		}
	}

	public void ShowPlayerModel()
	{
		this.ShowPlayerModelTexture();
		this.ShowPlayerModelButPanel();
	}

	/// <summary>
	/// Gathers each model entry's DataGeneral in order and lets UICharacterManager render them into
	/// the material on m_Texture. The scale ratio comes from the texture's local scale.
	/// </summary>
	private void ShowPlayerModelTexture()
	{
		List<DataGeneral> list = new List<DataGeneral>();
		foreach (AthleticsHonourModelCellData athleticsHonourModelCellData in AthleticsHonourManager.Get().m_ModelDatas)
		{
			list.Add(athleticsHonourModelCellData.m_PlayerDataGeneral);
		}
		UICharacterManager.Get().setRatio(this.m_Texture.transform.localScale.x, this.m_Texture.transform.localScale.y, 1.2f, 0f);
		this.m_Texture.enabled = true;
		this.m_Texture.material = UICharacterManager.Get().getAthleticsHonour(list);
		this.m_Texture.MarkAsChanged();
	}

	/// <summary>
	/// Reuses pooled button cells. A null data list disables and drops all of them.
	/// </summary>
	private void ShowPlayerModelButPanel()
	{
		if (AthleticsHonourManager.Get().m_ModelDatas == null)
		{
			foreach (AthleticsHonourModelCellData athleticsHonourModelCellData in this.m_ModelButObjs.ToArray())
			{
				athleticsHonourModelCellData.Disable();
				this.m_ModelButObjs.Remove(athleticsHonourModelCellData);
			}
			return;
		}
		if (this.m_ModelButObjs.Count > AthleticsHonourManager.Get().m_ModelDatas.Count)
		{
			// There is no increment because each Remove shortens the list. For example, with 5
			// cells and 3 entries, index 3 is removed twice, then Count equals 3 and the loop
			// stops.
			for (int i = AthleticsHonourManager.Get().m_ModelDatas.Count; i < this.m_ModelButObjs.Count; )
			{
				AthleticsHonourModelCellData athleticsHonourModelCellData2 = this.m_ModelButObjs[i] as AthleticsHonourModelCellData;
				athleticsHonourModelCellData2.Disable();
				this.m_ModelButObjs.Remove(athleticsHonourModelCellData2);
			}
		}
		// Reuses existing cells by index and creates new ones only past the pool's end, then
		// copies each manager entry in.
		for (int j = 0; j < AthleticsHonourManager.Get().m_ModelDatas.Count; j++)
		{
			AthleticsHonourModelCellData athleticsHonourModelCellData3;
			if (j < this.m_ModelButObjs.Count)
			{
				athleticsHonourModelCellData3 = (this.m_ModelButObjs[j] as AthleticsHonourModelCellData);
			}
			else
			{
				athleticsHonourModelCellData3 = new AthleticsHonourModelCellData();
				this.m_ModelButObjs.Add(athleticsHonourModelCellData3);
			}
			athleticsHonourModelCellData3.SetData(AthleticsHonourManager.Get().m_ModelDatas[j] as AthleticsHonourModelCellData);
			athleticsHonourModelCellData3.SetModelButObj();
		}
	}

	/// <summary>
	/// A null data list removes and destroys every pooled cell. Otherwise cells are reused or
	/// created as in ShowPlayerModelButPanel, but extra cells beyond the data count are not
	/// removed.
	/// </summary>
	public void ShowScrollPlayerData()
	{
		if (AthleticsHonourManager.Get().m_CellDatas == null)
		{
			foreach (AthleticsHonourCellData item in this.m_PlayerCellObjs.ToArray())
			{
				this.m_PlayerCellObjs.Remove(item);
				item.Destroy();
			}
			return;
		}
		for (int i = 0; i < AthleticsHonourManager.Get().m_CellDatas.Count; i++)
		{
			AthleticsHonourCellData athleticsHonourCellData;
			if (i < this.m_PlayerCellObjs.Count)
			{
				athleticsHonourCellData = (this.m_PlayerCellObjs[i] as AthleticsHonourCellData);
			}
			else
			{
				athleticsHonourCellData = new AthleticsHonourCellData();
				this.m_PlayerCellObjs.Add(athleticsHonourCellData);
			}
			athleticsHonourCellData.SetData(AthleticsHonourManager.Get().m_CellDatas[i] as AthleticsHonourCellData);
			athleticsHonourCellData.SetObj();
		}
		// Moves the scroll content back to the top after each refill.
		this.m_ScrollPanelObj.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Closes this board before opening the shop on its yuanqi tag, so only one of the two is
	/// shown.
	/// </summary>
	private void DealTipLabel()
	{
		AthleticsHonourManager.Get().Show(false);
		ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_YUANQI);
	}

	private void YuanQiGoodsInit()
	{
		GameUI.Get().SetPublicBg(base.transform.FindChild("YuanqiPanel/Button(left)"));
		GameUI.Get().SetPublicBg(base.transform.FindChild("YuanqiPanel/Button(right)"));
		this.m_goDealPanel = base.transform.FindChild("YuanqiPanel/DealPanel").gameObject;
		this.m_lblYuanBaoNum = base.transform.FindChild("YuanqiPanel/Label(yuanbaoNum)").GetComponent<UILabel>();
		this.m_lblPageNum = base.transform.FindChild("YuanqiPanel/Label(pageNum)").GetComponent<UILabel>();
		this.m_sprRollNext = base.transform.FindChild("YuanqiPanel/Button(right)/gray").GetComponent<UISprite>();
		this.m_sprRollNext.spriteName = "xiayiye";
		this.m_sprRollNext.depth = 3;
		UISprite component = base.transform.FindChild("YuanqiPanel/Button(right)/Background").GetComponent<UISprite>();
		component.spriteName = "xiayiye";
		component.depth = 2;
		this.m_sprRollUp = base.transform.FindChild("YuanqiPanel/Button(left)/gray").GetComponent<UISprite>();
		this.m_sprRollUp.spriteName = "shangyiye";
		this.m_sprRollUp.depth = 3;
		UISprite component2 = base.transform.FindChild("YuanqiPanel/Button(left)/Background").GetComponent<UISprite>();
		component2.spriteName = "shangyiye";
		component2.depth = 2;
		GameObject gameObject = base.transform.FindChild("YuanqiPanel/DealPanel").gameObject;
		GameUI.Get().SetPublicBg(gameObject.transform.FindChild("BG/public"));
		GameUI.Get().SetPublicBg(gameObject.transform.FindChild("Button(cancel)/Background"));
		GameUI.Get().SetPublicBg(gameObject.transform.FindChild("Button(xiaobuy)/Background"));
		GameUI.Get().SetPublicBg(gameObject.transform.FindChild("Button(xiaoclose)/Background"));
		this.m_lblGoodsName = gameObject.transform.FindChild("Label(Name)").GetComponent<UILabel>();
		this.m_Input = gameObject.transform.FindChild("Input/Background").GetComponent<UIMeInput>();
		this.m_lblGoodsNum = gameObject.transform.FindChild("Input/Label").GetComponent<UILabel>();
		this.m_lblGoodsTotalMoney = gameObject.transform.FindChild("Label(TotalMoney)").GetComponent<UILabel>();
		this.m_sprICON = gameObject.transform.FindChild("Sprite(icon)").GetComponent<UISprite>();
		this.m_sprJia = gameObject.transform.FindChild("Button(+)/Background").GetComponent<UISprite>();
		this.m_sprJian = gameObject.transform.FindChild("Button(-)/Background").GetComponent<UISprite>();
		this.m_GoodsDictionary = ShopManager.Get().m_GoodsDictionary;
		// Three rows (1 to 3) of two items (0 and 1) give six ShopGoods slots. This matches
		// m_iItemNum, the per-page count used for paging.
		for (int i = 1; i < 4; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				UILabel component3 = base.transform.FindChild("YuanqiPanel/Item/" + i + "/item" + j + "/Button/Sprite (dianji)").gameObject.GetComponent<UILabel>();
				component3.SetLabel(GameUI.Get().m_MyFont);
				MainManager.Get().SetBlackSide(component3);
				component3.text = GameUI.Get().GetDicText(50090);
				component3.transform.localScale = new Vector3(26f, 26f, 1f);
				ShopGoods component4 = base.transform.FindChild("YuanqiPanel/Item/" + i + "/item" + j + "/Button").GetComponent<ShopGoods>();
				this.m_ItemObjList.Add(component4);
			}
		}
		// The page count is a ceiling division of the key-8 goods by six. For example, 13 goods
		// give 3 pages and 12 give 2. An empty list still counts as 1 page, so "1/1" can be shown.
		if (this.m_GoodsDictionary[8].Count == 0)
		{
			this.m_iPageTotalNum = 1;
		}
		else
		{
			this.m_iPageTotalNum = ((this.m_GoodsDictionary[8].Count % this.m_iItemNum != 0) ? (this.m_GoodsDictionary[8].Count / this.m_iItemNum + 1) : (this.m_GoodsDictionary[8].Count / this.m_iItemNum));
		}
	}

	/// <summary>
	/// Prices above the player's m_iYuanQi turn red and the rest use a pale yellow. The balance
	/// label is set from m_iYuanQi.
	/// </summary>
	public void ChangeMoney()
	{
		foreach (ShopGoods shopGoods in this.m_ItemObjList)
		{
			if (shopGoods.m_iPrice > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
			{
				shopGoods.m_lblPrice.color = Color.red;
			}
			else
			{
				shopGoods.m_lblPrice.color = new Color(0.93f, 0.95f, 0.67f, 1f);
			}
		}
		this.m_lblYuanBaoNum.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi.ToString();
	}

	/// <summary>
	/// num is the index of the page's first goods. For example, page 2 of 8 goods has offset 6, so
	/// slots 0 and 1 show goods 6 and 7 and slots 2 to 5 are hidden.
	/// </summary>
	public void UpdateYuanqiGoods()
	{
		int num = (this.m_iCurPageNum - 1) * this.m_iItemNum;
		for (int i = 0; i < this.m_ItemObjList.Count; i++)
		{
			if (i < this.m_GoodsDictionary[8].Count - num)
			{
				this.m_ItemObjList[i].SetData(this.m_GoodsDictionary[8][i + num]);
				this.ShowItem(this.m_ItemObjList[i], true);
			}
			else
			{
				this.ShowItem(this.m_ItemObjList[i], false);
			}
		}
		this.ChangeMoney();
		this.m_lblPageNum.text = this.m_iCurPageNum + "/" + this.m_iPageTotalNum;
		this.CheckRollColor();
	}

	/// <summary>
	/// A dir of 0 moves back, and any other value moves forward. Both are clamped to the range 1 to
	/// m_iPageTotalNum.
	/// </summary>
	public void Roll(int dir)
	{
		if (dir == 0)
		{
			this.m_iCurPageNum = ((this.m_iCurPageNum <= 1) ? 1 : (this.m_iCurPageNum - 1));
		}
		else
		{
			this.m_iCurPageNum = ((this.m_iCurPageNum >= this.m_iPageTotalNum) ? this.m_iPageTotalNum : (this.m_iCurPageNum + 1));
		}
		this.UpdateYuanqiGoods();
	}

	/// <summary>
	/// Does nothing at a count of 1 or less. An empty field is set to "1" without a label update
	/// and is left for Update to parse.
	/// </summary>
	public void ReduceNum()
	{
		if (this.m_iGoodsNum <= 1)
		{
			return;
		}
		if (this.m_Input.mText == string.Empty)
		{
			this.m_Input.mText = "1";
		}
		else
		{
			this.m_iGoodsNum = Convert.ToInt32(this.m_Input.mText);
			this.m_iGoodsNum--;
			this.m_Input.mText = this.m_iGoodsNum.ToString();
			this.m_Input.UpdateLabel();
		}
	}

	/// <summary>
	/// This check uses price times count only. Update then applies the cap of 99, the per-player
	/// limit and the full rising-price total on the next frame.
	/// </summary>
	public void AddNum()
	{
		if (this.m_Input.mText == string.Empty)
		{
			this.m_Input.mText = "1";
		}
		else
		{
			this.m_iGoodsNum = Convert.ToInt32(this.m_Input.mText);
			this.m_iGoodsNum++;
			int iPrice = this.m_Goods.m_iPrice;
			long num = (long)(iPrice * this.m_iGoodsNum);
			if (num > (long)GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
			{
				// Undoes the increment and leaves the field unchanged when the plain total would
				// exceed the points.
				this.m_iGoodsNum--;
			}
			else
			{
				this.m_Input.mText = this.m_iGoodsNum.ToString();
				this.m_Input.UpdateLabel();
			}
		}
	}

	/// <summary>
	/// On the first or last page, the grey overlay becomes opaque and that arrow's collider is
	/// disabled. With a single page, both arrows are disabled.
	/// </summary>
	private void CheckRollColor()
	{
		if (this.m_iCurPageNum == 1)
		{
			this.m_sprRollUp.color = new Color(0.56f, 0.56f, 0.56f, 1f);
			this.m_sprRollUp.transform.parent.collider.enabled = false;
		}
		else
		{
			this.m_sprRollUp.color = new Color(0.56f, 0.56f, 0.56f, 0f);
			this.m_sprRollUp.transform.parent.collider.enabled = true;
		}
		if (this.m_iCurPageNum == this.m_iPageTotalNum)
		{
			this.m_sprRollNext.color = new Color(0.56f, 0.56f, 0.56f, 1f);
			this.m_sprRollNext.transform.parent.collider.enabled = false;
		}
		else
		{
			this.m_sprRollNext.color = new Color(0.56f, 0.56f, 0.56f, 0f);
			this.m_sprRollNext.transform.parent.collider.enabled = true;
		}
	}

	/// <summary>
	/// Toggles the whole slot via the button's parent. A shown slot has its old price and discount
	/// price zeroed.
	/// </summary>
	private void ShowItem(ShopGoods goods, bool isShow)
	{
		goods.transform.parent.gameObject.SetActiveRecursively(isShow);
		if (isShow)
		{
			goods.m_iOldPrice = 0;
			goods.m_iDisPrice = 0;
		}
	}

	/// <summary>
	/// Opening is refused when the price alone exceeds the player's points (text 10069). It is also
	/// refused when the bag has no free slot, unless the goods m_Type is 3.
	/// </summary>
	public void ShowDealPanel(bool isShow, ShopGoods goods)
	{
		if (isShow)
		{
			if (goods != null && goods.m_iPrice > GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi)
			{
				ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10069), ScreenFlowWordMgr.WORD_TYPE.TYPE_NORMAL);
				return;
			}
			if (BagBroad.SurplusItemBroad() == 0 && goods.m_Type != 3)
			{
				ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(20005), ScreenFlowWordMgr.WORD_TYPE.TYPE_NORMAL);
				return;
			}
			// Setting m_Goods is what lets Update start checking the quantity. The count and field
			// both restart at 1.
			this.m_Goods = goods;
			this.m_lblGoodsName.text = string.Empty + this.m_Goods.m_sName;
			this.m_lblGoodsTotalMoney.text = this.m_Goods.m_iPrice.ToString();
			this.m_Input.mText = "1";
			this.m_Input.UpdateLabel();
			this.m_iGoodsNum = 1;
			// Goods with a server limit other than -1 lock the +, - and input colliders, so the
			// count stays at 1 from these controls.
			if (this.m_Goods.m_Serverlimit != -1)
			{
				this.m_sprJia.transform.parent.collider.enabled = false;
				this.m_sprJia.color = this.m_ColorGray;
				this.m_sprJian.transform.parent.collider.enabled = false;
				this.m_sprJian.color = this.m_ColorGray;
				this.m_Input.collider.enabled = false;
			}
			else
			{
				this.m_sprJia.transform.parent.collider.enabled = true;
				this.m_sprJia.alpha = 1f;
				this.m_sprJian.transform.parent.collider.enabled = true;
				this.m_sprJian.alpha = 1f;
				this.m_Input.collider.enabled = true;
			}
		}
		// Both opening and closing pass through here. ForbidOtherOperate blocks or unblocks other
		// input in step with the deal panel's visibility.
		ForbidOperate.Get().ForbidOtherOperate(this.m_goDealPanel, isShow, false);
		this.m_goDealPanel.SetActiveRecursively(isShow);
	}

	public AthleticsHonourBroad()
	{
	}

	public Transform m_AthleticsHonourScrollPanel;

	public Transform m_AthleticsModelPanel;

	public Transform m_AthleticsTopPanel;

	public Transform m_AthleticsTag;

	public Transform m_AthleticsCloseBtn;

	public Transform m_AthleticsDetailBtn;

	public GameObject m_AthleticsPlayerCellPrefab;

	public GameObject m_AthleticsMyselfCellPrefab;

	public GameObject m_PartnerCellPrefab;

	public GameObject m_ModelCellPrefab;

	public UITexture m_Texture;

	private GameObject m_ScrollPanelObj;

	private Vector3 m_tempV3;

	private GameObject m_JiangLiBut;

	private UISprite m_JiangLiButBg;

	private UISprite m_JiangLiText;

	private UISprite m_JingjichangHighlight;

	private UISlider m_JiangLiProgress;

	private UILabel m_JiangLiProgressLabel;

	private UILabel m_RemainTimeLabel;

	private int m_CostMoney;

	private int m_CostItemId;

	private string m_CostItemName;

	private ArrayList m_PlayerCellObjs;

	private ArrayList m_ModelButObjs;

	public AthleticsSceneType m_SceneType;

	public Transform m_AthleticsYuanqiPanel;

	private UISprite m_YuanqiHighlight;

	private UISprite m_sprRollNext;

	private UISprite m_sprRollUp;

	private Dictionary<int, List<DataShopGoods>> m_GoodsDictionary;

	private UILabel m_lblPageNum;

	private GameObject m_goDealPanel;

	private UILabel m_lblGoodsName;

	private UILabel m_lblGoodsNum;

	private UILabel m_lblGoodsTotalMoney;

	private UISprite m_sprICON;

	private UISprite m_sprJia;

	private UISprite m_sprJian;

	/// <summary>
	/// Set only by ShowDealPanel. Update does nothing while it is null.
	/// </summary>
	public ShopGoods m_Goods;

	/// <summary>
	/// A long holds the rising-price total so that large counts times price fit. Update writes it
	/// to the total label.
	/// </summary>
	private long m_i64totalMoney;

	public UIMeInput m_Input;

	private UILabel m_lblYuanBaoNum;

	private List<ShopGoods> m_ItemObjList = new List<ShopGoods>();

	private int m_iCurPageNum = 1;

	/// <summary>
	/// The number of goods per page, equal to the six slots built in YuanQiGoodsInit.
	/// </summary>
	private int m_iItemNum = 6;

	private int m_iPageTotalNum = 1;

	/// <summary>
	/// A per-frame copy of m_Goods.m_iPrice that Update makes before GetGoodsTotal reads it.
	/// </summary>
	private int mPrice;

	/// <summary>
	/// The current purchase count, kept at 1 or more by Update except when the points cap lowers it
	/// to 0.
	/// </summary>
	public int m_iGoodsNum = 1;

	private Color m_ColorNotSee = new Color(1f, 1f, 1f, 0f);

	private Color m_ColorCanSee = Color.white;

	private Color m_ColorGray = Color.gray;

	public UILabel m_lblZaizhe;

	private UILabel m_lblLingJiang;
}
