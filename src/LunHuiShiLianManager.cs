/*
 * Manages the LunHuiShiLian instance list and the text of its entry conditions. UpdateMapInfo
 * rebuilds m_Data.m_fbDetailList from server data. Cost, level, required maps and prizes come from
 * the teamworkmapid and teamworkoutput tables, and m_curFB is re-pointed to the rebuilt entry.
 * GetEnterCondition and UpdateCondition turn the level and required-map rules into a coloured text
 * shown on the board. The same data object is shared with LunHuiShiLianInviteManager.
 */
using System.Collections.Generic;

public class LunHuiShiLianManager : UIBase
{
    static LunHuiShiLianManager m_Manager;

    public LunHuiShiLianBoard m_Board; //界面
    public LunHuiShiLianData m_Data;
    Table m_teamworkmapidTable;
    Table m_teamworkoutputTable;
    Table m_mapnameTable;
    //单例构造函数
    public LunHuiShiLianManager() { }

    //获取实例
    public static LunHuiShiLianManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new LunHuiShiLianManager();
            m_Manager.Init();
        }

        return m_Manager;
    }

    //初始化
    public override void Init()
    {
        m_Name = "LunHuiShiLianManager";
        m_SrcName = "LunHuiShiLianBoard";

        m_Data = new LunHuiShiLianData();
        m_teamworkmapidTable = TableManager.Get().GetTableFrom("teamworkmapid");
        m_teamworkoutputTable = TableManager.Get().GetTableFrom("teamworkoutput");
        m_mapnameTable = TableManager.Get().GetTableFrom("map_name");
        // The dictionary text is a format string; GetEnterCondition fills in {0} with the level
        // part and {1} with the map list.
        m_Data.m_fbconditionOriginal = GameUI.Get().GetDicText(26078);
    }

    //显示界面
    public override void Show(bool isShow)
    {
        // Hiding before the board was ever requested returns early, so no load starts and m_isOpen
        // stays unchanged.
        if (!isShow && !m_is_SendLoad) return;

        m_isOpen = isShow;

        if (isShow && !m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if (isShow)
            {
                m_Board.InitClose();
            }
        }
    }

    //更新副本信息
    public void UpdateMapInfo(List<FuBenDetail> list)
    {
        m_Data.m_fbDetailList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            //需要体力
            list[i].m_phystrengthCost = System.Convert.ToInt32(m_teamworkmapidTable.GetIniData(list[i].m_fbmapid.ToString(), "DuorenCost"));
            //限制
            list[i].m_needlv = int.Parse(m_teamworkmapidTable.GetIniData(list[i].m_fbmapid.ToString(), "NeedLv"));
            // NeedFuben is a ';'-separated list of map ids. For example, "101;102" gives [101,
            // 102]; int.Parse throws on any empty or non-numeric part.
            string[] temp = m_teamworkmapidTable.GetIniData(list[i].m_fbmapid.ToString(), "NeedFuben").Split(new char[] { ';' });
            list[i].m_needopenmaps = new int[temp.Length];
            for (int j = 0; j < temp.Length; j++)
            {
                list[i].m_needopenmaps[j] = int.Parse(temp[j]);
            }
            //副本奖励
            string teamStrings = m_teamworkoutputTable.GetIniData(list[i].m_fbmapid.ToString(), "TeamOutput");
            string[] teamStrs = teamStrings.Split(new char[] { ';' });
            for (int j = 0; j < teamStrs.Length; j++)
            {
                list[i].m_teamPrize.Add(System.Convert.ToInt32(teamStrs[j]));
            }
            string personStrings = m_teamworkoutputTable.GetIniData(list[i].m_fbmapid.ToString(), "PersonOutput");
            string[] personStrs = personStrings.Split(new char[] { ';' });
            for (int j = 0; j < personStrs.Length; j++)
            {
                list[i].m_teamPrize.Add(System.Convert.ToInt32(personStrs[j]));
            }

            // Each entry is added in the same order it is read, so m_fbDetailList[i] is list[i].
            // The check below can then re-point m_curFB to the new object with the same m_fbid.
            m_Data.m_fbDetailList.Add(list[i]);
            
            if (m_Data.m_curFB != null && m_Data.m_curFB.m_fbid == m_Data.m_fbDetailList[i].m_fbid)
            {
                m_Data.m_curFB = m_Data.m_fbDetailList[i];
            }
        }

        
    }

    public string GetEnterCondition(int fbid)
    {
        List<FuBenDetail> list = m_Data.m_fbDetailList;
        int index = 0;
        for (index = 0; index < list.Count; index++)
        {
            if (list[index].m_fbid == fbid)
            {
                break;
            }
        }

        string mapcondition = string.Empty;
        string btncondition = string.Empty;
        int i;
        string color = "[-]";
        // Every required map except the last is added with a trailing "、" separator; the last one
        // is added after the loop, with no separator.
        for (i = 0; i < list[index].m_needopenmaps.Length - 1; i++)
        {
            MapNationStruct mapnation = MapManager.Get().GetValidMap(list[index].m_needopenmaps[i]);
            // A map is green when its first score is 1 and red otherwise; "[-]" ends the colour.
            // For example, maps A (cleared) and B give "[00ff00]A[-]、[ff0000]B[-]".
            btncondition = mapnation.m_Score[0] == 1 ? "[00ff00]" : "[ff0000]";

            mapcondition += btncondition + m_mapnameTable.GetIniData(list[index].m_needopenmaps[i].ToString(), "name") + color + "、";
        }
        // Uses index Length - 1, so m_needopenmaps needs at least one entry here.
        btncondition = MapManager.Get().GetValidMap(list[index].m_needopenmaps[list[index].m_needopenmaps.Length - 1]).m_Score[0] == 1 ? "[00ff00]" : "[ff0000]";
        mapcondition += btncondition + m_mapnameTable.GetIniData(list[index].m_needopenmaps[list[index].m_needopenmaps.Length - 1].ToString(), "name") + color;

        string levelcondition = string.Empty;
        levelcondition = (GameMain.m_sGameMain.m_Me.GetLevel() >= list[index].m_needlv ? "[00ff00]" : "[ff0000]") + list[index].m_needlv + "[-]";

        // The formatted text is also stored on the entry before it is returned.
        list[index].m_fbcondition = string.Format(m_Data.m_fbconditionOriginal, levelcondition, mapcondition);

        return list[index].m_fbcondition;
    }

    public void UpdateMapState(int mapid, TeamWorkMapState state)
    {
        // Only the first entry with a matching map id is updated; unknown ids change nothing.
        for (int i = 0; i < m_Data.m_fbDetailList.Count; i ++)
        {
            if (m_Data.m_fbDetailList[i].m_fbmapid == mapid)
            {
                m_Data.m_fbDetailList[i].m_fbstate = state;
                break;
            }
        }
        
    }

    public void UpdateStrengthShow()
    {
        if (m_Board != null)
        {
            m_Board.UpdateStrengthShow();
        }
    }

    //清地图数据
    public override void Clear()
    {
        m_Data.ResetData();
        if (m_Board != null)
        {
            m_Board.ResetUI();
        }
    }

    public void UpdateCondition()
    {
        // The condition label is rebuilt only when both the board and a current instance exist.
        if (m_Board != null && m_Data.m_curFB != null)
        {
            m_Board.m_conditionLabel.text = GetEnterCondition(m_Data.m_curFB.m_fbid);
        }
    }
}
