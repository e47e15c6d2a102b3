/*
 * Runs a tabbed board that hosts several activity panels. Init reads each tab's level limit from
 * the globalconf table into m_DicTagLv and registers priority. Show(tag) stores the tag and shows
 * the board. When the board exists, opening hides every panel registered through SetParent, resets
 * the board and calls ProEvent. ProEvent opens the panel for the tag, checks its tab, then resets
 * the stored tag to TAG_DEFAULT.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodRegionManager : UIBase {

    public static GodRegionManager Get()
    {
        if(m_Manager == null)
        {
            m_Manager = new GodRegionManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

	public override void Init(){
		m_Name = "GodRegionManager";
		m_SrcName = "GodRegionBoard";

        // Convert.ToInt32 throws on text that is not an integer, and Dictionary.Add throws if the
        // same key is added twice, so Init must run only once per instance.
        Table table = TableManager.Get().GetTableFrom("globalconf");
        int iSkyLv = System.Convert.ToInt32(table.GetIniData("TianGongLvLimit", "Value"));
        int iDouFaChangLv = System.Convert.ToInt32(table.GetIniData("DouFaChangLvLimit", "Value"));
        int iDanLuShouWeiLv = System.Convert.ToInt32(table.GetIniData("DanLuShouWeiLvLimit", "Value"));
        int iHellLv = System.Convert.ToInt32(table.GetIniData("DiFuLv", "Value"));

        m_DicTagLv.Add(EMGODREGIONTAG.TAG_SKY, iSkyLv);
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_DOUFACHANG, iDouFaChangLv);
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_DANLUSHOUWEI, iDanLuShouWeiLv);
        m_DicTagLv.Add(EMGODREGIONTAG.TAG_HELL, iHellLv);

        new PriorityUI(this, PriorityType.PRIOR_GODREGION, WeightType.WEIGHT_ONE, true);
	}

	public override void Show(bool isShow)
	{
		PrioritySet(isShow);
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			
			// If m_Broad is still null, m_openTag is kept, so the requested tag is applied on a
			// later Show(true) once the board exists.
			if(isShow)
			{
                m_Broad.CheckOpen();
                foreach (UIBase info in m_GodList)
                {
                    info.Show(false);
                }
                m_Broad.Reset();
                ProEvent(m_openTag);
			}
		}
		
	}

	public void Show(EMGODREGIONTAG type)
    {
        m_openTag = type;
		Show(true);
    }
    /// <summary>
    /// Registers the panel only when the board and its play transform exist; the panel is
    /// re-parented there at the given local position so later tab switches can hide it.
    /// </summary>
    public void SetParent(Transform tf, Vector3 pos, UIBase ba)
    {
        if (m_Broad != null && m_Broad.m_tfPlay != null)
        {
            tf.parent = m_Broad.m_tfPlay;
            tf.transform.localPosition = pos;
            m_GodList.Add(ba);
        }
    }
    public void ProEvent(EMGODREGIONTAG tag)
    {
        // Hides the guide when the guide index is 4 and either m_iNewComerIndex is 39 with a tag
        // other than HELL, or it is 35 with a tag other than DANLUSHOUWEI.
        if ((GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 39 && tag != EMGODREGIONTAG.TAG_HELL
            && NewComerGuideManager.Get().GetGuidemindex() == 4) ||
            (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 35 && tag != EMGODREGIONTAG.TAG_DANLUSHOUWEI
            && NewComerGuideManager.Get().GetGuidemindex() == 4))
        {
            NewComerGuideManager.Get().Show(false);
        }
        foreach (UIBase info in m_GodList)
        {
            info.Show(false);
        }
        MainManager.Get().TanHaoActivityClose(EM_MODULES.MODULES_XIANYU);
        switch (tag)
        {
            case EMGODREGIONTAG.TAG_HELL:
				HellHuoDongManager.Get().Show(true);
                m_Broad.m_CheckHell.isChecked = true;
				break;
            case EMGODREGIONTAG.TAG_SKY:
                SkyActivityCoverManager.Get().Show(true);
                m_Broad.m_CheckSky.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_DOUFACHANG:
                ChallengeManager.Get().Show(true);
                m_Broad.m_CheckDouFaChang.isChecked = true;
                break;

            case EMGODREGIONTAG.TAG_DANLUSHOUWEI:
                DanGuardCoverManager.Get().Show(true);
                m_Broad.m_CheckDan.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_DEFAULT:
                m_Broad.DefaultSelect();
                break;
            case EMGODREGIONTAG.TAG_CHANGAN:
                // The scene type is the tag's integer value minus 4, so these three tags must stay
                // exactly 4 above their matching GuardWarSceneType values.
                GuardWarManager.Get().m_SceneType = (GuardWarSceneType)((int)tag - 4);
                GuardWarManager.Get().Show(true);
                m_Broad.m_CheckChangAn.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_BAOXIANGGUO:
                GuardWarManager.Get().m_SceneType = (GuardWarSceneType)((int)tag - 4);
                GuardWarManager.Get().Show(true);
                m_Broad.m_CheckBaoXiangGuo.isChecked = true;
                break;
            case EMGODREGIONTAG.TAG_NVERGUO:
                GuardWarManager.Get().m_SceneType = (GuardWarSceneType)((int)tag - 4);
                GuardWarManager.Get().Show(true);
                m_Broad.m_CheckNvErGuo.isChecked = true;
                break;
			// TAG_PAIHANGBANG opens no panel and checks no tab.
			case EMGODREGIONTAG.TAG_PAIHANGBANG:
                break;
            case EMGODREGIONTAG.TAG_LUNHUISHILIAN:
                LunHuiShiLianManager.Get().Show(true);
                m_Broad.m_CheckLunHuiShiLian.isChecked = true;
                break;
        }
        // Resetting here makes a later plain Show(true) fall back to the board's default
        // selection.
        m_openTag = EMGODREGIONTAG.TAG_DEFAULT;
    }

    public void ExitGodRegion()
    {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 39 ||
            GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex == 35)
        {
            NewComerGuideManager.Get().Show(false);
        }
        // Leaving from a map of type MAP_TYPE_DANHOUSE requests scene 8100 before the board is
        // hidden.
        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, false);
        }
        Show(false);
    }
    public void UpdateDate(int flag, EM_ACTIVITYOPEN ServerOpenType)
    {
        if(m_Broad != null)
            m_Broad.UpdateDate(flag, ServerOpenType);
    }

    public Dictionary<EMGODREGIONTAG, int> m_DicTagLv = new Dictionary<EMGODREGIONTAG, int>();

    List<UIBase> m_GodList = new List<UIBase>();

    static GodRegionManager m_Manager;
    public GodRegionBoard m_Broad;

    public EMGODREGIONTAG m_openTag = EMGODREGIONTAG.TAG_DEFAULT;
}
