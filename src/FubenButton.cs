/*
 * A stage-select button script that decides what a click does from the GameObject's name. It pages
 * the trial board left or right, enters the current dungeon, or tops up strength. When strength is
 * too low it opens a two-button popbox that offers to use the strength item or open the shop.
 * Entering a map also checks dungeon state and whether the map's level data is available, or else
 * shows the download board.
 */
using UnityEngine;

public class FubenButton : MonoBehaviour 
{
    private int m_TiLiDanId = 0;
    private int m_TiLiDanEffect = 0;

    /// <summary>
    /// Reads the strength item id from the globalconf table once, so every later bag count,
    /// item-name lookup and use call refers to the same item.
    /// </summary>
    void Awake()
    {
        m_TiLiDanId = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("tiLiHuiFuDaoJu", "Value"));
        m_TiLiDanEffect = System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("tiLiHuiFuDaoJuXiaoGuo", "Value"));
    }

	/// <summary>
	/// Each branch matches a substring of the object's name, so the first matching test wins for a
	/// name that holds more than one of these strings.
	/// </summary>
	void OnClick()
	{
		if(this.transform.name.Contains("Left Chong Button"))
		{
            LunHuiShiLianManager.Get().m_Board.ChangeLHSLPage(false);
		}
		else if(this.transform.name.Contains("Right Chong Button"))
		{
            LunHuiShiLianManager.Get().m_Board.ChangeLHSLPage(true);
		}
        else if(this.transform.name.Contains("Enter Map"))
        {
            int tempNum = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;

            // At zero or negative strength the map is not entered; the popbox's second button uses
            // the item if the bag holds one, and otherwise opens the shop.
            if (tempNum <= 0)
            {
                int haveNum = BagManager.Get().GetTypeItemCountInBag(m_TiLiDanId);
                if (haveNum > 0)
                {
                    string content = string.Format(GameUI.Get().GetDicText(26072), TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));
                    Deploy dep = new Deploy();
                    dep.m_bIsFoibidOtherOperate = true;
                    dep.m_bIsShowNotNotice = false;
                    dep.m_sLeftNotice = content;
                    dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    dep.m_sButText1 = GameUI.Get().GetDicText(25016);
                    dep.m_sButText2 = GameUI.Get().GetDicText(25017);
                    dep.m_Function2 = UseTiLiDan;

                    Popbox2Manager.Get().Show(dep, true);
                }
                else
                {
                    string content = string.Format(GameUI.Get().GetDicText(26073), TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));
                    Deploy dep = new Deploy();
                    dep.m_bIsFoibidOtherOperate = true;
                    dep.m_bIsShowNotNotice = false;
                    dep.m_sLeftNotice = content;
                    dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    dep.m_sButText1 = GameUI.Get().GetDicText(25016);
                    dep.m_sButText2 = GameUI.Get().GetDicText(25017);
                    dep.m_Function2 = GoToShop;

                    Popbox2Manager.Get().Show(dep, true);
                }
            }
            else
            {
                EnterLHSLMap();
            }
        }
        else if (this.transform.name.Contains("+ Button"))
        {
            int tempNum = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength;
            // The strength cap comes from the vip table row for the player's VIP level. If
            // strength is already at or above it, the click does nothing.
            string max = TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit");
            if (tempNum < System.Convert.ToInt32(max))
            {
                int haveNum = BagManager.Get().GetTypeItemCountInBag(m_TiLiDanId);
                if (haveNum > 0)
                {
                    // With at least one item in the bag it is used at once, with no confirmation
                    // popbox.
                    UseTiLiDan();
                }
                else
                {
                    string content = string.Format(GameUI.Get().GetDicText(26074), TableManager.Get().GetTableFrom("item_main").GetIniData(m_TiLiDanId.ToString(), "name"));
                    Deploy dep = new Deploy();
                    dep.m_bIsFoibidOtherOperate = true;
                    dep.m_bIsShowNotNotice = false;
                    dep.m_sLeftNotice = content;
                    dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    dep.m_sButText1 = GameUI.Get().GetDicText(25016);
                    dep.m_sButText2 = GameUI.Get().GetDicText(25017);
                    dep.m_Function2 = GoToShop;

                    Popbox2Manager.Get().Show(dep, true);
                }
            }
        }
	}

    /// <summary>
    /// The bool argument is ignored; it lets this method be assigned to the popbox's m_Function2
    /// callback.
    /// </summary>
    void UseTiLiDan(bool b = false)
    {
        BagManager.Get().UseItemById(m_TiLiDanId);
    }

    void GoToShop(bool b = false)
    {
        ShopManager.Get().Show(true,EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
    }

    /// <summary>
    /// Does nothing when there is no current dungeon.
    /// </summary>
    void EnterLHSLMap()
    {
        if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
        {
            if ((int)LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbstate == (int)lhsl_dungeon_state.lhsl_dungeon_state_none)
            {
                ScreenFlowWordMgr.Get().Add((int)UI_FORMAT.UI_FORMAT_LHSL_FB_NONE);

                return;
            }
            if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength > 0)
            {
                // When the stored download flag equals SelectType_Now, the enter request is sent
                // without checking which levels are packaged.
                if (PlayerPrefs.GetInt(FlagDefineManager.GetDownloadCompleteFlagBoard(), 0) == (int)CGNetWorkLoadMapComplete.eChildSelectType.SelectType_Now)
                {
                    SendLHSLEnterMapMsg sendMsg = new SendLHSLEnterMapMsg();
                    sendMsg.mapid = LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbmapid;
                    sendMsg.Send();
                    MapManager.Get().Show(false);
                    MapTipsManager.Get().Show(false);
                }
                else
                {
                    // Otherwise the map can be entered only if its id is listed in packedLevelId;
                    // if it isn't, the in-game download board is shown instead and no request is
                    // sent.
                    for (int i = 0; i < GameMain.m_sGameMain.packedLevelId.Length; i++)
                    {
                        if (LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbmapid == GameMain.m_sGameMain.packedLevelId[i])
                        {
                            SendLHSLEnterMapMsg sendMsg = new SendLHSLEnterMapMsg();
                            sendMsg.mapid = LunHuiShiLianManager.Get().m_Data.m_curFB.m_fbmapid;
                            sendMsg.Send();
                            MapManager.Get().Show(false);
                            MapTipsManager.Get().Show(false);
                            return;
                        }
                    }
                    DownloadGameLevelDataBoardManager.Get().setType(DownloadGameLevelDataBoardManager.EShowType.InGame);
                    DownloadGameLevelDataBoardManager.Get().Show(true);
                    GodRegionManager.Get().Show(false);
                }
            }
            else
            {
                ScreenFlowWordMgr.Get().Add((int)UI_FORMAT.UI_FORMAT_TILI_NOT_ENOUGH);
            }
        }
    }
}
