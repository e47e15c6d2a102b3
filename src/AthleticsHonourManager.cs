/*
 * Holds the data behind the honour board: ranked player entries, model entries, a refresh
 * countdown and a progress value against a maximum. Update runs every frame, letting the board
 * tick its own time and recomputing the countdown from real time. AddReplaceDeleteData merges one
 * incoming entry into a list by guid and grade. SortList regroups m_CellDatas by player type,
 * sorts each group by grade and renumbers the entries. Clear puts every field back to its starting
 * value.
 */
using System;
using System.Collections;
using UnityEngine;
public class AthleticsHonourManager : UIBase
{
    static private AthleticsHonourManager m_Manager = null;
    public AthleticsHonourBroad m_Broad = null;

    public float m_BeginRemainTime = 0;
    public float m_RemainTime = 0;
    /// <summary>
    /// The value -1 marks that the countdown has not yet taken its start time.
    /// </summary>
    public float m_StartTime = -1;

    public int m_SumYQNum = 0;   //湮祈之环值，100时为满值
    public int m_MaxYQNum = 100;

    public ArrayList m_CellDatas;
    public ArrayList m_ModelDatas;

    public bool m_IsShowScene = false;   //是否有展示界面的参数或生成效果，在衔接其他界面时起判断作用
    
    public bool m_IsNeedChangeModel = true;
    public bool m_IsNeedChangeScrollPanel = true; 


