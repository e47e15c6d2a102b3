/*
 * Builds and refreshes rows of a ranking board. AthleticsHonourCellBaseData holds fields shared by
 * both cell kinds, and its first construction loads the reward time and the rank reward bands into
 * statics that GetYuQiReward and GetYuQiMaxReward scan. AthleticsHonourCellData fills a list row:
 * InitData or SetData copies values, then SetObj creates the row object on first use, places it by
 * index and fills its labels and partner icons. AthleticsHonourModelCellData fills up to three
 * buttons at fixed positions, and SetPlayerType resolves UNUSE from GUIDs and m_MeHonourGrade.
 * Challenge and detail actions check the local player and the remaining time first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//巅峰
public class AthleticsHonourCellData : AthleticsHonourCellBaseData
{
    #region data
    public int m_PlayerProf;
    public int m_PlayerLevel;
    private string[] m_playerpartnerlist;
    /// <summary>
    /// The setter keeps only non-null, non-empty entries in their original order and stores them as
    /// a new array, so {"101", "", null, "205"} becomes {"101", "205"}. SetPartnerObj builds one
    /// icon per remaining id.
    /// </summary>
    public string[] m_PlayerPartnerList
    {
        get { return m_playerpartnerlist; }
        set
        {
            {
                m_playerpartnerlist = value;
                ArrayList tempstrarrayList = new ArrayList();
                for (int i = 0; i < m_playerpartnerlist.Length; i++)
                {
                    if (!string.IsNullOrEmpty(m_playerpartnerlist[i]))
                    {
                        tempstrarrayList.Add(m_playerpartnerlist[i]);
                    }
                }
                string[] tempstrarray = new string[tempstrarrayList.Count];
                int count = 0;
                foreach (string tml in tempstrarrayList)
                {
                    tempstrarray[count] = tml;
                    count++;
                }
                m_playerpartnerlist = tempstrarray;
            }
        }
    }
    public int m_PlayerFightPower;
    public int m_PlayerYuanQI;
    public int m_PlayerYuanQiMax;
    #endregion
    #region ui
    public GameObject m_CellObj;
    private UILabel m_NameLabel;
    private UILabel m_ProfLabel;
    private UILabel m_LevelLabel;
    private GameObject m_PartnerScrollPanel;
    private UILabel m_FightPowerLabel;
    private UILabel m_HonourGradeLabel;
    private UILabel m_RewardLabel;
    private UILabel m_ButText;
    private UISprite m_CellBg;

    private UIMyButtonMessage m_NameButMsg;
    private UIMyButtonMessage m_TiaoZhanButMsg;

    private ArrayList m_PartnerObjList;
    #endregion
    /// <summary>
    /// Loaded from the general_main table by the first constructed instance, then shared by every
    /// instance.
    /// </summary>
    private static Table m_GeneralPartnerTable = null;
    public AthleticsHonourCellData()
    {
        if (m_GeneralPartnerTable == null)
        {
            m_GeneralPartnerTable = TableManager.Get().GetTableFrom("general_main");
        }
        m_PartnerObjList = new ArrayList();
    }
    /// <summary>
    /// Assigning through m_PlayerPartnerList runs the filtering setter, so the stored partner array
    /// can be shorter than the one passed in.
    /// </summary>
    public void InitData(int Index, long PlayerGuid, string PlayerName, int PlayerProf, int PlayerLevel, string[] PlayerPartnerList,
        int PlayerFightPower, short PlayerHonourGrade, int PlayerReward, AthleticsPlayerType PlayerType)
    {
        m_Index = Index;
        m_PlayerGuid = PlayerGuid;
        m_PlayerName = PlayerName;
        m_PlayerProf = PlayerProf;
        m_PlayerLevel = PlayerLevel;
        m_PlayerPartnerList = PlayerPartnerList;
        m_PlayerFightPower = PlayerFightPower;
        m_PlayerHonourGrade = PlayerHonourGrade;
        m_PlayerReward = PlayerReward;
        m_PlayerType = PlayerType;
    }
    /// <summary>
    /// Copies the data fields but not the UI references. The partner list goes through the setter,
    /// which builds a new array, so the two cells don't share it. m_PlayerName is read through its
    /// getter, so the local player's row stores the current local name.
    /// </summary>
    public void SetData(AthleticsHonourCellData data)
    {
        m_Index = data.m_Index;
        m_PlayerGuid = data.m_PlayerGuid;
        m_PlayerName = data.m_PlayerName;
        m_PlayerProf = data.m_PlayerProf;
        m_PlayerLevel = data.m_PlayerLevel;
        m_PlayerPartnerList = data.m_PlayerPartnerList;
        m_PlayerFightPower = data.m_PlayerFightPower;
        m_PlayerHonourGrade = data.m_PlayerHonourGrade;
        m_PlayerReward = data.m_PlayerReward;
        m_PlayerType = data.m_PlayerType;
    }
    /// <summary>
    /// The OWN row uses the board's own-player cell as is. Every other type clones the player cell
    /// prefab under the prefab's parent and names it by index, such as Cell_3. SetObj writes to
    /// each component found here, so the prefab needs every listed child path.
    /// </summary>
    private void InitCellObj()
    {
        //这里为啥要反复的寻找引用呢。。。。。。
        if (m_PlayerType == AthleticsPlayerType.OWN)
            m_CellObj = AthleticsHonourManager.Get().m_Broad.m_AthleticsMyselfCellPrefab;
        else
        {
            m_CellObj = UnityEngine.Object.Instantiate(AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab) as GameObject;
            m_CellObj.transform.parent = AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab.transform.parent;
            m_CellObj.name = "Cell_" + m_Index;
        }
        m_CellObj.transform.localScale = Vector3.one;
        m_NameLabel = GetChildComponent<UILabel>("PlayerName", m_CellObj.transform);
        m_NameButMsg = GetChildComponent<UIMyButtonMessage>("PlayerName", m_CellObj.transform);
        m_ProfLabel = GetChildComponent<UILabel>("PlayerProf", m_CellObj.transform);
        m_LevelLabel = GetChildComponent<UILabel>("PlayerLevel", m_CellObj.transform);
        m_PartnerScrollPanel = m_CellObj.transform.FindChild("PartnerScrollPanel/Scroll").gameObject;
        m_FightPowerLabel = GetChildComponent<UILabel>("PlayerFightPower", m_CellObj.transform);
        m_HonourGradeLabel = GetChildComponent<UILabel>("HonourGrade", m_CellObj.transform);
        m_RewardLabel = GetChildComponent<UILabel>("PlayerReward", m_CellObj.transform);
        m_ButText = GetChildComponent<UILabel>("ChallengeButton/Text", m_CellObj.transform);
        MainManager.Get().SetBlackSide(m_ButText);
        m_CellBg = GetChildComponent<UISprite>("PublicBg4", m_CellObj.transform);
        m_TiaoZhanButMsg = GetChildComponent<UIMyButtonMessage>("ChallengeButton", m_CellObj.transform);
    }
    /// <summary>
    /// Does nothing while the board is absent. The cell object is built on the first call and
    /// reused afterwards, so calling SetObj again refreshes the row in place.
    /// </summary>
    public void SetObj()
    {
        if (AthleticsHonourManager.Get().m_Broad != null)
        {
            if (m_CellObj == null)
            {
                InitCellObj();
            }
            if (m_PlayerType != AthleticsPlayerType.OWN)
            {
                // Rows step 77 units down from the prefab's position per index, so index 3 sits
                // 231 units below it.
                m_CellObj.transform.localPosition = AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab.transform.localPosition + new Vector3(0, -77 * m_Index, 0);
            }
            else
            {
                m_CellObj.transform.localPosition = new Vector3(8, -400, 0);
            }
            m_NameLabel.text = m_PlayerName;
            m_NameButMsg.iPara = m_Index;
            m_TiaoZhanButMsg.iPara = m_Index;
            m_ProfLabel.text = RoleBroad.GetProfessionName(m_PlayerProf);
            m_LevelLabel.text = m_PlayerLevel.ToString();
            SetPartnerObj();
            // Each switch case overwrites this default text. A type no case handles, such as
            // UNUSE, keeps it and leaves the button's visibility unchanged.
            m_ButText.text = GameUI.Get().GetDicText(50098);
            m_FightPowerLabel.text = m_PlayerFightPower.ToString();
            // A grade of exactly 600 shows a dictionary text in place of the number; any other
            // grade is printed as is.
            m_HonourGradeLabel.text = m_PlayerHonourGrade == 600 ? GameUI.Get().GetDicText(10249) : m_PlayerHonourGrade.ToString();//paiming
            m_RewardLabel.text = string.Format(GameUI.Get().GetDicText(10408), m_PlayerReward, AthleticsHonourCellBaseData.m_RewardTime);
            // Set before the switch so that only the OWN case replaces this tint with white.
            m_CellBg.color = new Color32(13, 156, 189, 255);
            switch (m_PlayerType)
            {
                case AthleticsPlayerType.CAN_FIGHT:
                    m_ButText.text = GameUI.Get().GetDicText(50098);
                    // The label's parent is ChallengeButton, so this shows or hides the whole
                    // button along with its children.
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.CANNOT_FIGHT:
                    m_ButText.text = GameUI.Get().GetDicText(50098);
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
                    break;
                case AthleticsPlayerType.FIGHT_ME:
                    m_ButText.text = GameUI.Get().GetDicText(50133);
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.OWN:
                    m_ButText.text = GameUI.Get().GetDicText(50101);
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    m_CellBg.color = new Color32(255, 255, 255, 255);
                    break;
            }
            // Runs after the switch and recolors every label in the cell, yellow for the own row
            // and white for the others, overriding label colors set above.
            UILabel[] AllLabel = m_CellObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel label in AllLabel)
            {
                if (m_PlayerType == AthleticsPlayerType.OWN)
                    label.color = Color.yellow;
                else
                    label.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Makes the icon objects match the filtered partner list. Surplus objects are destroyed first.
    /// Each index then reuses an existing object or clones the partner prefab, gets placed,
    /// receives the row index as its button parameter and is refreshed with the item for its id.
    /// Each id must parse as an int.
    /// </summary>
    public void SetPartnerObj()
    {
        GameObject tempobj = null;
        if (m_PlayerPartnerList.Length < m_PartnerObjList.Count)
        {
            // i is never incremented. Remove shrinks the list, so index i points at the next
            // surplus object until Count equals the list length; with 5 objects and 3 ids, index 3
            // is removed twice.
            for (int i = m_PlayerPartnerList.Length; i < m_PartnerObjList.Count; )
            {
                tempobj = m_PartnerObjList[i] as GameObject;
                m_PartnerObjList.Remove(tempobj);
                GameObject.DestroyImmediate(tempobj);
            }
        }
        for (int i = 0; i < m_PlayerPartnerList.Length; i++)
        {
            if (i < m_PartnerObjList.Count)
            {
                tempobj = m_PartnerObjList[i] as GameObject;
            }
            else
            {
                tempobj = UnityEngine.GameObject.Instantiate(AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab) as GameObject;
                tempobj.name = "partnerCell_" + i;
                tempobj.transform.parent = m_PartnerScrollPanel.transform;
                tempobj.transform.localScale = Vector3.one;
                m_PartnerObjList.Add(tempobj);
            }
            (tempobj).transform.localPosition = AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab.transform.localPosition + new Vector3(80 * i, 0, 0);
            UIMyButtonMessage tempBt = GetChildComponent<UIMyButtonMessage>("sprite", (m_PartnerObjList[i] as GameObject).transform);
            tempBt.iPara = m_Index;
            Item tempItem = Item.GetItem(Convert.ToInt32(m_PlayerPartnerList[i]), 0);
            (m_PartnerObjList[i] as GameObject).GetComponent<BagItemBroad>().Refresh(tempItem);
        }
    }
    /// <summary>
    /// Centres n icons inside a 320-unit width with step 320 / n (integer division), then shifts
    /// left by 12. For n = 4 the step is 80, and x runs -132, -52, 28 and 108 for indexes 0 to 3.
    /// </summary>
    private Vector3 GetPartnerPos(int index)
    {
        int maxWidth = 320;
        int step = maxWidth / m_PlayerPartnerList.Length;
        Vector3 newVec = AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab.transform.localPosition;
        newVec.x = (1 - m_PlayerPartnerList.Length) * step / 2 + index * step - 12;
        return newVec;
    }
    /// <summary>
    /// Partner icons are parented under the scroll panel inside the cell, so destroying the cell
    /// removes them too. The list is only emptied.
    /// </summary>
    public void Destroy()
    {
        m_PartnerObjList.Clear();
        GameObject.DestroyImmediate(m_CellObj);
        m_CellObj = null;
    }
}
//巅峰
public class AthleticsHonourModelCellData : AthleticsHonourCellBaseData
{
    #region data
    public DataGeneral m_PlayerDataGeneral;
    /// <summary>
    /// SetPlayerType searches this text for the local player's GUID digits. SetData does not copy
    /// it.
    /// </summary>
    public string m_FightPlayerGuidStr;
    #endregion
    #region UI
    public GameObject m_ModelButCellObj;
    private UISprite m_NameBgSprite;
    private UILabel m_NameLabel;
    private UILabel m_RewardLabel;
    private UIMyButtonMessage m_ChallengeButMsg;
    private UIMyButtonMessage m_DetailMsg;
    private UISprite m_ButText;
    #endregion
    /// <summary>
    /// Holds three button positions, shared by all model cells and filled by the first constructor
    /// call. m_Index picks one of them.
    /// </summary>
    private static Vector3[] m_PosVec;
    public AthleticsHonourModelCellData()
    {
        if (m_PosVec == null)
        {
            m_PosVec = new Vector3[3];
            m_PosVec[0] = new Vector3(0f, 66f, 0f);
            m_PosVec[1] = new Vector3(-179f, -0.7f, 0f);
            m_PosVec[2] = new Vector3(198.5f, -10f, 0f);
        }
    }
    /// <summary>
    /// PlayerReward defaults to 100. SetModelButObj shows the band reward from GetYuQiReward rather
    /// than this value.
    /// </summary>
    public void InitData(long PlayerGuid, AthleticsPlayerType PlayerType, short PlayerHonourGrade, DataGeneral PlayerDataGeneral, string PlayerName, int Index, int PlayerReward = 100)
    {
        m_PlayerGuid = PlayerGuid;
        m_PlayerType = PlayerType;
        m_PlayerHonourGrade = PlayerHonourGrade;
        m_PlayerDataGeneral = PlayerDataGeneral;
        m_PlayerName = PlayerName;
        m_PlayerReward = PlayerReward;
        m_Index = Index;
    }
    /// <summary>
    /// Copies the seven fields InitData sets, while m_FightPlayerGuidStr and the UI references keep
    /// this instance's values. m_PlayerName is read through its getter.
    /// </summary>
    public void SetData(AthleticsHonourModelCellData tempData)
    {
        m_PlayerGuid = tempData.m_PlayerGuid;
        m_PlayerType = tempData.m_PlayerType;
        m_PlayerHonourGrade = tempData.m_PlayerHonourGrade;
        m_PlayerDataGeneral = tempData.m_PlayerDataGeneral;
        m_PlayerName = tempData.m_PlayerName;
        m_PlayerReward = tempData.m_PlayerReward;
        m_Index = tempData.m_Index;
    }
    /// <summary>
    /// Skips everything while the board is absent. Scale is reset to one on every call, which
    /// undoes Disable's zero scale.
    /// </summary>
    public void SetModelButObj()
    {
        if (AthleticsHonourManager.Get().m_Broad != null)
        {
            if (m_ModelButCellObj == null)
            {
                InitButCellObj();
            }
            m_ModelButCellObj.transform.localScale = Vector3.one;

            // An index of 3 or more is stored back as 0, so the position and both button
            // parameters use 0; index 4 lands at (0, 66, 0).
            m_Index = m_Index >= 3 ? 0 : m_Index;
            m_ModelButCellObj.transform.localPosition = m_PosVec[m_Index];
            m_ChallengeButMsg.iPara = m_Index;
            m_DetailMsg.iPara = m_Index;
            // Each type picks the button sprite. Only CANNOT_FIGHT grays it and hides the
            // challenge button; the other three cases show the button.
            switch (m_PlayerType)
            {
                case AthleticsPlayerType.CAN_FIGHT:
                    m_ButText.spriteName = "tiaozhan1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.CANNOT_FIGHT:
                    m_ButText.spriteName = "tiaozhan1";
                    m_ButText.color = Color.gray;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(false);
                    break;
                case AthleticsPlayerType.FIGHT_ME:
                    m_ButText.spriteName = "cengjibainin1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.OWN:
                    m_ButText.spriteName = "wozaizhe1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
            }
            m_ButText.MakePixelPerfect();
            m_RewardLabel.text = string.Format(GameUI.Get().GetDicText(10408), GetYuQiReward(), AthleticsHonourCellBaseData.m_RewardTime);
            m_NameLabel.text = m_PlayerName;
            // For the local player, the plain name is replaced by a dictionary text formatted with
            // the player's grade.
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
                m_NameLabel.text = string.Format(GameUI.Get().GetDicText(10409), m_PlayerHonourGrade);
            switch (m_PlayerHonourGrade)
            {
                case 1:
                    m_NameBgSprite.color = Color.red;
                    break;
                case 2:
                    m_NameBgSprite.color = Color.blue;
                    break;
                default:
                    m_NameBgSprite.color = Color.white;
                    break;
            }
        }
    }
    /// <summary>
    /// Clones the model prefab under the prefab's parent and caches its child components.
    /// SetModelButObj calls it only while the object is missing.
    /// </summary>
    public void InitButCellObj()
    {
        m_ModelButCellObj = UnityEngine.Object.Instantiate(AthleticsHonourManager.Get().m_Broad.m_ModelCellPrefab) as GameObject;
        m_ModelButCellObj.transform.parent = AthleticsHonourManager.Get().m_Broad.m_ModelCellPrefab.transform.parent;
        m_ModelButCellObj.name = "ModelButCell_" + m_Index;
        m_ChallengeButMsg = GetChildComponent<UIMyButtonMessage>("ChallengeButton", m_ModelButCellObj.transform);
        m_DetailMsg = GetChildComponent<UIMyButtonMessage>("DetailBut", m_ModelButCellObj.transform);
        m_ButText = GetChildComponent<UISprite>("ChallengeButton/Text", m_ModelButCellObj.transform);
        m_NameLabel = GetChildComponent<UILabel>("Name", m_ModelButCellObj.transform);
        m_NameBgSprite = GetChildComponent<UISprite>("NameBg", m_ModelButCellObj.transform);
        m_RewardLabel = GetChildComponent<UILabel>("reward", m_ModelButCellObj.transform);
    }
    /// <summary>
    /// Hides the button by scaling it to zero without destroying it.
    /// </summary>
    public void Disable()
    {
        if (m_ModelButCellObj != null) m_ModelButCellObj.transform.localScale = Vector3.zero;
    }
    /// <summary>
    /// Only UNUSE is resolved: any other value comes back unchanged, and the result is returned
    /// rather than stored. Checks run in order: the own GUID gives OWN, a GUID found in
    /// m_FightPlayerGuidStr gives FIGHT_ME, then a shared grade of 50 or less gives CAN_FIGHT and
    /// 51 or more gives CANNOT_FIGHT.
    /// </summary>
    public AthleticsPlayerType SetPlayerType(AthleticsPlayerType temp)
    {
        AthleticsPlayerType tempType = temp;
        if (tempType == AthleticsPlayerType.UNUSE)
        {
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                tempType = AthleticsPlayerType.OWN;
            }
            else if (m_FightPlayerGuidStr.Contains(GameMain.m_sGameMain.m_Me.GetGUID().ToString()))
            {
                tempType = AthleticsPlayerType.FIGHT_ME;
            }
            else if (AthleticsHonourCellBaseData.m_MeHonourGrade <= 50)
            {
                tempType = AthleticsPlayerType.CAN_FIGHT;
            }
            else
            {
                tempType = AthleticsPlayerType.CANNOT_FIGHT;
            }
        }
        return tempType;
    }
}

public class AthleticsHonourCellBaseData
{
    public long m_PlayerGuid;
    public AthleticsPlayerType m_PlayerType;
    public short m_PlayerHonourGrade;
    public int m_PlayerReward;
    public int m_Index;
    public static int m_MeHonourGrade;
    public static int m_MeYuanQi;
    private string playerName;
    /// <summary>
    /// Returns the local player's current name when this row's GUID matches the local player;
    /// otherwise returns the stored name.
    /// </summary>
    public string m_PlayerName
    {
        get
        {
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                return GameMain.m_sGameMain.m_Me.GetName();
            }
            return playerName;
        }
        set { playerName = value; }
    }
    public static int m_MeRewardYuanqi;
    /// <summary>
    /// Stays -1 until the first constructor call derives it from the globalconf table.
    /// </summary>
    public static int m_RewardTime = -1;
    /// <summary>
    /// One reward band: ranks m_Start through m_End, both inclusive, earn m_Reward, capped by
    /// m_UpLimit.
    /// </summary>
    private struct QuanQiPaiHangData
    {
        public int m_Index;
        public int m_Start;
        public int m_End;
        public int m_Reward;
        public int m_UpLimit;
        public QuanQiPaiHangData(int index, int start, int end, int reward, int upLimit)
        {
            m_Index = index;
            m_Start = start;
            m_End = end;
            m_Reward = reward;
            m_UpLimit = upLimit;
        }
    }
    private static QuanQiPaiHangData[] m_QuanQiPaiHangDatas;
    /// <summary>
    /// Loads the shared tables once, on the first construction of either cell kind. The config
    /// value is divided by 60 with integer division, so 3600 gives 60 and 90 gives 1. Band rows are
    /// read by keys "1" up to the row count into slots 0 onward, and int.Parse throws on a
    /// non-numeric cell.
    /// </summary>
    public AthleticsHonourCellBaseData()
    {
        if (m_QuanQiPaiHangDatas == null)
        {
            Table globalConfTable = TableManager.Get().GetTableFrom("globalconf");
            int val = Convert.ToInt32(globalConfTable.GetIniData("LiXianRankRewardTime", "Value"));
            m_RewardTime = val / 60;
            Table qqphTable = TableManager.Get().GetTableFrom("yuanqipaihang");
            m_QuanQiPaiHangDatas = new QuanQiPaiHangData[qqphTable.GetIniCount()];
            for (int i = 0; i < m_QuanQiPaiHangDatas.Length; i++)
            {
                m_QuanQiPaiHangDatas[i] = new QuanQiPaiHangData(i, int.Parse(qqphTable.GetIniData((i + 1).ToString(), "rankingStart")),
                   int.Parse(qqphTable.GetIniData((i + 1).ToString(), "rankingEnd")),
                   int.Parse(qqphTable.GetIniData((i + 1).ToString(), "yuanQi")),
                   int.Parse(qqphTable.GetIniData((i + 1).ToString(), "upLimit")));
            }
        }
    }
    /// <summary>
    /// Returns null when no child exists at PathStr, otherwise that child's T component. The path
    /// may name nested children such as "ChallengeButton/Text".
    /// </summary>
    public T GetChildComponent<T>(string PathStr, Transform parent) where T : Component
    {
        if (parent.FindChild(PathStr) == null)
            return null as T;
        else
            return (parent.FindChild(PathStr)).GetComponent<T>();
    }
    /// <summary>
    /// Refuses the local player's own row, and any request while the remaining time is above zero,
    /// each with a flow-word notice. Otherwise it sends a challenge request carrying this row's
    /// GUID.
    /// </summary>
    public void DealChallengeEvent()
    {
        if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            ScreenFlowWordMgr.Get().Add(34010);
            return;
        }
        if (AthleticsHonourManager.Get().m_RemainTime > 0)
        {
            ScreenFlowWordMgr.Get().Add(34009);
            return;
        }
        SendNM_APPLY_CHALLENGEOFFLINE Proto = new SendNM_APPLY_CHALLENGEOFFLINE();
        Proto.m_PlayerGuid = m_PlayerGuid;
        Proto.Send();
    }
    /// <summary>
    /// The local player's row opens the role screen and stops. For other rows, the detail data
    /// allows a challenge only for CAN_FIGHT or FIGHT_ME with no remaining time. bShowButton then
    /// chooses between the detail panel and ViewInfo.
    /// </summary>
    public void ShowDetail(bool bShowButton = true)
    {
        long tempGuid = 0;
        string tempPlayerName = string.Empty;
        tempGuid = m_PlayerGuid;
        tempPlayerName = m_PlayerName;
        if (tempGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_QiangHua);
            return;
        }
        if (m_PlayerType == AthleticsPlayerType.CAN_FIGHT || m_PlayerType == AthleticsPlayerType.FIGHT_ME)
        {
            if (AthleticsHonourManager.Get().m_RemainTime <= 0)
            {
                OtherDetailManager.Get().SetData(tempGuid, tempPlayerName, true);
            }//场景内不能挑战，设置成不能挑战状态
            else
            {
                OtherDetailManager.Get().SetData(tempGuid, tempPlayerName, false);
            }
        }
        else
        {
            OtherDetailManager.Get().SetData(tempGuid, tempPlayerName, false);
        }
        if (bShowButton)//查看数据
        {
            OtherDetailManager.Get().Show(true);
        }
        else//个人信息
        {
            MusterManager.Get().ViewInfo(tempGuid, 1);
        }
    }
    #region 获取原气具体数值
    /// <summary>
    /// Returns the reward of the first band whose inclusive range holds the grade, or 0 when none
    /// does. With bands 1-10 and 11-50, grade 10 takes the first band and grade 51 gets 0; if
    /// ranges overlap, the earlier band wins.
    /// </summary>
    public int GetYuQiReward()
    {
        for (int i = 0; i < m_QuanQiPaiHangDatas.Length; i++)
        {
            if (m_PlayerHonourGrade >= m_QuanQiPaiHangDatas[i].m_Start && m_PlayerHonourGrade <= m_QuanQiPaiHangDatas[i].m_End)
            {
                return m_QuanQiPaiHangDatas[i].m_Reward;
            }
        }
        return 0;
    }
    /// <summary>
    /// Uses the same scan as GetYuQiReward but returns the band's upper limit, also 0 when no band
    /// matches.
    /// </summary>
    public int GetYuQiMaxReward()
    {
        for (int i = 0; i < m_QuanQiPaiHangDatas.Length; i++)
        {
            if (m_PlayerHonourGrade >= m_QuanQiPaiHangDatas[i].m_Start && m_PlayerHonourGrade <= m_QuanQiPaiHangDatas[i].m_End)
            {
                return m_QuanQiPaiHangDatas[i].m_UpLimit;
            }
        }
        return 0;
    }
    #endregion
}
