/*
 * Small icon for the next feature to unlock. Start reads unlock levels from the nextfunction table
 * for rows 1 up to the count in global text "finalfunction". Reset then shows the first row whose
 * level is above the player's. TickLoad waits for the main top bar, reparents the icon there,
 * positions it by map type, and adds a sprite animation. Clicking shows a flow message naming the
 * feature and its unlock level. TiYan dispatches on the row's type to open one of several screens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



public class NewWanFaSimpleBoard : MonoBehaviour
{
    private UISprite m_sprIcon;
    private UISprite m_sprFlag;

    private Table temp;

    public bool m_LoadOk;

    List<int> m_Lvlist = new List<int>();
    int mOrder = 0;
    int mOpenLevel = 0;
    int mType = 0;
    string mName;

    void Awake()
    {
        m_sprIcon = transform.FindChild("Sprite(icon)").GetComponent<UISprite>();
        m_sprFlag = transform.FindChild("Sprite (xingongneng)").GetComponent<UISprite>();

        // Table rows are keyed by their row number as a string.
        temp = TableManager.Get().GetTableFrom("nextfunction");
    }


    void Start()
    {
        NewWanFaSimpleManager.Get().m_Broad = this;

        // i holds the row count, read once; j walks rows 1 to i. For example, "3" reads the
        // order1Lv column of rows 1, 2 and 3.
        for (int i = System.Convert.ToInt32(GameUI.Get().GetGlobalText("finalfunction")), j = 1; j <= i; j++)
        {
            int func = System.Convert.ToInt32(temp.GetIniData((j).ToString(), "order1Lv"));
            m_Lvlist.Add(func);
        }
        // TickLoad returns false until the top bar object exists, and true once the icon is
        // attached; m_LoadOk records the true case.
        new LoadCommond(TickLoad);
        Reset();
    }
    bool TickLoad()
    {

        GameObject obj = GameObject.Find("UIRoot/Camera/Anchor/MainBroad(Clone)/M_top/Top");
        if (obj != null)
        {
            // The parent is set first because the local position and scale set next are relative
            // to it.
            this.transform.parent = obj.transform;
			ResetPositon();
            this.transform.localScale = Vector3.one;

            UISprite tag = transform.FindChild("Sprite (schong1)").GetComponent<UISprite>();
            if (tag != null && MainManager.Get().m_Broad != null)
            {
                tag.atlas = MainManager.Get().m_Broad.GetAtlas();
                UISpriteAnimation anim = tag.gameObject.AddComponent<UISpriteAnimation>();
                anim.framesPerSecond = 8;
                anim.namePrefix = "schong";
                // If this board is inactive when it is attached, the animated child is deactivated
                // as well.
                if (!gameObject.active)
                {
                    tag.gameObject.active = false;
                }
            }

            m_LoadOk = true;
            return true;
        }
        return false;
    }
	
	public void ResetPositon()
	{
		// The share map uses x 317; all other maps use x 266.26. y and z are the same for both.
		if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
		{
			this.transform.localPosition = new Vector3(317.0f,-4.4f,-3);
		}
		else
		{
			this.transform.localPosition = new Vector3(266.2595f,-4.4f,-3);
		}	
	}

    void Update()
    {

    }

    public void Reset()
    {
        // Rows are scanned in list order, so the icon shows the nearest unlock only if levels
        // ascend. For example, with levels [10, 20, 30] and player level 15, mOrder is 2 and
        // mOpenLevel is 20. If no level is above the player's, mOrder and mOpenLevel keep their
        // previous values, which are 0 before any match.
        for (int i = 0; i < m_Lvlist.Count; i++)
        {
            if (GameMain.m_sGameMain.m_Me.GetLevel() < m_Lvlist[i])
            {
                mOrder = i + 1;
                mOpenLevel = m_Lvlist[i];
                break;
            }
        }
        mType = System.Convert.ToInt32(temp.GetIniData(mOrder.ToString(), "type"));
        mName = temp.GetIniData(mOrder.ToString(), "name");
        m_sprIcon.spriteName = temp.GetIniData(mOrder.ToString(), "icon");
        m_sprIcon.MakePixelPerfect();
        m_sprFlag.spriteName = "jijiangkaiqi";
    }
    void OnClick()
    {
        string tiyan = temp.GetIniData(mOrder.ToString(), "order1Lv");
        // The name is wrapped in the NGUI color tags [ff0000] and [-], then followed by the level
        // and text 25022.
        ScreenFlowWordMgr.Get().Add("[ff0000]" + mName + "[-]" + mOpenLevel + GameUI.Get().GetDicText(25022), WordColor.RED);
    }
    
    void TiYan()
    {
        // mType comes from the row's "type" column. Values outside 1 to 13 do nothing.
        switch (mType)
        {
            case 1:
                SkillManager.Get().m_tag = SkillBoardTag.LIANJI;
                SkillManager.Get().Show();
                break;
            case 2:
                LeiJiLoginManager.Get().Show(true);
                break;
            case 3:
                SkillManager.Get().Show(true);
                break;
            case 4:
                RoleManager.Get().Show(true);
                break;
            case 5:
                MainButton.ButXiuliangchang();
                break;
            case 6:
				MainButton.ButPartner();
                break;
            case 7:
                int citypeaceMain = MapManager.Get().GetMainTownID();
				// Main town 1001 ends without action. In scenes 1101, 1003 or 1201, the current
				// scene replaces the main town as the GoAndTalk target.
				if(citypeaceMain == 1001)
					return;
				if (GameMain.m_sGameMain.m_CurSceneID == 1101 ||
				    GameMain.m_sGameMain.m_CurSceneID == 1003 ||
				    GameMain.m_sGameMain.m_CurSceneID == 1201) {
					citypeaceMain = GameMain.m_sGameMain.m_CurSceneID;
				}
                new GoAndTalk(citypeaceMain, 21003010);
                break;
            case 8:
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_SKY);
                break;
            case 9:
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_DANLUSHOUWEI);
                break;
            case 10:
                MainButton.ButPaiHangBang();
                break;
            case 11:
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_DOUFACHANG);
                break;
            case 12:
                MapManager.Get().m_MapType = WorldMapType.LUN_HUI;
                MapManager.Get().Show(true);
                break;
            case 13:
                MainButton.ButGodRegion();
                GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_HELL);
                break;
        }
    }
}
