/*
 * Handles clicks from the buttons on the main game screen. One MonoBehaviour is attached to many
 * button objects, and OnClick switches on the object's name to pick a handler. Most handlers do
 * one of three things: open a panel through a manager's Get() singleton, send a request message,
 * or check the current map type and show a flowing notice instead. Confirmation dialogs go through
 * Popbox2Manager with a Deploy, and its button callbacks (CancelExit, Exits, ChangePlayerId,
 * BatiFinish, the GoTo methods) do the real work when the player confirms. Several handlers are
 * public static and need no instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using StepData;
public class MainButton : MonoBehaviour
{
	/// <summary>
	/// Static table from button object names (the same strings OnClick switches on) to one integer
	/// each. It is shared by every MainButton instance because it is static. The indexer throws
	/// KeyNotFoundException for a name that is not a key, so use TryGetValue when a name may be
	/// absent.
	/// </summary>
	static Dictionary<string, int> cx = new Dictionary<string, int>{
		{"But(1online)", 12},
		{"But(2login)", 26},
		{"But(3huodong)", 40},
		{"But(7xianyu)", 54},
		{"But(5zhaomu)", 68},
		{"But(6boyi)", 82},
		{"But(6lixianJingji)", 67},
		{"But(dinghaishenzhen)", 55},
		{"But(8paihangbang)", 82},
		{"But(10knapsack)", 79},
		{"But(8chongzhituisong)", 79},
		{"But(11moreapp)", 97},
		{"But(5qiandao)", 53},
		{"But(dazuo)", 66},
		{"Button(leijilogin)", 45},
		{"Button(lianxulogin)", 60},
		{"Button(set)", 16},
		{"Button(Chang)", 55},
		{"Button(email)", 54},
		{"But(4Bati)", 67},
		{"Button(Chat)", 82},
		{"Button(autoBattle)", 39},
		{"Button(followBattle)", 58},
		{"Button(qunou)", 78},
		{"Button(searchRole)", 97},
		{"Button(yin)", 17},
		{"Button(xiao)", 36},
		{"Button(sound)", 55},
		{"Button(map)", 75},
		{"Button(search)", 93},
		{"But(ShouChong)", 92},
		{"But(yonghuzhogxin)", 79},
		{"Button(Email)", 5},
		{"Button(kaiguan)", 53},
		{"But(1role)", 31},
		{"But(2bag)", 49},
		{"But(3skill)", 66},
		{"But(4lead)", 85},
        {"But(5chibang)", 85},
		{"But(6friend)", 26},
		{"But(6zhuling)", 45},
		{"But(7shop)", 66},
		{"But(8fabao)", 86},
		{"But(9set)", 107},
		{"Button(0qicheng)", 38},
		{"Button(1guaji)", 57},
		{"Button(2shangdian)", 75},
		{"Button(3huodong)", 94},
		{"Button(4chubing)", 30},
		{"Button(5task)", 49},
		{"But(huobanbiaoqing)", 52},
		{"But(youjian)",71},
		{"But(shezhi)", 90},
		{"But(shangfang)", 12},
		{"But(1di)", 31},
		{"But(2tian)", 51},
		{"But(3shou)", 71},
		{"But(4reMenHuoDong)", 91},
		{"But(rshuoyafuhuo)", 91},
		{"Button(lun1)", 52},
		{"Button(lun2)",72},
		{"Button(you)", 95},
		{"Button(<)", 1023},
		{"Button(challenge)", 21},
		{"Button(per)", 34},
		{"Button(enterscene)", 35},
		{"Button(xianlu1)", 5},
		{"Button(xianlu2)", 5},
		{"Button(xianlu3)", 5},
		{"Button(xianlu4)", 5},
		{"Button(xianlu5)", 5},
		{"Button(xianlu6)", 5},
		{"Button(xianlu7)", 5},
		{"Button(jiangyuanghua)", 33},
		{"Button(restart)",32},
		{"Button(previous)",5},
	};
	/// <summary>
	/// Companion table keyed the same way as cx. Its key set is not identical to cx, so a name
	/// found in one table may be missing from the other.
	/// </summary>
	static Dictionary<string, int> cy = new Dictionary<string, int>{
		{"But(1online)", 5},
		{"But(2login)", 5},
		{"But(3huodong)", 5},
		{"But(7xianyu)", 5},
		{"But(5zhaomu)", 5},
		{"But(6boyi)",5},
		{"But(6lixianJingji)",47},
		{"But(dinghaishenzhen)",47},
		{"But(8paihangbang)", 5},
		{"But(10knapsack)", 47},
		{"But(8chongzhituisong)",29},
		{"But(11moreapp)", 47},
		{"But(5qiandao)",47},
		{"But(dazuo)",5},
		{"Button(leijilogin)", 29},
		{"Button(lianxulogin)", 29},
		{"Button(set)", 29},
		{"Button(Chang)", 29},
		{"Button(email)",29},
		{"But(4Bati)",5},
		{"Button(Chat)",47},
		{"Button(fight)", 29},
		{"Button(autoBattle)", 94},
		{"Button(followBattle)",74},
		{"Button(qunou)",53},
		{"Button(searchRole)",32},
		{"Button(yin)", 115},
		{"Button(xiao)", 108},
		{"Button(sound)",104},
		{"Button(map)", 101},
		{"Button(search)",97},
		{"But(ShouChong)",94},
		{"But(yonghuzhogxin)",47},
		{"Button(Email)",30},
		{"Button(kaiguan)",5},
		{"But(1role)",91},
		{"But(2bag)", 91},
		{"But(3skill)", 91},
		{"But(4lead)", 91},
		{"But(5chibang)", 91},
		{"But(6friend)", 79},
		{"But(6zhuling)",84},
		{"But(7shop)", 75},
		{"But(8fabao)", 69},
		{"But(9set)", 63},
		{"Button(0qicheng)", 52},
		{"Button(1guaji)", 52},
		{"Button(2shangdian)", 52},
		{"Button(3huodong)", 52},
		{"Button(4chubing)", 35},
		{"Button(5task)", 35},
		{"But(huobanbiaoqing)",5},
		{"But(youjian)",5},
		{"But(shezhi)", 5},
		{"But(shangfang)", 10},
		{"But(1di)",15},
		{"But(2tian)",15},
		{"But(3shou)",15},
		{"But(4reMenHuoDong)", 15},
		{"But(rshuoyafuhuo)", 15},
		{"Button(lun1)", 36},
		{"Button(lun2)",36},
		{"Button(you)",34},
		{"Button(<)", 5},
		{"Button(challenge)", 24},
		{"Button(per)", 30},
		{"Button(enterscene)", 110},
		{"Button(xianlu1)", 19},
		{"Button(xianlu2)", 74},
		{"Button(xianlu3)", 105},
		{"Button(xianlu4)", 140},
		{"Button(xianlu5)", 175},
		{"Button(xianlu6)", 210},
		{"Button(xianlu7)", 243},
		{"Button(jiangyuanghua)",188},
		{"Button(restart)",185},
		{"Button(previous)",185},
		}; 
	/// <summary>
	/// Set to true when the cumulative-login board is opened from ButLeiJiLogin. This class never
	/// resets it, so whoever reads it elsewhere must clear it.
	/// </summary>
	public static bool IsClick = false;
	void Start ()
	{

	}
	void Update () 
	{
	}
	/// <summary>
	/// Chooses the action only from gameObject.name. Renaming a button object in the scene, or
	/// attaching this component to an object whose name matches no case, makes the click do
	/// nothing, with no error.
	/// </summary>
	void OnClick()
	{
		switch (gameObject.name) {
		case "But(1online)":
			ButOnline();
			break;
		case "But(2login)":
			ButLogin();
			break;
		case "But(3huodong)":
			ButHuodong();
			break;
		case "But(7xianyu)":
			ButGodRegion();
			break;
		case "But(5zhaomu)":
			ButZhaoMu();
			break;
		case "But(6boyi)":
			ButBoyi();
			break;
		case "But(6lixianJingji)":
			ButPaiHangBang ();
			break;
		case "But(8paihangbang)": 
			ButPaiHangBang8();
			break;
		case "But(3dazuo)": 
			ButDazuo();
			break;
		case "But(5qiandao)": 
			QianDao();
			break;
		case "But(8chongzhituisong)":
			ChongZhiTuiSong ();
			break;
		case "But(4Bati)":
			ButBati ();
			break;
		case "Button(leijilogin)":
			ButLeiJiLogin ();
			break;
		case "Button(lianxulogin)":
			ButLianXuLogin ();
			break;
		case "Button(Kaifuhudong)":
			ButOpenActivity();
			break;
		case "But(1role)":
			ButRole();
			break;
		case "But(2bag)":
			ButBag ();
			break;
		case "But(3skill)":
			ButSkill();
			break;
		case "But(4lead)":
			ButPartner();
			break;
		case "But(5chibang)":
			ButChiBang ();
			break;
		case "But(6friend)":
			ButFriend();
			break;
		case "But(7shop)":
			ButShop();
			break;
		case "But(8fabao)":
			ButFaBao();
			break;
		case "But(9set)":
			ButSetting();
			break;
		case "Button(Email)":
			ButEmail();
			break;
       		case "But(dinghaishenzhen)":
			ButDingHaiShenZhen();
			break;
		case "Button(kaiguan)":
			ButFunctionKaiGuan();
			break;
		case "But(6zhuling)":
			ButZhuLing();
			break;
		case "Button(0qicheng)":
			ButQiCheng();
			break;
		case "Button(1guaji)":
			ButGuaQi();
			break;
		case "Button(4chubing)":
			ButChuBing ();
			break;
		case "Button(5task)":
			ButTask ();
			break;
		case "Button(sound)":
			ButSound();
			break;
		case "Button(xiao)":
			ButShadow();
			break;
		case "Button(map)":
			ButMap();
			break;
		case "Button(yin)":
			ButShowOthers();
			break;
		case "Button(Chang)":
			ButChang();
			break;
		case "Button(search)":
			ButSearch();
			break;
		case "Button(autoBattle)":
			AutoBattle();
			break;
		case "Button(followBattle)":
			FollowBattle();
			break;
		case "Button(qunou)":
			QunOu();
			break;
		case "Button(Chat)":
			ButChat();
			break;
		case "Button(1di)":
			ButHell();
			break;
		case "Button(2tian)":
			ButWelkin ();
			break;
		case "Button(3shou)":
			ButShou();
			break;
		case "Button(email)":
			ButEmail();
			break;
		case "Button(lun1)":
			// lun1 and lun2 share one handler and differ only in the index passed: 0 for the
			// first, 1 for the second.
			ButLun(0);
			break;
		case "Button(lun2)":
			ButLun(1);
			break;
		case "Button(you)":
			ButYou();
			break;
		case "But(ShouChong)":
			ButShouChong();
			break;
		case "Button(<)":
			// The board is optional. Without it, this button does nothing.
			if(MainManager.Get().m_Broad != null)
				MainManager.Get ().m_Broad.SetHideRightButs ();
			break;
		case "Button(challenge)":
			ButAcceptSerChallenge();
			break;
		case "But(yonghuzhogxin)":
		{

			// Some login channels have their own user-center or quit screen and return right away.
			// Every other channel falls through to the generic exit confirmation.
			if(LoginData.m_LoginType == Login_Type.a_s__xm)
			{
				XiaoMiSDK.openEntrancePage();
				return ;
			}
			else if(LoginData.m_LoginType == Login_Type.ios__dj)
			{
				DJGamePlatform.enterUserCenter();
				return ;
			}
			else if(LoginData.m_LoginType == Login_Type.agsqytw || LoginData.m_LoginType == Login_Type.a_sqytw)//显示退出界面
			{
				QuitGameManager.Get().Show(true);
				return;
			}
			ShowExitTipPanel();
			break;
		}

		}
	}

	/// <summary>
	/// Does nothing until GameUI reports InitOK, so an early click shows no dialog. The notice text
	/// depends on the login channel: the five listed channel types share one text, and all others
	/// use a second one.
	/// </summary>
	public static void ShowExitTipPanel()
	{
		if(GameUI.Get().InitOK)
		{
			int textId = 0;
			switch(LoginData.m_LoginType)
			{
			case Login_Type.a_s__qy:
			case Login_Type.a_s__xm:
			case Login_Type.a_sqytw:
			case Login_Type.agsqytw:
			case Login_Type.a_sbdyx:
				textId = 10359;
				break;
			default:
				textId = 12574;
				break;
			}
			Deploy exitGameDisc = new Deploy();
			exitGameDisc.m_bIsFoibidOtherOperate = true;			//屏蔽其他按键操作					
			exitGameDisc.m_sCenterNotice = GameUI.Get().GetDicText(textId);
			exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL; 
			exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);	
			exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(25017);	
			// Only the second button gets a callback. The first button has no Function1 here, so
			// what it does is left to Popbox2Manager's default.
			exitGameDisc.m_Function2 = ChangePlayerId;
			Popbox2Manager.Get().Show(exitGameDisc,true);
		}
	}
	/// <summary>
	/// The bool from the popup is ignored. What happens depends only on LoginData.m_LoginType. Some
	/// channels call their SDK's account switch or logout. The three QY types reload login and then
	/// quit. Any type not listed quits the game.
	/// </summary>
	public static void ChangePlayerId(bool param)
	{
		switch(LoginData.m_LoginType)
		{
		case Login_Type.IOS__91:
			Connect91.Enter91();
			break;
		case Login_Type.IOS__PP:
			PPAppPlatformBonjour.EnterPlatform();
			break;
		case Login_Type.ias__qy:
		case Login_Type.iasqytw:
		case Login_Type.IOS__QY:
			GamePluginBonjour.rloadLogin();
			GameClient.QuitGame();
			break;
		case Login_Type.a_s360_:
			QHSDK.switchAccount(true, true);
			break;
		case Login_Type.a_s__uc:
			UCGameSdk.destroyFloatButton();
			UCGameSdk.logout();
			UCGameSdk.exitSDK();
			break;
		case Login_Type.a_s__dj:
			DJGameSDK.userCenterSDK();
			break;
		case Login_Type.ios__dj:
			DJGamePlatform.switchAccount();
			break;
		default:
			GameClient.QuitGame();
			break;
		}
	}
	void ButAcceptSerChallenge()
	{
		// The outer test catches four blocked map types. Inside, sky is checked first, so its
		// notice wins. The battleground pair gets 34038 and teamwork gets 26053. Only when none of
		// the four applies is the challenge passed on to the main board, and only if that board
		// exists.
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
		   GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY || 
		   GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
			{
				ScreenFlowWordMgr.Get().Add(34016);
				return ;
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
			        GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
				ScreenFlowWordMgr.Get().Add(34038);
				return ;
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
			{
				ScreenFlowWordMgr.Get().Add(26053);
				return ;
			}
		}
		else
		{
			if(MainManager.Get().m_Broad != null)
			{
				MainManager.Get().m_Broad.AcceptSerChallenge ();
			}
		}
		
	}
	void OnSelectionChange (string name)
	{
		// Maps "xian1".."xian7" to line ids 1..7; for example, "xian3" sends m_LineId = 3. Any
		// other name leaves i at 0, and the request is still sent with line id 0.
		int i = 0;
		switch(name)
		{
		case "xian1":
			i = 1;
			break;
		case "xian2":
			i = 2;
			break;
		case "xian3":
			i = 3;
			break;
		case "xian4":
			i = 4;
			break;
		case "xian5":
			i = 5;
			break;
		case "xian6":
			i = 6;
			break;
		case "xian7":
			i = 7;
			break;
		}
		SendEnterLine c = new SendEnterLine();
		c.m_LineId = i;
		c.Send();
	}
	void ButSetting()
	{
		// Uses the same panel as ButSearch: both open NewComerHelperManager.
		NewComerHelperManager.Get().Show(true);
	}
	void ButEmail()
	{
		MailBoxBoardManager.Get().Show(true);
	}

	void ButOnline()
	{
		OnLineAwardResultMsg c = new OnLineAwardResultMsg();
		c.Send();
	}

	void ButLogin()
	{
		SeReNM_LOGIN_REWARD c = new SeReNM_LOGIN_REWARD();
		// errcode is set to 0 explicitly before sending. The online-award request just above sends
		// a fresh message with no fields set.
		c.errcode = 0;
		c.Send ();
	}
	void ButHuodong()
	{
		// Same pattern as several handlers below: if the main board exists, stop its attention
		// animation for this entry, then open the panel. The panel opens even when the board is
		// null.
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseHuodongAnimation();
		}
		ActivityYYNewManager.Get().Show(true);
	}
	void ButFunctionKaiGuan()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.SetHideButs();
		}
	}

	void ButZhuLing ()
	{
		ZhulingBroadManager.Get ().Show(true);
	}
	void ButDingHaiShenZhen()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseDingHaiShenZhenAnimation();
		}
		DingHaiShenZhenManager.Get().Show(true);
	}
	/// <summary>
	/// Map types are checked in order and the first match wins. The six listed types show 34039,
	/// teamwork shows 26053, and only other maps open the god-region board on its default tag.
	/// </summary>
	public static void ButGodRegion()
	{	
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
			return ;
		}
		else
		{
			GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_DEFAULT);
		}
	}
	void ButChiBang()
	{
		WingManager.Get().Show (true);
	}
	void ButBoyi()
	{

	}

	public static void ButPaiHangBang()
	{
		// Gated by AthleticsEnable. When it is off, notice 10616 is shown and the panel stays
		// closed.
		if (AthleticsHonourManager.AthleticsEnable()) {
			AthleticsHonourManager.Get().Show(true);
		} else {
			ScreenFlowWordMgr.Get().Add(10616);
		}
	}

	void ButPaiHangBang8()
	{
		HonourManager.Get().Show(true);
	}

	void QianDao()
	{
		EverydayQianDaoManager.Get().Show(true);
	}

	void ChongZhiTuiSong()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseHaoLiAnimation();
		}
		HaoLiSongBuTingManager.Get().Show(true);
	}

	void ButDazuo()
	{
		// The refusal text is fetched once and used twice, so the flowing notice and the system
		// chat line always show the same string.
		if(ObjManager.Get().IsDaZuoAble())
		{
			SeReZazenBeginMsg k2 = new SeReZazenBeginMsg();
			k2.Send();
		}
		else{
			string fs = GameUI.Get().GetDicText(34045);
			ScreenFlowWordMgr.Get().Add(fs, 0);
			ChatManager.Get().AddSysText(fs);
		}
	}
	void ButRole()
	{
		RoleManager.Get().Show ();
	}
	void ButBag()
	{
		BagManager.Get ().Show();
	}
	void ButSkill()
	{
		// The tag must be set before Show, so the skill board opens on the FALI tab rather than on
		// whatever tab was last stored.
		SkillManager.Get ().m_tag = SkillBoardTag.FALI;
		SkillManager.Get().Show();
	}
	void ButLeiJiLogin()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseLeiJiDengLuAnimation();
		}
		LeiJiLoginManager.Get().Show(true);
		IsClick = true;
	}

	public static void ButLianXuLogin()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseManManXiXingLuAnimation();
		}
		// The unlock level comes from the global text "westwalkopenlevel" through int.Parse, which
		// throws if the text is not an integer. For example, with an open level of 30, a level-29
		// player gets notice 10497, while a level-30 player passes, because the test is strictly
		// less than.
		if(GameMain.m_sGameMain.m_Me.GetLevel() < int.Parse (GameUI.Get().GetGlobalText("westwalkopenlevel")))
		{
			ScreenFlowWordMgr.Get().Add (10497);
		}
		else
		{
			// No board is opened here. The state request is sent and
			// RoadToWestBoardManager.clickToShow is raised right after, in the same call.
			SendREQUESTSERIESLOGINSTATE c = new SendREQUESTSERIESLOGINSTATE();
			c.Send ();
			RoadToWestBoardManager.clickToShow = true;
		}
	}

	public void ButOpenActivity()
	{
		OpenActivityManager.Get().Show(true);
	}

	public static void ButPartner()
	{
		// Each blocked map type has its own notice, tested in order, and the first match returns.
		// GUARDWAR is tested through m_CurMapType while the others use GetMapType(). The partner
		// board opens only when no branch matches.
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{
			ScreenFlowWordMgr.Get().Add(20024);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			ScreenFlowWordMgr.Get().Add(34042);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
			return ;
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else
		{
			GeneralManager.Get().Show(true, EM_OPENTYPE.OPEN_NORMAL);
		}
	}
	
	void ButBangpai()
	{

	}
	void ButFriend()
	{
		FriendManager.Get().FriendView();
	}

	void ButShop()
	{
		ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_HOTSALE);
	}
	void ButFaBao()
	{

		// Same blocked-map chain as ButPartner. On an allowed map, the treasure board opens only
		// when m_openFaBao is 1; any other value leaves the click with no effect and no notice.
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{
			ScreenFlowWordMgr.Get().Add(20024);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
		{
			ScreenFlowWordMgr.Get().Add(34042);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
			return ;
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
			return ;
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.m_Me.m_PlayerData.m_openFaBao == 1)
		{
			FaBaoManager.Get().Show(true);
		}
	}

	void ButTask()
	{

	}
	void ButChat()
	{
		ChatManager.Get().Show(true);
	}
	void ButQiCheng()
	{
		RideManager.Get ().Show();
	}
	void ButChuBing()
	{		
		// The sky map is exempt from the CanLeaveMap test. There the player may always go on to
		// the confirmation below, even if CanLeaveMap is false.
		if(!GameMain.m_sGameMain.m_Me.CanLeaveMap() && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(10077);


		}
		else
		{
			// The destination is the same for every map type, but the path differs. Plot,
			// dan-house and teamwork ask with a left-side notice. Hell, sky and guard war ask with
			// their own center notice. Home requests scene 8100 directly with false as the second
			// argument. Any other map calls Exits(true) with no dialog.
			if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
			   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
			{
				Deploy exitGameDisc = new Deploy();
				exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				exitGameDisc.m_Function1 = CancelExit;
				exitGameDisc.m_Function2 = Exits;
				exitGameDisc.m_iButtonWordCnt = 2;
				exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);
				exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(10078);
				exitGameDisc.m_sLeftNotice = GameUI.Get().GetDicText(10270);
				Popbox2Manager.Get().Show(exitGameDisc, true);
			
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
			{
				GameMain.m_sGameMain.RequestChangeScene(8100 , false);
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
			{
				Deploy exitGameDisc = new Deploy();
				exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				exitGameDisc.m_Function1 = CancelExit;
				exitGameDisc.m_Function2 = Exits;
				exitGameDisc.m_iButtonWordCnt = 2;
				exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);
				exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(10078);
				exitGameDisc.m_sCenterNotice = GameUI.Get().GetDicText(41032);
				Popbox2Manager.Get().Show(exitGameDisc, true);
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
			{
				Deploy exitGameDisc = new Deploy();
				exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				exitGameDisc.m_Function1 = CancelExit;
				exitGameDisc.m_Function2 = Exits;
				exitGameDisc.m_iButtonWordCnt = 2;
				exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);
				exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(10078);
				exitGameDisc.m_sCenterNotice = GameUI.Get().GetDicText(12540);
				Popbox2Manager.Get().Show(exitGameDisc, true);
			}
			else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
			{
				Deploy exitGameDisc = new Deploy();
				exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				exitGameDisc.m_Function1 = CancelExit;
				exitGameDisc.m_Function2 = Exits;
				exitGameDisc.m_iButtonWordCnt = 2;
				exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);
				exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(10078);
				exitGameDisc.m_sCenterNotice = GameUI.Get().GetDicText(12626);
				Popbox2Manager.Get().Show(exitGameDisc, true);
			}
			else
			{
				Exits(true);
			}

		}

	}
	/// <summary>
	/// Called from the dialog's confirm button, possibly some time after the dialog opened. For
	/// that reason it repeats the leave test (again exempting sky) before requesting scene 8100
	/// with true. The bool argument is ignored.
	/// </summary>
	void Exits(bool s)
	{
		if(!GameMain.m_sGameMain.m_Me.CanLeaveMap() && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SKY) {
			ScreenFlowWordMgr.Get().Add(10077);
			return;
		}
		GameMain.m_sGameMain.RequestChangeScene(8100 , true);
		// Closes the confirmation dialog only when its board exists, because the no-dialog path
		// also ends here.
		if(Popbox2Manager.Get().m_broad != null)
		{
			Popbox2Manager.Get().Show(false);
		}
	}
	/// <summary>
	/// Static so that static handlers such as ButXiuliangchang can assign it as a Deploy callback.
	/// An instance method cannot be named from a static context.
	/// </summary>
	static void CancelExit(bool fa)
	{
		Popbox2Manager.Get().Show(false);
		
	}


	void ButGuaQi()
	{
		if(LunHuiShiLianPrepareManager.Get().m_isOpen)
		{
			ScreenFlowWordMgr.Get().Add(10575);
		}
		else
		{
			// The toggle runs first, so m_bGuaji read below is already the new state. If
			// auto-fighting has just turned off, the player stops moving. The guaji task id is
			// reset to 0 whichever way the toggle went.
			GuajiManager.Get().ChangeGuajiStata ();
			if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
			{
				GuajiManager.m_CurGuaJiType = GuajiManager.EGuaJiType.DanLuShouWei;
			}
			if(!GuajiManager.Get().m_bGuaji)
			{
				GameMain.m_sGameMain.m_Me.StopMoving();
			}
			WindowTaskManager.Get().m_guajiTaskId = 0;
		}
	}
	void ButZhaoMu()
	{
		WishPoolManager.Get().ShowScene(true, 2);
	}

	/// <summary>
	/// Unlike ButChuBing, there is no sky exemption from CanLeaveMap, and all map checks use
	/// GetMapType(). Plot and dan house ask for confirmation. Blocked types get their notices. Home
	/// does nothing. Any other map goes straight to GoToXiulianchang.
	/// </summary>
	public static void ButXiuliangchang()
	{
		if(!GameMain.m_sGameMain.m_Me.CanLeaveMap())
		{
			ScreenFlowWordMgr.Get().Add(10077);
		}
		else
		{
			if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_PLOT ||
			   GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
			{
				Deploy exitGameDisc = new Deploy();
				exitGameDisc.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				exitGameDisc.m_Function1 = CancelExit;
				exitGameDisc.m_Function2 = GoToXiulianchang;
				exitGameDisc.m_iButtonWordCnt = 2;
				exitGameDisc.m_sButText1 = GameUI.Get().GetDicText(25016);
				exitGameDisc.m_sButText2 = GameUI.Get().GetDicText(10078);
				exitGameDisc.m_sLeftNotice = GameUI.Get().GetDicText(10270);
				Popbox2Manager.Get().Show(exitGameDisc, true);
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
			{
				ScreenFlowWordMgr.Get().Add(34040);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
				ScreenFlowWordMgr.Get().Add(34041);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
			{
				ScreenFlowWordMgr.Get().Add(34016);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_HELL)
			{
				ScreenFlowWordMgr.Get().Add(34042);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
			{
				ScreenFlowWordMgr.Get().Add(26053);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
			{
				ScreenFlowWordMgr.Get().Add(34039);
				return ;
			}
			else if(GameMain.m_sGameMain.GetMapType() != BP_MAP_TYPE.MAP_TYPE_MYHOME)
			{
				GoToXiulianchang(true);
			}
		}
	}
	/// <summary>
	/// Static so it can be a callback from the static ButXiuliangchang. It ignores its bool and
	/// sends a scene-change message for 9001, rather than going through RequestChangeScene as Exits
	/// does.
	/// </summary>
	static void GoToXiulianchang(bool s)
	{
		SendChangeSceneMsg changeScene = new SendChangeSceneMsg();
		changeScene.m_SceneID = 9001;
		changeScene.Send();
	}

	void ButSound()
	{

	}
	void ButShadow()
	{

	}
	void ButMap()
	{
		// The world map opens only when the current map type is SHARE. Every other type gets a
		// notice, and 12539 covers any type not listed.
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
		{
			MapManager.Get().Show(true);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34040);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
		{
			ScreenFlowWordMgr.Get().Add(34041);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			ScreenFlowWordMgr.Get().Add(34016);
		}
		else if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
		}
		else
		{
			
			ScreenFlowWordMgr.Get().Add(12539);
		}
	}

	void ButSearch()
	{
		NewComerHelperManager.Get().Show(true);
	}

	void ButShowOthers()
	{
	}
	// The mini-map of the scene, on and off; the role's mark is added as on a scene entry.
	void ButChang()
	{
		// Show is called before ChangeOtherPlayerData, so the player's own data is applied after
		// the mini-map's Show call.
		MiniMapManager.Get().Show();
		MiniMapManager.Get().ChangeOtherPlayerData(GameMain.m_sGameMain.m_Me);
	}

	void AutoBattle()
	{
		// AutoBattle, FollowBattle and QunOu send the same message type and differ only in
		// m_byTactic: FollowBattle sends 1, AutoBattle sends 2, QunOu sends 3.
		SendChangeBattleTacticMsg msg = new SendChangeBattleTacticMsg();
		msg.m_byTactic = 2;
		msg.Send();
	}

	void FollowBattle()
	{
		SendChangeBattleTacticMsg msg = new SendChangeBattleTacticMsg();
		msg.m_byTactic = 1;
		msg.Send();
	}

	void QunOu()
	{
		SendChangeBattleTacticMsg msg = new SendChangeBattleTacticMsg();
		msg.m_byTactic = 3;
		msg.Send();
	}

	void ButShouChong()
	{
		if(MainManager.Get().m_Broad != null)
		{
			MainManager.Get().m_Broad.CloseShouchongAnimation();
		}
		// Opens the combined board directly on its VIP tab.
		VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
	}
	void ButBati()
	{
		// The cost is read from the globalconf table (key heavenPalaceBatiCost, column Value) and
		// converted with Convert.ToInt32, which throws on non-numeric text. It is then inserted
		// into text 12566 through String.Format.
		int bati =  System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("heavenPalaceBatiCost", "Value"));
		Deploy batiButton = new Deploy();
		batiButton.m_bIsFoibidOtherOperate = true;
		batiButton.m_sLeftNotice = System.String.Format( GameUI.Get().GetDicText(12566),bati);
		batiButton.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		batiButton.m_sButText1 = GameUI.Get().GetDicText(25016);
		batiButton.m_sButText2 = GameUI.Get().GetDicText(25017);
		batiButton.m_Function2 = BatiFinish;
		Popbox2Manager.Get().Show(batiButton,true);
	}
	/// <summary>
	/// Re-reads the cost when the player confirms, instead of reusing the value shown in the
	/// dialog, so a table change in between is honoured. For example, with a cost of 50, 49 yuanbao
	/// shows the shortage notice, while 50 sends the buff request.
	/// </summary>
	void BatiFinish(bool b = false)
	{
		int bati =  System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("heavenPalaceBatiCost", "Value"));
		if(GameMain.m_sGameMain.m_Me.GetYuanBao() < bati)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
		else
		{
			SeReAddBatiBuff batiBuff = new SeReAddBatiBuff();
			batiBuff.Send();
		}
	}
	void ButHell()
	{	

		
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
			return ;
		}
		else{			
			// The open tag must be set before Show, so the god-region board opens on the hell tab.
			GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_HELL;	
			GodRegionManager.Get().Show(true);	
			HellHuoDongManager.Get().m_IsClick = true;
			MainManager.Get().SetHell();
		}
	}
	void GoToHellNpc(bool b = false)
	{
		int mapID = MapManager.Get().GetMainTownID();
		// When the main town id is 1001, nothing is done.
		if(mapID == 1001)
		{
			return ;
		}

		// If the player already stands in scene 1101, 1003 or 1201, that scene becomes the target
		// instead of the main town. For example, a player in 1003 walks within 1003.
		if(GameMain.m_sGameMain.m_CurSceneID == 1101 ||
		   GameMain.m_sGameMain.m_CurSceneID == 1003 ||
		   GameMain.m_sGameMain.m_CurSceneID == 1201)
		{
			mapID = GameMain.m_sGameMain.m_CurSceneID;
		}
		// The new GoAndTalk is not stored anywhere; creating it with a map id and an NPC id is the
		// whole action.
		new GoAndTalk(mapID, 21003026);
	}
	
	void ButWelkin()
	{
		if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
		{
			ScreenFlowWordMgr.Get().Add(34039);
			return ;
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
		{
			ScreenFlowWordMgr.Get().Add(26053);
			return ;
		}
		else{
			// Both tags are set before Show, so the god-region board opens on the sky tab with the
			// cover view selected.
			SkyActivityCoverManager.Get().m_tag = SkyActivityTag.COVER;
			GodRegionManager.Get().m_openTag = EMGODREGIONTAG.TAG_SKY;
			GodRegionManager.Get().Show(true);
			if(SkyActivityCoverManager.Get().m_Data.m_timetype == 1)//活动中
			{
				MainManager.Get().b_skyClick = true;
			}
		}
	}
	void GoToSkyNpc(bool b = false)
	{
		if(SkyActivityCoverManager.Get().m_Data.m_timetype == 1)//活动中
		{
			MainManager.Get().b_skyClick = true;
		}
		// SetSky and the b_skyClick update run before the 1001 early return, so they take effect
		// even when no walk is started.
		MainManager.Get().SetSky();
		int mapID = MapManager.Get().GetMainTownID();
		if(mapID == 1001)
		{
			return ;
		}
		if(GameMain.m_sGameMain.m_CurSceneID == 1101 ||
		   GameMain.m_sGameMain.m_CurSceneID == 1003 ||
		   GameMain.m_sGameMain.m_CurSceneID == 1201)
		{
			mapID = GameMain.m_sGameMain.m_CurSceneID;
		}
		new GoAndTalk(mapID, 21003025);
	}
	void ButShou()
	{
		// Plot maps confirm with a left notice, while hell and sky confirm with center notice
		// 12542. On other maps the walk starts at once, except in the dan house, where the click
		// does nothing.
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT)
		{
			Deploy dan = new Deploy();
			dan.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			dan.m_Function1 = CancelExit;
			dan.m_Function2 = GoToDanNpc;
			dan.m_iButtonWordCnt = 2;
			dan.m_sButText1 = GameUI.Get().GetDicText(25016);
			dan.m_sButText2 = GameUI.Get().GetDicText(10078);
			dan.m_sLeftNotice = GameUI.Get().GetDicText(10270);
			Popbox2Manager.Get().Show(dan, true);
		}
		else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
		   GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
		{
			Deploy dan = new Deploy();
			dan.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			dan.m_Function1 = CancelExit;
			dan.m_Function2 = GoToDanNpc;
			dan.m_iButtonWordCnt = 2;
			dan.m_sButText1 = GameUI.Get().GetDicText(25016);
			dan.m_sButText2 = GameUI.Get().GetDicText(10078);
			dan.m_sCenterNotice = GameUI.Get().GetDicText(12542);
			Popbox2Manager.Get().Show(dan, true);
		}
		else
		{
			if(GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
			{
				GoToDanNpc();
			}
		}
	}
	void GoToDanNpc(bool b = false)
	{
		// Targets scene 9001, the same id GoToXiulianchang sends. The bool from the popup is
		// ignored.
		new GoAndTalk(9001, 29001001);
	}

	void ButLun(int index)
	{
		LunHuiShiLianInviteManager.Get().ShowInvite (index);
		MainManager.Get().SetLunButs();
	}

	void ButYou()
	{
		// Hands TickLoadFriend to LoadCommond and hides the main board's m_goYou object right
		// away. m_Broad must not be null here, because it is dereferenced without a test.
		new LoadCommond(TickLoadFriend);
		MainManager.Get().m_Broad.m_goYou.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// When the friend board is missing, opens the friend panel (only if not already open, so
	/// repeated calls do not reopen it) and returns false. Once the board exists, opens its request
	/// UI and returns true.
	/// </summary>
	bool TickLoadFriend()
	{
		if(FriendManager.Get().frdBroad != null)
		{
			FriendManager.Get().frdBroad.OpenRequestUI();
			return true;
		}

		if(!FriendManager.Get().m_isOpen)
		{
			FriendManager.Get().Show(true);
		}
		return false;
	}
}