    static public AthleticsHonourManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AthleticsHonourManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AthleticsHonourManager";
        m_SrcName = "AthleticsHonourBroad";
        m_CellDatas = new ArrayList();
        m_ModelDatas = new ArrayList();
    }

    /// <summary>
    /// When the scene flag is not set, the board is sent to the scroll scene first, so plain opens
    /// always land on the list view.
    /// </summary>
    override public void Show(bool isShow)
    {
        if(isShow && GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex==33)
        {
            NewComerGuideManager.Get().Show(false);
        }
        m_isOpen = isShow;
        if (m_is_SendLoad == false )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }// end of if ( m_is_SendLoad == false )

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            
            if (isShow == true )
            {
                if (!m_IsShowScene)
                {
                    m_Broad.m_SceneType = AthleticsSceneType.SCROLL_SCENE;
                }
                m_Broad.ShowScene();
            }
        }
    }

    /// <summary>
    /// The first tick after SetRefreshTime records the start time, and later ticks subtract the
    /// elapsed real time. For example, SetRefreshTime(60) followed by a first tick at t=100 gives
    /// 30 at t=130. Once the value reaches zero or below, all three fields become -1 and stay
    /// there. Real time since startup ignores Time.timeScale.
    /// </summary>
    private void UpdateRemainTime()
    {
        if (m_RemainTime > 0)
        {
            if (m_StartTime == -1)
            {
                m_StartTime = Time.realtimeSinceStartup;
            }
            m_RemainTime = m_BeginRemainTime - (Time.realtimeSinceStartup - m_StartTime);
        }
        else
        {
            m_RemainTime = -1;
            m_BeginRemainTime = -1;
            m_StartTime = -1;
        }
    }

    override public void Update()
    {
        UpdateBroadTime();
        UpdateRemainTime();
    }

    void UpdateBroadTime()
    {
        if (m_Broad != null && m_Broad.gameObject.active == true)
        {
            m_Broad.UpdateTime();
        }
    }

    /// <summary>
    /// Setting m_StartTime back to -1 makes the next Update take a fresh start time for the new
    /// countdown.
    /// </summary>
    public void SetRefreshTime(float time)
    {
        m_RemainTime = time;
        m_BeginRemainTime = time;
        m_StartTime = -1;
    }

    /// <summary>
    /// The values are always stored, but the board is only pushed the new progress while it exists
    /// and is active.
    /// </summary>
    public void SetYQValue(int SumYQNum,int YQMax)
    {
        m_SumYQNum = SumYQNum;
        m_MaxYQNum = YQMax;
        if (m_Broad != null && m_Broad.gameObject.active == true)
        {
            m_Broad.UpdateYQProcess(m_SumYQNum, m_MaxYQNum);
        }
    }

    /// <summary>
    /// Merges one entry into targetList. A DELETE entry removes the first entry with its guid, or
    /// does nothing if none has it. Otherwise an entry with the same grade is replaced, and one
    /// other entry with the same guid is then removed. Failing that, an entry with the same guid is
    /// replaced, and failing both, the entry is appended. For example, [{A,1},{B,2}] plus {B,1}
    /// gives [{B,1}].
    /// </summary>
    public void AddReplaceDeleteData(AthleticsHonourCellBaseData tempData,ArrayList targetList)
    {
        if (targetList == null)
        {
            targetList = new ArrayList();
        }

        //删除数据的判断与规范化
        AthleticsHonourCellBaseData tempCellDataCompared;
        for (int i = 0; i < targetList.Count; i++)
        {
            tempCellDataCompared = targetList[i] as AthleticsHonourCellBaseData;
            if (tempCellDataCompared.m_PlayerGuid == tempData.m_PlayerGuid && tempData.m_PlayerType == AthleticsPlayerType.DELETE)
            {
                targetList.RemoveAt(i);
                return;
            }
        }
        if (tempData.m_PlayerType == AthleticsPlayerType.DELETE)
        {
            return;
        }

        for (int i = 0; i < targetList.Count; i++)
        {
            tempCellDataCompared = targetList[i] as AthleticsHonourCellBaseData;

            // Grade matching comes before guid matching, so a player whose grade changed takes
            // over that grade's slot.
            if (tempCellDataCompared.m_PlayerHonourGrade == tempData.m_PlayerHonourGrade)
            {
                targetList[i] = tempData;
                //防止servergrade的频繁变化，将重复的数据删除
                //begin
                AthleticsHonourCellBaseData tempData2;
                for (int j = 0; j < targetList.Count; j++)
                {
                    tempData2 = targetList[j] as AthleticsHonourCellBaseData;
                    // This returns after the first duplicate, so at most one older entry with the
                    // same guid is removed per call.
                    if (tempData.m_PlayerGuid == tempData2.m_PlayerGuid && i != j)
                    {
                        targetList.RemoveAt(j);
                        return;
                    }
                }
                //end
                return;
            }
        }

        //list中有相同guid的数据，用新数据覆盖
        for (int i = 0; i < targetList.Count; i++)
        {
            tempCellDataCompared = targetList[i] as AthleticsHonourCellBaseData;
            if (tempCellDataCompared.m_PlayerGuid == tempData.m_PlayerGuid)
            {
                targetList[i] = tempData;
                return;
            }
        }

        targetList.Add(tempData);
    }

    /// <summary>
    /// Output order is cannot-fight, fight-me, can-fight, then own. Each group except own is sorted
    /// by grade, and entries with any other player type are dropped because m_CellDatas is rebuilt
    /// only from the four groups.
    /// </summary>
    public void SortList()
    {
        ArrayList listCanNoFillght = new ArrayList();
        ArrayList listFightMe = new ArrayList();
        ArrayList listCanFight = new ArrayList();
        ArrayList listOwm = new ArrayList();

        foreach (AthleticsHonourCellData cellData in m_CellDatas)
        {
            switch (cellData.m_PlayerType)
            {
                case AthleticsPlayerType.CANNOT_FIGHT:
                    listCanNoFillght.Add(cellData);
                    break;
                case AthleticsPlayerType.CAN_FIGHT:
                    listCanFight.Add(cellData);
                    break;
                case AthleticsPlayerType.OWN:
                    listOwm.Add(cellData);
                    break;
                case AthleticsPlayerType.FIGHT_ME:
                    listFightMe.Add(cellData);
                    break;
                default:
                    break;
            }
        }

        AthleticsComparer myComparer = new AthleticsComparer();
        listCanNoFillght.Sort(myComparer);
        listCanFight.Sort(myComparer);
        listFightMe.Sort(myComparer);
        m_CellDatas.Clear();
        CopyData(listCanNoFillght, m_CellDatas);
        CopyData(listFightMe, m_CellDatas);
        CopyData(listCanFight, m_CellDatas);
        CopyData(listOwm, m_CellDatas);
    }

    public void SortModelData()
    {
        AthleticsComparer myComparer = new AthleticsComparer();
        m_ModelDatas.Sort(myComparer);
    }

    /// <summary>
    /// Appends each entry and writes its position in the target list back into m_Index, so indices
    /// match display order after SortList.
    /// </summary>
    protected void CopyData(ArrayList sourceList,ArrayList targetList)
    {
        int i;
        foreach (AthleticsHonourCellData cellData in sourceList)
        {
            targetList.Add(cellData);
            i = targetList.IndexOf(cellData);
            ((AthleticsHonourCellData)targetList[i]).m_Index = i;
        }
    }

    public void ShowAthleticsBroad()
    {
        // Show runs with the current m_IsShowScene value first; the flag is cleared afterwards, so
        // only later opens default to the scroll scene.
        Show(true);
        m_IsShowScene = false;
    }

    /// <summary>
    /// Fills m_CellDatas with ten sample entries, forces the first to OWN and sorts them. Monster
    /// id arrays have lengths (i+1)%5, which gives 1,2,3,4,0 and repeats.
    /// </summary>
    public void Test()
    {
        Debug.Log("====test=====");
        m_SumYQNum = 9000;
        SetRefreshTime(100000);

        m_CellDatas = new ArrayList();
        AthleticsHonourCellData cellData;
        for (short i = 0; i < 10; i++)
        {
            string[] testMonsterIds = new string[(i + 1)%5];

            for (int j = 0; j < testMonsterIds.Length; j++)
            {
                testMonsterIds[j] = (710000+j+1).ToString();
            }
            cellData = new AthleticsHonourCellData();
            cellData.InitData(i, 100000 + i, "testPlayer" + i, i, i + 10,testMonsterIds, 100 + i, (short)(10 + i), 100 + i, (AthleticsPlayerType)(i%3));
            m_CellDatas.Add(cellData);
        }
        (m_CellDatas[0] as AthleticsHonourCellData).m_PlayerType = AthleticsPlayerType.OWN;
        SortList();
    }

    /// <summary>
    /// Adds three model entries with grades 1 to 3, built from the local player with the guid
    /// offset by i. Since both grade and guid differ, each one is appended unless the list already
    /// holds those grades.
    /// </summary>
    public void TestModel()
    {
        //ModelDatas 测试数据，目的，看显示是否正常，是否存在滚动显示
        DataGeneral testGeneralData;
        AthleticsHonourModelCellData modelData;
        byte testModelNum = 3;
        for (byte i = 0; i < testModelNum; i++)
        {
            modelData = new AthleticsHonourModelCellData();
            testGeneralData = new DataGeneral();
            testGeneralData.m_i64MasterGUID = GameMain.m_sGameMain.m_Me.GetGUID() + i;
            testGeneralData.m_iPro = ((int)GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class);
            testGeneralData.m_Gender = (int)GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gender;
            modelData.m_PlayerGuid = testGeneralData.m_i64MasterGUID;
            modelData.m_PlayerType = AthleticsPlayerType.CAN_FIGHT;
            modelData.m_PlayerHonourGrade = (short)(i + 1);
            modelData.m_Index = modelData.m_PlayerHonourGrade - 1;
            modelData.m_PlayerName = GameMain.m_sGameMain.m_Me.GetName();
            testGeneralData.m_EquipList = ((Equip_Inventory)GameMain.m_sGameMain.m_Me.m_ItemList[0]);
            modelData.m_PlayerDataGeneral = testGeneralData;
            AthleticsHonourManager.Get().AddReplaceDeleteData(modelData, AthleticsHonourManager.Get().m_ModelDatas);
        }
    }

    /// <summary>
    /// true hides the model texture while another scene covers the board. false shows the board's
    /// scene again, but not while either role board is active.
    /// </summary>
    public void ChangeModelTextureState(bool isShowOtherScene)
    {
        if (isShowOtherScene && m_Broad!=null && m_Broad.m_Texture !=null && m_Broad.gameObject.active)
        {
            m_Broad.m_Texture.enabled = false;
        }
        else if (!isShowOtherScene && m_Broad != null && m_Broad.gameObject.active == true)
        {
            if (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == true
            || RoleOtherManager.Get().m_Broad != null && RoleOtherManager.Get().m_Broad.gameObject.active == true)
            {
                return;
            }
            AthleticsHonourManager.Get().m_Broad.ShowScene();
        }
    }

    public void SendBuyGoods()
    { 
        if(m_Broad!=null && m_Broad.m_Goods!=null)
        {
            // Sends the selected goods with the chosen count, then closes the deal panel and
            // starts the goods cooldown straight after sending.
            new SendBuyShopGoodsMsg() { m_Index = m_Broad.m_Goods.m_Index, m_iGoodsId = m_Broad.m_Goods.m_iGoodsId, m_iNum = m_Broad.m_iGoodsNum }.Send();
            m_Broad.ShowDealPanel(false, null);
            m_Broad.m_Goods.SetBeginCD();
        }
    }

    /// <summary>
    /// Returns true when the current scene id, as a string, equals one of the ';'-separated ids in
    /// globalconf baseList. For example, "1001;1002" with scene 1002 gives true.
    /// </summary>
    static public bool AthleticsEnable()
    {
        string mapid = GameMain.m_sGameMain.m_CurSceneID.ToString();
        string[] cantOpenMap = TableManager.Get().GetTableFrom("globalconf").GetIniData("baseList", "Value").Split(';');
        foreach (string mapId in cantOpenMap)
        {
            if (mapId.Equals(mapid))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Resets every field to its declared starting value, including a maximum of 100, and keeps
    /// both list objects while emptying them.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        m_BeginRemainTime = 0;
        m_RemainTime = 0;
        m_StartTime = -1;
        m_SumYQNum = 0;
        m_MaxYQNum = 100;

        if (m_CellDatas.Count != 0)
        {
            m_CellDatas.Clear();
        }
        if (m_ModelDatas.Count != 0)
        {
            m_ModelDatas.Clear();
        }
        m_IsNeedChangeModel = true;
        m_IsNeedChangeScrollPanel = true; 
        m_IsShowScene = false; 
    }

}

/// <summary>
/// Orders entries by m_PlayerHonourGrade. CaseInsensitiveComparer falls back to the default
/// comparer for non-strings, so boxed grades sort ascending. ArrayList.Sort is not stable, so
/// entries with equal grades can swap places.
/// </summary>
public class AthleticsComparer : IComparer
{
    public AthleticsComparer()
    {

    }

    int IComparer.Compare(object x, object y)
    {
        return (new CaseInsensitiveComparer()).Compare((x as AthleticsHonourCellBaseData).m_PlayerHonourGrade,
                                                       (y as AthleticsHonourCellBaseData).m_PlayerHonourGrade);
    }
}
