/*
 * Handles clicks on map-screen buttons: the public m_Function string, set per button, picks one
 * branch of OnClick. Branches close the map and tips panels, switch the world map view, travel to
 * scene 8100, or try to enter the scene held by MapTipsManager after checking level, remaining
 * entries and vim. When vim is short, a Popbox2Manager dialog gets UseJingLiDan or GoToShop as its
 * m_Function2 callback, so both take a bool to fit that slot. Awake must run before OnClick,
 * because every vim branch uses the item id that Awake reads from the globalconf table.
 */
using UnityEngine;
using System;

public class MapCommonButtonBroad : MonoBehaviour {
	
	#region Member
	/// <summary>
	/// Compared against fixed strings in OnClick; any other value makes a click do nothing.
	/// </summary>
	public string	m_Function;
	private UISprite m_Sprite;
	private int m_JingLiDanId;
	private	int	m_JingLiDanEffect;
	#endregion
	
	// Use this for initialization
	void Awake () {
		// Both values come from the Value column of globalconf; Convert.ToInt32 throws if an entry
		// is not numeric.
		m_JingLiDanId = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("jingLiHuiFuDaoJu","Value"));
		m_JingLiDanEffect = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("jingLiHuiFuDaoJuXiaoGuo","Value"));
	}
	void Start () {
		m_Sprite = gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void	OnClick()
	{
		if (m_Function == "close")
		{
			MapManager.Get().Show(false);
			MapTipsManager.Get().Show(false);
		}
		else if (m_Function == "maintown")
		{
			// Inside MAP_TYPE_MYHOME or MAP_TYPE_SHARE the change is immediate; elsewhere a dialog
			// is shown and ChangeMapMainTown runs as its m_Function2.
			if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE) // 玩家庄园里
			{
				ChangeMapMainTown(false);
			}
			else
			{
				string stext = GameUI.Get().GetDicText(10270);
				Deploy stConfirmMsgBoxInfo3 = new Deploy();
				stConfirmMsgBoxInfo3.m_bIsFoibidOtherOperate = true;
				stConfirmMsgBoxInfo3.m_bIsShowNotNotice = false;
				stConfirmMsgBoxInfo3.m_sLeftNotice = stext;
				stConfirmMsgBoxInfo3.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				stConfirmMsgBoxInfo3.m_sButText1 = GameUI.Get().GetDicText(25016);
				stConfirmMsgBoxInfo3.m_sButText2 = GameUI.Get().GetDicText(25017);
				stConfirmMsgBoxInfo3.m_Function2 = ChangeMapMainTown;
				Popbox2Manager.Get().Show(stConfirmMsgBoxInfo3, true);
			}
		}
		else if (m_Function == "tipsclose")
		{
			MapTipsManager.Get().Show(false);
		}
		else if (m_Function == "entermap")
		{
			// Mode is the index of the MapTipsBroad this button sits under, and it indexes
			// m_EnterTimes and GetEnterCost below.
			int mode = transform.parent.GetComponent<MapTipsBroad>().GetMode();
			if (!MapTipsManager.Get().m_Enterable)
			{
				ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10668), 1);
				return;
			}
			Table mapNametable = TableManager.Get().GetTableFrom("map_name");
			
			int scene_lv = Convert.ToInt32(mapNametable.GetIniData(MapTipsManager.Get().m_SceneId.ToString(), "enter_lv"));
			// Checks run in order: level, then entries, then vim. Entries block only when none
			// remain and yuanbao is also below the mode's cost, so with 0 entries and enough
			// yuanbao the flow still reaches the vim check.
			if(GameMain.m_sGameMain.m_Me.GetLevel() < scene_lv)
			{
				ScreenFlowWordMgr.Get().Add(10154);
			}
			else if (MapManager.Get().GetValidMap(MapTipsManager.Get().m_SceneId).m_EnterTimes[mode] <= 0 
				&& GameMain.m_sGameMain.m_Me.GetYuanBao() < MapManager.Get().GetEnterCost(mode))   // 次数不足
			{
				ScreenFlowWordMgr.Get().Add(10153);
			}
			else
			{
				int needJingLi =	Convert.ToInt32(GameUI.Get().GetGlobalText("fubenjinglizhi"));
				int vim = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
				if(vim < needJingLi)
				{
					// Owning the item leads to a dialog that uses it; lacking it leads to a dialog
					// that opens the shop.
					int jingLiDanCount = BagManager.Get().GetTypeItemCountInBag(m_JingLiDanId);
					if(jingLiDanCount > 0)//有精力回复道具 使用精力回复道具
					{
						string strTip = string.Format(GameUI.Get().GetDicText(26069), TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
						Deploy btipData3 = new Deploy();
						btipData3.m_bIsFoibidOtherOperate = true;
						btipData3.m_bIsShowNotNotice = false;
						btipData3.m_sLeftNotice = strTip;
						btipData3.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
						btipData3.m_sButText1 = GameUI.Get().GetDicText(25016);
						btipData3.m_sButText2 = GameUI.Get().GetDicText(25017);
						btipData3.m_Function2 = UseJingLiDan;
						Popbox2Manager.Get().Show(btipData3, true);
					}
					else//没精力回复道具 跳转打开兑换界面
					{
								string strTip = string.Format(GameUI.Get().GetDicText(26070), TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
								Deploy btipData3 = new Deploy();
								btipData3.m_bIsFoibidOtherOperate = true;
								btipData3.m_bIsShowNotNotice = false;
						btipData3.m_sLeftNotice = strTip;
								btipData3.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
								btipData3.m_sButText1 = GameUI.Get().GetDicText(25016);
								btipData3.m_sButText2 = GameUI.Get().GetDicText(25017);
						btipData3.m_Function2 = GoToShop;
								Popbox2Manager.Get().Show(btipData3, true);
					}
				}
				else
				{
					// The chosen mode is recorded on MapTipsManager before the scene change is
					// requested.
					MapTipsManager.Get().m_CurMode = mode;
					ChangeMap(MapTipsManager.Get().m_SceneId);
				}
			}
		}
		else if (m_Function == "worldmap")
		{
			MapManager.Get().Show(WorldMapType.WORLD_MAP);
		}
		else if (m_Function == "lunhui")
		{
			MapManager.Get().Show(WorldMapType.LUN_HUI);
		}
		else if(m_Function == "strength_jing") //精力消耗提示
		{
			int vim = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
			// The threshold here is the Phylimit1 column of the vip table row for the player's VIP
			// level; at or above it the click does nothing.
			string strVim = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(),"Phylimit1");
			if(vim < Convert.ToInt32(strVim))//要消耗的精力
			{
				//有精力回复道具 使用精力回复道具
				//没精力回复道具 跳转打开兑换界面
				int jingLiDanCount = BagManager.Get().GetTypeItemCountInBag(m_JingLiDanId);
				if(jingLiDanCount > 0)
				{
					// Unlike entermap, the item is used at once without a dialog; the bool's
					// default lets it be called with no argument.
					UseJingLiDan();
				}
				else
				{
					string strTip = string.Format(GameUI.Get().GetDicText(26071), TableManager.Get().GetTableFrom("item_main").GetIniData(m_JingLiDanId.ToString(), "name"));
					Deploy btipData3 = new Deploy();
					btipData3.m_bIsFoibidOtherOperate = true;
					btipData3.m_bIsShowNotNotice = false;
					btipData3.m_sLeftNotice = strTip;
					btipData3.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
					btipData3.m_sButText1 = GameUI.Get().GetDicText(25016);
					btipData3.m_sButText2 = GameUI.Get().GetDicText(25017);
					btipData3.m_Function2 = GoToShop;
					Popbox2Manager.Get().Show(btipData3, true);
				}
			}
			else
			{
				return;
			}
		}
	}
	
	void	UseJingLiDan(bool b = false)
	{
		BagManager.Get().UseItemById(m_JingLiDanId);
	}
	
	void	GoToShop(bool b = false)
	{
		ShopManager.Get().Show(true,EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
	}
	
	/// <summary>
	/// With a transport present, the player first walks to it and the scene request is sent from
	/// the arrival callback with sceneId; without one the request goes out at once. In both cases
	/// the pending new task on MapManager is cleared and both panels close immediately, not on
	/// arrival.
	/// </summary>
	void	ChangeMap(int sceneId)
	{
		if (GameMain.m_sGameMain.m_Transport != null)
		{
			TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
			GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(),
				new ObjMonster.OnArriveFunc(id => GameMain.m_sGameMain.RequestChangeScene(id)), sceneId);
		}
		else
		{
			GameMain.m_sGameMain.RequestChangeScene(sceneId);
		}

		TaskTrackSection section = MapManager.Get().GetNewTask();
		if (section!=null)
		{
			MapManager.Get().SetNewTask(null);
		}

		MapManager.Get().Show(false);
		MapTipsManager.Get().Show(false);
	}
	
	void	ChangeMapMainTown(bool b = false)
	{
		GameMain.m_sGameMain.RequestChangeScene(8100);
		MapManager.Get().Show(false);
	}
}
