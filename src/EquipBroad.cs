/*
 * Drives a two-panel Unity equipment board for one target bag item: the QiangHua panel shows the
 * item's first attribute before and after one more intensify level with its costs, and the LianHua
 * panel shows the current and next star or quality state, a progress bar and seven material slots.
 * Start loads five tables, finds every widget, registers the board with EquipManager and the guide
 * manager, then calls Clear, which resets the selection state and refreshes both panels. Callers
 * set m_TargetBagItemBroad and call Refresh; RefreshQiangHuaInfoPanel derives m_TargetItem from
 * it, and RefreshLianHuaInfoPanel then reads m_TargetItem, so that order matters. Click handlers
 * add to m_ItemClickCount and m_CurCostValue and send the intensify or refine messages, while
 * Update flashes the lit star sprites on a timer.
 */
using System;
using System.Collections;
using UnityEngine;
using Engine.Utility;


public class EquipBroad : MonoBehaviour
{

    /// <summary>
    /// Rows of the equipupgrade table are keyed by intensify level as a string, and columns are
    /// named rank1Cost to rank7Cost. The table feeds the QiangHua cost label and the
    /// m_EquipUpGradeDatas grid.
    /// </summary>
    private Table m_EquipUpdate;
    /// <summary>
    /// Rows of the equiprefine table are keyed by the item's quality as an int. The table holds
    /// "Exp"+star columns for the points the next star needs and "Rank"+slot+"Exp" columns for the
    /// points one material gives.
    /// </summary>
    private Table m_EquipRefine;
    /// <summary>
    /// Rows of the vipupgradecost table are keyed by intensify level, and its columns are built by
    /// GetReturnDis and GetFastDis from the item quality.
    /// </summary>
    private Table m_VipUpgradeCostTable;
    /// <summary>
    /// Rows of the equipbase table are keyed by item number. It supplies the starAttrValueN and
    /// starAttrGrowN bonuses, the icon, the name and the quality.
    /// </summary>
    private Table m_EquipbaseTable;
    /// <summary>
    /// Rows are keyed by quality as an int. The "price" column is parsed as a float ratio of
    /// currency per LianHua point.
    /// </summary>
    private Table m_yuanbaorefineTable;

    /// <summary>
    /// Within this class, RefreshQiangHuaInfoPanel reassigns this field from m_TargetBagItemBroad,
    /// and Clear sets it to null.
    /// </summary>
    public Item m_TargetItem;
    public BagItemBroad m_TargetBagItemBroad;

    /// <summary>
    /// Sets the number of LianHua material slots and sizes both count arrays. Slots 0 to 5 hold bag
    /// materials and the last slot, index 6, holds the player's currency. m_ItemPanel needs at
    /// least this many entries.
    /// </summary>
    int m_CostItemTypeNum = 7;

    private int m_AniPlayNum;
    public GameObject m_QiangHuaPanel;

    private UILabel m_QiangHuaQianLabel;
    private UILabel m_QiangHuaHouLabel;

    private UILabel m_costLabel;
    private UILabel m_goldLabel;

    public UISprite m_ReturnMoneySprite;
    public UISprite m_FastQiangHuaSprite;

    private bool m_QiangHuaReturnMoneyType;
    private bool m_QiangHuaFastType;

    private UILabel m_ReturnMoneyTypeLabel;
    private UILabel m_FastTypeLabel;

    /// <summary>
    /// Read from the MaxHeroLv global config in Start. The QiangHua after-label and costs are shown
    /// only while the item's intensify level is below this value.
    /// </summary>
    private int m_MaxLevel;
    /// <summary>
    /// A cost grid indexed [upgrade row, rank - 1], filled by InitEquipUpgradeDatas and summed by
    /// GetLianHuaCostMoney.
    /// </summary>
    private int[,] m_EquipUpGradeDatas;


    public GameObject m_Selected;

    public GameObject m_LianHuaPanel;
    public GameObject m_ProgressBar;
    public GameObject[] m_ItemPanel;

    private UISprite m_CostMoneySprite;
    private UILabel m_CostItemName;
    private UILabel m_CostMoneyLabel;
    private UILabel m_NeedCaiLiaoLabel;
    private UILabel m_ProgressBarLabel;

    /// <summary>
    /// Each slot's bag count, captured when the LianHua panel refreshes. Subtracting
    /// m_ItemClickCount gives the count still displayed.
    /// </summary>
    private int[] m_OriginalItemCount;
    /// <summary>
    /// Holds how many of each slot's materials the player has picked since the last refresh.
    /// DealClickLianHua sends the nonzero entries.
    /// </summary>
    private int[] m_ItemClickCount;

    /// <summary>
    /// Holds LianHua progress points: the item's stored lianHuaProgressValue plus the points from
    /// materials and currency picked since the last refresh.
    /// </summary>
    private int m_CurCostValue;
    /// <summary>
    /// Points needed for the next star, from the "Exp"+star column. Progress counts as complete
    /// once m_CurCostValue reaches this value.
    /// </summary>
    private int m_NeedValue;
    /// <summary>
    /// Gold owed for the picked materials, computed in DealClickItem and checked against the
    /// player's gold in DealClickLianHua.
    /// </summary>
    private int m_LianHuacostMoney;
    private UISlider m_ProgressBarSlider;

    /// <summary>
    /// A scratch vector. Start uses it briefly as a local position, and afterwards it holds
    /// (16,18,1), which RefreshLianHuaInfoPanel applies as the scale of the slot labels.
    /// </summary>
    private Vector3 m_TempVector3;

    public GameObject m_SelectGO;

    public GameObject m_SelectItemAniGO;

    /// <summary>
    /// The currency cost and the points that one currency-slot click would buy, set in
    /// DealClickItem and confirmed in SureCostYuanBao.
    /// </summary>
    private float m_LianHuaCostYuanBao;
    private float m_CostYuanBaoLianHuaPoint;
    /// <summary>
    /// Running totals of the confirmed currency spend and bought points. SureCostYuanBao counts the
    /// total spend against the balance and the displayed slot count.
    /// </summary>
    private int m_LianHuaSumCostYuanBao;
    private int m_LianHuaSumYuanBaoPoint;
    /// <summary>
    /// Paces the star flashing in Update. Update stops and restarts it after each flip.
    /// </summary>
    private ETimer etimer;

    public float flashRate;//闪烁速率

    private UILabel m_LianHuaQianLabel;
    private UILabel m_LianHuaHouLabel;

    public UIAtlas m_iconAtlas;

    private Transform m_LianHuaQianStarGo;
    private Transform m_LianHuaHouStarGo;

    /// <summary>
    /// Five star sprites each for the before and after views. Lit stars use the quality sprite name
    /// plus "1", unlit stars plus "3", and Update swaps "1" and "2" to flash the lit ones.
    /// </summary>
    private UISprite[] m_LianHuaQianStarSprite;
    private UISprite[] m_LianHuaHouStarSprite;

    private Transform m_LianHuaQian;
    private Transform m_LianHuaHou;

    private UISprite m_CurPinJieSprite;
    private UISlicedSprite m_CurPinJieQuanSprite;
    private UISprite m_TargetPinJieSprite;
    private UISlicedSprite m_TargetPinJieQuanSprite;

        
    private UISprite m_YulanSprite;
    private UISprite m_QianLvBgSprite;
    private UISprite m_HouLvBgSprite;

    private UILabel m_QianLvLabel;
    private UILabel m_HouLvLabel;

    public GameObject m_UnSelected;

    private UILabel m_ZuiqiangLabel;
    private UILabel m_RuheLabel;
    private UILabel m_Tujing1Label;
    private UILabel m_Tujing2Label;
    private UILabel m_Tujing3Label;

    private UISprite m_FinalItemSprite;
    private UILabel m_FinalItemNameLabel;
    private UISlicedSprite m_FinalItemQuanSprite;

    /// <summary>
    /// Star sprites of the UnSelected panel, set once in InitUnselectPanel.
    /// </summary>
    private UISprite[] m_StarSprite;

    private GameObject m_RenderCamera;
    private ParticleSystem effectParticleSystem;

    /// <summary>
    /// Loads the tables first, because InitUnselectPanel, InitEquipUpgradeDatas and Clear all read
    /// them.
    /// </summary>
    private void Start()
    {
        m_EquipUpdate = TableManager.Get().GetTableFrom("equipupgrade");
        m_VipUpgradeCostTable = TableManager.Get().GetTableFrom("vipupgradecost");
        m_EquipRefine = TableManager.Get().GetTableFrom("equiprefine");
        m_yuanbaorefineTable = TableManager.Get().GetTableFrom("yuanbaorefine");
        m_EquipbaseTable = TableManager.Get().GetTableFrom("equipbase");
        
        // Replaces any inspector value of m_Selected with the child found under the LianHua panel.
        m_Selected = m_LianHuaPanel.transform.FindChild("Selected").gameObject;

        m_LianHuaQian = m_LianHuaPanel.transform.FindChild("Selected/LianHuaQian");
        m_LianHuaHou = m_LianHuaPanel.transform.FindChild("Selected/LianHuaHou");

        // strengPanel
        m_QiangHuaQianLabel = m_QiangHuaPanel.transform.FindChild("QiangHuaQianLabel").GetComponent<UILabel>();
        m_QiangHuaHouLabel = m_QiangHuaPanel.transform.FindChild("QiangHuaHouLabel").GetComponent<UILabel>();
        m_costLabel = m_QiangHuaPanel.transform.FindChild("CostLabel").GetComponent<UILabel>();
        m_goldLabel = m_QiangHuaPanel.transform.FindChild("GoldLabel").GetComponent<UILabel>();
        m_FastQiangHuaSprite = m_QiangHuaPanel.transform.FindChild("FastType/duigou").GetComponent<UISprite>();
        m_ReturnMoneySprite = m_QiangHuaPanel.transform.FindChild("ReturnMoneyType/duigou").GetComponent<UISprite>();
        //liantiePanel
        m_LianHuaQianLabel = m_LianHuaQian.transform.FindChild("LianHuaQianLabel").GetComponent<UILabel>();
        m_CurPinJieQuanSprite = m_LianHuaQian.transform.FindChild("SlicedSprite (quan)").GetComponent<UISlicedSprite>();
        m_QianLvBgSprite = m_LianHuaQian.transform.FindChild("Sprite (lvbg)").GetComponent<UISprite>();
        m_CurPinJieSprite = m_LianHuaQian.transform.FindChild("CurPinJie").GetComponent<UISprite>();
        m_QianLvLabel = m_LianHuaQian.transform.FindChild("LvLabel").GetComponent<UILabel>();

        m_LianHuaHouLabel = m_LianHuaHou.transform.FindChild("LianHuaHouLabel").GetComponent<UILabel>();
        m_TargetPinJieQuanSprite = m_LianHuaHou.transform.FindChild("SlicedSprite (quan)").GetComponent<UISlicedSprite>();
        m_TargetPinJieSprite = m_LianHuaHou.transform.FindChild("TargetPinJie").GetComponent<UISprite>();
        m_HouLvBgSprite = m_LianHuaHou.transform.FindChild("Sprite (lvbg)").GetComponent<UISprite>();
        m_HouLvLabel = m_LianHuaHou.transform.FindChild("LvLabel").GetComponent<UILabel>();
        m_YulanSprite = m_LianHuaHou.transform.FindChild("Sprite (yulan)").GetComponent<UISprite>();

        m_CostItemName = m_LianHuaPanel.transform.FindChild("Selected/CostItemLabel").GetComponent<UILabel>();
        m_CostMoneyLabel = m_LianHuaPanel.transform.FindChild("Selected/CostMoneyLabel").GetComponent<UILabel>();
        m_NeedCaiLiaoLabel = m_LianHuaPanel.transform.FindChild("Selected/TipsLabel").GetComponent<UILabel>();
        m_CostMoneySprite = m_LianHuaPanel.transform.FindChild("Selected/Sprite (jinbi)").GetComponent<UISprite>();
        m_ProgressBarLabel = m_ProgressBar.transform.FindChild("Label").GetComponent<UILabel>();
        m_ProgressBarSlider = m_ProgressBar.GetComponent<UISlider>();
        //QiangHua
        m_ReturnMoneyTypeLabel = m_QiangHuaPanel.transform.FindChild("ReturnMoneyType/Label").GetComponent<UILabel>();
        m_FastTypeLabel = m_QiangHuaPanel.transform.FindChild("FastType/Label").GetComponent<UILabel>();

        m_RenderCamera = this.transform.FindChild("EffectCamera").gameObject;
        // Detaches the effect camera to the scene root, so reparenting this board further down
        // does not move the camera.
        m_RenderCamera.transform.parent = null;
       
        effectParticleSystem = m_RenderCamera.transform.FindChild("e_jueyingzhan_cs006d 1 1").GetComponent<ParticleSystem>();

        // Registers this board with EquipManager, so the manager can call back into it.
        EquipManager.Get().m_EquipBroad = this;
        GameUI.Get().SetPublicBg(m_QiangHuaPanel.transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(m_LianHuaPanel.transform.FindChild("PublicBgPanel"));
        SetFont();
        etimer = new ETimer();
        etimer.Start();
        flashRate = 0.2f;


        // If a StarSp child is missing, the array keeps null entries, and the star loops in
        // RefreshLianHuaInfoPanel and Update expect five valid sprites.
        m_LianHuaQianStarSprite = new UISprite[5];
        m_LianHuaQianStarGo = m_LianHuaQian.transform.FindChild("StarSp");
        if (m_LianHuaQianStarGo != null)
        {
            for (int i = 0; i < m_LianHuaQianStarSprite.Length; i++)
            {
                m_LianHuaQianStarSprite[i] = m_LianHuaQianStarGo.transform.Find("Sprite (" + i + ")").GetComponent<UISprite>();
                m_LianHuaQianStarSprite[i].MakePixelPerfect();
            }
        }

        m_LianHuaHouStarSprite = new UISprite[5];
        m_LianHuaHouStarGo = m_LianHuaHou.transform.FindChild("StarSp");
        if (m_LianHuaHouStarGo != null)
        {
            for (int i = 0; i < m_LianHuaHouStarSprite.Length; i++)
            {
                m_LianHuaHouStarSprite[i] = m_LianHuaHouStarGo.transform.Find("Sprite (" + i + ")").GetComponent<UISprite>();
                m_LianHuaHouStarSprite[i].MakePixelPerfect();
            }
        }

        // Needs m_EquipbaseTable and m_LianHuaPanel, which are set above, and assigns
        // m_UnSelected, which the refresh code later toggles.
        InitUnselectPanel();

        // The arrays must exist before Clear runs, because Clear, Refresh and ClearLianHuaPanel
        // write to every index up to m_CostItemTypeNum.
        m_OriginalItemCount = new int[m_CostItemTypeNum];
        m_ItemClickCount=new int[m_CostItemTypeNum];
        InitEquipUpgradeDatas();
        // Starts as the label scale (16,18,1), is reused as the local position (2,0,0) when the
        // board is reparented, and is restored to the label scale afterwards.
        m_TempVector3=new Vector3(16,18,1);
        // int.Parse throws if the configured value is not an integer.
        m_MaxLevel=int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("MaxHeroLv","Value"));
        // Resets all selection state and refreshes both panels with no target, so they start
        // empty.
        Clear();
        if (RoleManager.Get().m_Broad != null)
        {
            // Places the board under the role board's Tag child at local position (2,0,0).
            this.gameObject.transform.parent = RoleManager.Get().m_Broad.transform.FindChild("Tag");
            m_TempVector3.x = 2;
            m_TempVector3.y = 0;
            m_TempVector3.z = 0;
            this.gameObject.transform.localPosition = m_TempVector3;

        }
        m_TempVector3.x = 16;
        m_TempVector3.y = 18;
        m_TempVector3.z = 1;
        // Hands the board's collider to EquipManager.
        EquipManager.Get().m_BoxCollider = (BoxCollider)this.transform.FindChild("BoxCollider").GetComponent(typeof(BoxCollider));
        //for gui
        NewComerGuideManager.Get().m_Dic[8].Add(4, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);   
        NewComerGuideManager.Get().m_Dic[8].Add(5, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);   
        NewComerGuideManager.Get().m_Dic[8].Add(6, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);   

        NewComerGuideManager.Get().m_Dic[20].Add(5, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);      
        NewComerGuideManager.Get().m_Dic[20].Add(6, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);     
        NewComerGuideManager.Get().m_Dic[20].Add(7, this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject);     



        NewComerGuideManager.Get().m_Dic[27].Add(6, this.transform.FindChild("LianHuaPanel/Selected/CaiLiaoPanel/ItemPanel0").gameObject);
        NewComerGuideManager.Get().m_Dic[27].Add(7, this.transform.FindChild("LianHuaPanel/Selected/LianHuaButton").gameObject);
        NewComerGuideManager.Get().m_Dic[31].Add(6, this.transform.FindChild("LianHuaPanel/Selected/CaiLiaoPanel/ItemPanel2").gameObject);
        NewComerGuideManager.Get().m_Dic[31].Add(7, this.transform.FindChild("LianHuaPanel/Selected/LianHuaButton").gameObject);

        // Adds text labels to the two QiangHua buttons through MainManager.
        MainManager.Get().CretaLabel("qianghuashici",0,0,this.transform.FindChild("QiangHuaPanel/QiangHuaButton").gameObject,50072,24);
        MainManager.Get().CretaLabel("danciqianghua",0,0,this.transform.FindChild("QiangHuaPanel/singleQiangHuaButton").gameObject,50073,24);

        // The fast option starts unchecked. The return-money check starts checked only when the
        // player's VIP level reaches EquipManager's m_VipPassLevel.
        m_FastQiangHuaSprite.enabled = false;

        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= EquipManager.Get().m_VipPassLevel)
        {
            m_ReturnMoneySprite.enabled = true;
        }
        else
        {
            m_ReturnMoneySprite.enabled = false;
        }


        EquipManager.Get().Show(true);


    }


    /// <summary>
    /// Chooses the panel from EquipManager's scene type: 0 shows QiangHua, and any other value
    /// shows LianHua.
    /// </summary>
    public void ShowScene()
    {
        if(EquipManager.Get().m_ShowSceneType==0)
            {
                this.ShowQiangHua();
            }
            else
            {
                this.ShowLianHua();
            }

        
    }



    /// <summary>
    /// BroadcastMessage reaches this object and all its children. DontRequireReceiver lets objects
    /// without SetLabel or SetLabelSize handlers pass silently, so every label gets the shared font
    /// at size 22.
    /// </summary>
    private void SetFont()
    {
        this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Zeroes the slot counts, hides both selection markers, drops the target and the pending
    /// currency values, then calls Refresh. With no target, Refresh empties both panels. The
    /// accumulated currency totals keep their values.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_CostItemTypeNum; i++)
        {
            m_OriginalItemCount[i] = 0;
            m_ItemClickCount[i] = 0;
        }
        ClearClickAni();
        ClearClickItemAniGO(); 
        ClearBoomAni();
        m_TargetBagItemBroad = null;
        m_TargetItem=null;
        m_LianHuaCostYuanBao = 0;
        m_CostYuanBaoLianHuaPoint = 0;
        Refresh();
    }

    /// <summary>
    /// Creates the marker on first use, then moves it under the target bag item at local z -2 so it
    /// draws in front of the icon. m_TargetBagItemBroad must be set before this call.
    /// </summary>
    public void SetSelectGO()
    {
        if (m_SelectGO == null)
        {
            m_SelectGO = SelectAnimation.Get().CreateSelcetObj();
        }

        if (m_SelectGO != null)
        {
            m_SelectGO.transform.parent = m_TargetBagItemBroad.gameObject.transform;
            m_SelectGO.transform.localScale = Vector3.one;
            m_SelectGO.transform.localPosition = new Vector3(0, 0, -2);
        }
    }
    /// <summary>
    /// Hides the marker by scaling it to zero, so SetSelectGO can reuse the same object instead of
    /// creating another.
    /// </summary>
    public void ClearClickAni()
    {
        if (m_SelectGO != null)
        {
            m_SelectGO.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Works like SetSelectGO, but for the marker on a LianHua material slot, which DealClickItem
    /// passes in.
    /// </summary>
    public void SetItemAniGO(GameObject parent)
    {
        if (m_SelectItemAniGO == null)
        {
            m_SelectItemAniGO = SelectAnimation.Get().CreateSelcetObj();
        }
        if (m_SelectItemAniGO != null)
        {
            m_SelectItemAniGO.transform.parent = parent.transform;
            m_SelectItemAniGO.transform.localScale = Vector3.one;
            m_SelectItemAniGO.transform.localPosition = new Vector3(0, 0, -2);
        }
    }

    /// <summary>
    /// Hides the slot marker only while it is shown at unit scale.
    /// </summary>
    public void ClearClickItemAniGO()
    {
        if (m_SelectItemAniGO != null && m_SelectItemAniGO.transform.localScale == Vector3.one)
        {
            m_SelectItemAniGO.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// QiangHua runs first because it sets m_TargetItem, which the LianHua refresh reads.
    /// </summary>
    public void Refresh()
    {
        RefreshQiangHuaInfoPanel();
        RefreshLianHuaInfoPanel();
    }


    public void RefreshQiangHuaInfoPanel()
    {
        // The target item is always re-read from the bag item, so a caller changes the target by
        // setting m_TargetBagItemBroad.
        if (m_TargetBagItemBroad != null)
        {
            m_TargetItem = m_TargetBagItemBroad.GetThisItem();
        }
        else
        {
            m_TargetItem = null;
        }
        if (m_TargetItem != null)
        {
            // When the item has no attributes, the QiangHua labels keep their earlier text.
            if (m_TargetItem.attribute_equ.attrList != null && m_TargetItem.attribute_equ.attrList.Count != 0)
            {
                string itemid = m_TargetItem.attribute_normal.itemNumber.ToString();
                int inilevel = m_TargetItem.attribute_equ.iStarLevel;
                m_EquipbaseTable.GetIniData(itemid,"starAttrGrow"+inilevel);
                // The value is (int)(base + starAttrValueN + (grow + starAttrGrowN) ×
                // intensifyLevel), where N is the star level. For example, base 100, star value
                // 20, grow 5, star grow 3 and level 4 give 100 + 20 + 8 × 4 = 152. The bracketed
                // codes color the attribute name white and the number green.
                m_QiangHuaQianLabel.text = "[FFFFFF]"
                                    + Item.coverArrt((arrt)(((subAttr)m_TargetItem.attribute_equ.attrList[0])).attr_type) + "[00FF00]+"
                                    + ((int)((((subAttr)m_TargetItem.attribute_equ.attrList[0])).baseValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid, "starAttrValue" + inilevel))
                                    + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid, "starAttrGrow" + inilevel))) * m_TargetItem.attribute_equ.intensifyLevel));
                m_goldLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold.ToString();
                // At or above m_MaxLevel, the after-label and costs stay blank and both option
                // labels show "-".
                if (m_TargetItem.attribute_equ.intensifyLevel < m_MaxLevel)
                {
                    // The same formula, using intensifyLevel + 1. The example above gives 100 + 20
                    // + 8 × 5 = 160.
                    m_QiangHuaHouLabel.text = "[FFFFFF]"
                                    + Item.coverArrt((arrt)(((subAttr)m_TargetItem.attribute_equ.attrList[0])).attr_type) + "[00FF00]+"
                                    + ((int)((((subAttr)m_TargetItem.attribute_equ.attrList[0])).baseValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid, "starAttrValue" + inilevel))
                                    + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid, "starAttrGrow" + inilevel))) * (1 + m_TargetItem.attribute_equ.intensifyLevel)));
                    // Reads the cost from the equipupgrade row for the current level, in the
                    // column that GetQuaString picks; a blue item at level 3 reads row "3", column
                    // rank3Cost.
                    m_costLabel.text = m_EquipUpdate.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(), GetQuaString(m_TargetItem.attribute_normal.itemQuality));
                    // The discount and crit values come from vipupgradecost columns such as
                    // "r3disc" or "r3Cri" for quality 3. Each is placed into a dictionary format
                    // string.
                    m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012), m_VipUpgradeCostTable.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(), GetReturnDis(m_TargetItem.attribute_normal.itemQuality)));
                    m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013), m_VipUpgradeCostTable.GetIniData(m_TargetItem.attribute_equ.intensifyLevel.ToString(), GetFastDis(m_TargetItem.attribute_normal.itemQuality)));
                }
                else
                {
                    m_QiangHuaHouLabel.text = string.Empty;
                    m_costLabel.text = string.Empty;
                    m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012), "-");
                    m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013), "-");

                }
            }
        }
        else
        {
            m_QiangHuaQianLabel.text = string.Empty;
            m_QiangHuaHouLabel.text = string.Empty;
            m_costLabel.text = string.Empty;
            m_goldLabel.text = string.Empty;
            m_ReturnMoneyTypeLabel.text = string.Format(GameUI.Get().GetDicText(15012), "-");
            m_FastTypeLabel.text = string.Format(GameUI.Get().GetDicText(15013), "-");
        }

        // At or above the VIP pass level, this fixed text replaces the return-money label whether
        // or not a target is set.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= EquipManager.Get().m_VipPassLevel)
        {
            m_ReturnMoneyTypeLabel.text = GameUI.Get().GetDicText(15014);
        }

    }

    /// <summary>
    /// Maps a quality to its cost column: GREEN rank2Cost, BLUE rank3Cost, VIOLET rank4Cost, ORANGE
    /// rank5Cost, YELLOW rank6Cost, RED rank7Cost, and any other quality rank1Cost.
    /// </summary>
    string GetQuaString(eITEMQUALITY e)
    {
        switch (e)
        {
            case eITEMQUALITY.ITEM_BLUE:
                {
                    return "rank3Cost";
                }
            case eITEMQUALITY.ITEM_GREEN:
                {
                    return "rank2Cost";
                }
            case eITEMQUALITY.ITEM_VIOLET:
                {
                    return "rank4Cost";
                }
            case eITEMQUALITY.ITEM_ORANGE:
                {
                    return "rank5Cost";
                }
            case eITEMQUALITY.ITEM_YELLOW:
                {
                    return "rank6Cost";
                }
            case eITEMQUALITY.ITEM_RED:
                {
                    return "rank7Cost";
                }
            default:
                {
                    return "rank1Cost";
                }
        }
    }

    /// <summary>
    /// Returns the zero-based m_EquipUpGradeDatas column that matches GetQuaString, because column
    /// j holds rank(j+1)Cost. GREEN gives 1, which is rank2Cost, and an unlisted quality gives 0.
    /// </summary>
    int GetQuaInt(eITEMQUALITY e)
    {
        switch (e)
        {
            case eITEMQUALITY.ITEM_BLUE:
                {
                    return 2;
                }
            case eITEMQUALITY.ITEM_GREEN:
                {
                    return 1;
                }
            case eITEMQUALITY.ITEM_VIOLET:
                {
                    return 3;
                }
            case eITEMQUALITY.ITEM_ORANGE:
                {
                    return 4;
                }
            case eITEMQUALITY.ITEM_YELLOW:
                {
                    return 5;
                }
            case eITEMQUALITY.ITEM_RED:
                {
                    return 6;
                }
            default:
                {
                    return 0;
                }
        }
    }


    /// <summary>
    /// Checks in order for a missing target, a battleground map, and an intensify level at or above
    /// the player's level. Each failure shows its own message and sends nothing. param becomes the
    /// pay type.
    /// </summary>
    private void DealQiangHua(int param)
    {
        if (m_TargetItem == null)
        {
            ScreenFlowWordMgr.Get().Add(24019);
            return;
        }
        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
           GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
        {
            ScreenFlowWordMgr.Get().Add(24025);
            return;
        }
        if (m_TargetItem.attribute_equ.intensifyLevel >= GameMain.m_sGameMain.m_Me.GetLevel())
        {
            ScreenFlowWordMgr.Get().Add(24016);
            return;
        }

        SendNM_SPC_INTENSIFYITEM s = new SendNM_SPC_INTENSIFYITEM();
        s.m_itemGuid = m_TargetItem.attribute_normal.guid;
        s.m_paytype = (byte)param;    //0得自己花着装备金币强化，1花钱花钱
        // The two option flags are read from whether the checkbox sprites are enabled, which
        // DealDuiGou toggles.
        s.m_ReturnMoneyType = (byte)(m_ReturnMoneySprite.enabled == true ? 1 : 0);
        s.m_FastType = (byte)(m_FastQiangHuaSprite.enabled == true ? 1 : 0);
        s.Send();
    }

    /// <summary>
    /// Sends the same request with pay type 0 and the current options, but only while a target is
    /// set. It then increments EquipManager's continue counter and restarts its spacing timer from
    /// zero with Reset and Start.
    /// </summary>
    private void ContinueSendQiangHuaMsg()
    {
        if(m_TargetItem!=null)
        {
            SendNM_SPC_INTENSIFYITEM s = new SendNM_SPC_INTENSIFYITEM();
            s.m_itemGuid = m_TargetItem.attribute_normal.guid;
            s.m_paytype = (byte)0;    //0得自己花着装备金币强化，1花钱花钱
            s.m_ReturnMoneyType = (byte)(m_ReturnMoneySprite.enabled == true ? 1 : 0);
            s.m_FastType = (byte)(m_FastQiangHuaSprite.enabled == true ? 1 : 0);
            s.Send();
            EquipManager.Get().m_ContinueQiangHuaNum++;
            EquipManager.Get().m_ContinueSendMsgSpaceTimer.Reset();
            EquipManager.Get().m_ContinueSendMsgSpaceTimer.Start();
        }
    }

    /// <summary>
    /// Clears the slot marker and zeroes progress before rebuilding, so a target without attributes
    /// ends with no progress.
    /// </summary>
    public void RefreshLianHuaInfoPanel()
    {
        ClearClickItemAniGO();
        m_CurCostValue = 0;
        if (m_TargetItem != null)
        {
            // An equipped item of the MAGICKEY type gets the UnSelected panel, just as a missing
            // target does.
            if (m_TargetBagItemBroad.m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY &&
            m_TargetBagItemBroad.m_broadType == eBroadType.WHERE_EQUIP)
            {
                m_LianHuaQian.localScale = Vector3.zero;
                m_LianHuaHou.localScale = Vector3.zero;
                ClearLianHuaPanel();
                m_Selected.SetActive(false);
                m_UnSelected.SetActive(true);
            }
            else
            {
                m_Selected.SetActive(true);
                m_UnSelected.SetActive(false);
                m_iconAtlas = GameUI.Get().GetAtlasByName(m_TargetItem.attribute_normal.atlas);
                m_CurPinJieQuanSprite.atlas = m_iconAtlas;
                m_CurPinJieQuanSprite.spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality);
                m_TargetPinJieQuanSprite.atlas = m_iconAtlas;
                m_TargetPinJieQuanSprite.spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality);

                int lv = m_TargetItem.attribute_equ.intensifyLevel;
                string s = Item.GetQualityColor(m_TargetItem.attribute_normal.itemQuality);

                // The level badge is shown only for a nonzero intensify level, in the item's
                // quality color. The after view first copies the before view.
                if (m_QianLvBgSprite != null && lv != 0)
                {
                    m_QianLvBgSprite.atlas = m_iconAtlas;
                    m_QianLvBgSprite.spriteName = "itemLevel";
                    m_HouLvBgSprite.atlas = m_iconAtlas;
                    m_HouLvBgSprite.spriteName = "itemLevel";

                    m_QianLvBgSprite.alpha = 1;
                    m_HouLvBgSprite.alpha = 1;
                    m_QianLvLabel.text = s + lv;
                    m_HouLvLabel.text = s + lv;
                }
                else
                {
                    m_QianLvBgSprite.alpha = 0;
                    m_HouLvBgSprite.alpha = 0;
                    m_QianLvLabel.text = string.Empty;
                    m_HouLvLabel.text = string.Empty;
                }

                
                // Stars below the item's star level get the quality sprite name plus "1" (lit),
                // and the rest get plus "3" (unlit). Both views start identical.
                for (int i = 0; i < m_LianHuaQianStarSprite.Length; i++)
                {
                    if (i < m_TargetItem.attribute_equ.iStarLevel)
                    {
                        m_LianHuaQianStarSprite[i].spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality) + "1";
                        m_LianHuaHouStarSprite[i].spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality) + "1";
                    }
                    else
                    {
                        m_LianHuaQianStarSprite[i].spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality) + "3";
                        m_LianHuaHouStarSprite[i].spriteName = Item.GetQua(m_TargetItem.attribute_normal.itemQuality) + "3";
                    }

                }
                //qian
                m_CurPinJieSprite.atlas = m_iconAtlas;
                // A sprite name of "0" falls back to the "weizhi" sprite.
                m_CurPinJieSprite.spriteName = m_TargetItem.attribute_normal.spriteName == "0" ? "weizhi" : m_TargetItem.attribute_normal.spriteName;

                if (m_TargetItem.attribute_equ.attrList != null && m_TargetItem.attribute_equ.attrList.Count != 0)
                {
                    m_CurCostValue = m_TargetItem.attribute_equ.lianHuaProgressValue;
                    //hou
                    m_TargetPinJieSprite.atlas = m_iconAtlas;
                    long itemid = m_TargetItem.attribute_normal.itemNumber;
                    long nextitemid;
                    eITEMQUALITY nextItemQuality;

                    // At star 5 with a quality below jinglianmaxlevel, the next step moves to item
                    // number + 1 with quality + 1. Otherwise the next item is the same one. For
                    // example, quality 3, max 5 and star 5 give the next item number and quality
                    // 4.
                    if ((int)m_TargetItem.attribute_normal.itemQuality < m_TargetItem.attribute_equ.jinglianmaxlevel
                        && m_TargetItem.attribute_equ.iStarLevel == 5)
                    {
                        nextitemid = m_TargetItem.attribute_normal.itemNumber + 1;
                        nextItemQuality = (eITEMQUALITY)((int)(m_TargetItem.attribute_normal.itemQuality) + 1);
                    }
                    else
                    {
                        nextitemid = m_TargetItem.attribute_normal.itemNumber;
                        nextItemQuality = m_TargetItem.attribute_normal.itemQuality;
                    }

                    // The after badge takes the next quality's color while keeping the same level
                    // number.
                    if (lv != 0)
                    {
                        string n = Item.GetQualityColor(nextItemQuality);
                        m_HouLvLabel.text = n + lv;
                    }

                    m_TargetPinJieSprite.spriteName = m_EquipbaseTable.GetIniData(nextitemid.ToString(), "icon");

                    // The next star is star + 1. Past 5 it wraps to 1 when the quality can still
                    // rise, or stays at 5 at the top quality. So star 5 below the maximum gives 1,
                    // and star 3 gives 4.
                    int nexStarLevel = m_TargetItem.attribute_equ.iStarLevel + 1;
                    int curStarLevel=m_TargetItem.attribute_equ.iStarLevel;
                    if((int)m_TargetItem.attribute_normal.itemQuality<m_TargetItem.attribute_equ.jinglianmaxlevel)
                    {
                        nexStarLevel = nexStarLevel > 5 ? 1 : nexStarLevel;
                    }
                    else
                    {
                        nexStarLevel = nexStarLevel > 5 ? 5 : nexStarLevel;
                    }

                    m_TargetPinJieQuanSprite.spriteName = Item.GetQua(nextItemQuality);
                    for (int i = 0; i < m_LianHuaHouStarSprite.Length; i++)
                    {
                        if (i < nexStarLevel)
                        {
                            m_LianHuaHouStarSprite[i].spriteName = Item.GetQua(nextItemQuality) + "1";
                        }
                        else
                        {
                            m_LianHuaHouStarSprite[i].spriteName = Item.GetQua(nextItemQuality) + "3";
                        }
                    }

                    m_CostItemName.text = Item.GetItem(m_TargetItem.attribute_equ.jingliancastid).attribute_normal.name;
                    // The points needed come from the equiprefine row for the item's quality and
                    // the "Exp"+current star column.
                    m_NeedValue = System.Convert.ToInt32(m_EquipRefine.GetIniData(((int)(m_TargetItem.attribute_normal.itemQuality)).ToString(), "Exp" + m_TargetItem.attribute_equ.iStarLevel).ToString());
                    m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
                    // The integer division is 1 or more only once progress reaches the need, and
                    // then the slider is clamped to 1. Otherwise the float ratio is used: 30 of
                    // 100 gives 0.3, and 120 of 100 gives 1.
                    m_ProgressBarSlider.sliderValue = (m_CurCostValue / m_NeedValue >= 1) ? 1 : (float)m_CurCostValue / (float)m_NeedValue;
                    
                    // With enough progress the money cost shows 0 and the material hint is hidden.
                    // Otherwise the hint replaces the cost and the coin icon.
                    if (m_CurCostValue >= m_NeedValue)
                    {
                        m_CostMoneyLabel.text = "0";
                        m_NeedCaiLiaoLabel.alpha = 0;
                        m_CostMoneyLabel.alpha = 1;
                        m_CostMoneySprite.alpha = 1;
                    }
                    else
                    {
                        m_NeedCaiLiaoLabel.text = GameUI.Get().GetDicText(24044);
                        m_CostMoneyLabel.alpha = 0;
                        m_CostMoneySprite.alpha = 0;
                        m_NeedCaiLiaoLabel.alpha = 1;
                    }

                    // The before value uses the current item's equipbase row and current star in
                    // the same base + bonus formula as the QiangHua label.
                    m_LianHuaQianLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)(((subAttr)m_TargetItem.attribute_equ.attrList[0])).attr_type) + "[00FF00]+"
                                            + ((int)((((subAttr)m_TargetItem.attribute_equ.attrList[0])).baseValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid.ToString(), "starAttrValue" + curStarLevel))
                                            + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(itemid.ToString(), "starAttrGrow" + curStarLevel))) * m_TargetItem.attribute_equ.intensifyLevel));


                    // The after value uses the next item's first attribute and the next item's row
                    // at the next star, multiplied by the current item's intensify level.
                    Item item = Item.GetItem((int)nextitemid);
                    if (item.attribute_equ.attrList != null && item.attribute_equ.attrList.Count != 0)
                    {
                        m_LianHuaHouLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)(((subAttr)item.attribute_equ.attrList[0])).attr_type) + "[00FF00]+"
                                                + ((int)((((subAttr)item.attribute_equ.attrList[0])).baseValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(nextitemid.ToString(), "starAttrValue" + nexStarLevel))
                                                + (((subAttr)item.attribute_equ.attrList[0]).growValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(nextitemid.ToString(), "starAttrGrow" + nexStarLevel))) * m_TargetItem.attribute_equ.intensifyLevel));

                    }

                }
                //最后一级，与curitem一样
                if ((int)m_TargetItem.attribute_normal.itemQuality == m_TargetItem.attribute_equ.jinglianmaxlevel
                    && m_TargetItem.attribute_equ.iStarLevel == 5)
                {
                    m_TargetPinJieSprite.spriteName = m_TargetItem.attribute_normal.spriteName == "0" ? "weizhi" : m_TargetItem.attribute_normal.spriteName;
                    ClearLianHuaPanel();
                    m_LianHuaQianLabel.text = "[FFFFFF]" + Item.coverArrt((arrt)(((subAttr)m_TargetItem.attribute_equ.attrList[0])).attr_type) + "[00FF00]+"
                                            + ((int)((((subAttr)m_TargetItem.attribute_equ.attrList[0])).baseValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(m_TargetItem.attribute_normal.itemNumber.ToString(), "starAttrValue" + m_TargetItem.attribute_equ.iStarLevel))
                                            + (((subAttr)m_TargetItem.attribute_equ.attrList[0]).growValue + System.Convert.ToSingle(m_EquipbaseTable.GetIniData(m_TargetItem.attribute_normal.itemNumber.ToString(), "starAttrGrow" + m_TargetItem.attribute_equ.iStarLevel))) * m_TargetItem.attribute_equ.intensifyLevel));

                    
                    
                    
                    m_LianHuaHouLabel.text = m_LianHuaQianLabel.text;
                }

                //right
                int startItemId = m_TargetItem.attribute_equ.jingliancastid / 10 * 10;
                for (int i = 0; i < m_CostItemTypeNum; i++)
                {
                    Item item;
                    int count;
                    // The last slot shows the currency item with the player's whole currency
                    // balance as its count.
                    if (i != m_CostItemTypeNum - 1)
                    {
                        item = Item.GetItem(startItemId + i);
                        count = GetTypeItemCount(startItemId + i);
                    }
                    else
                    {
                        item = Item.GetItem(2300013);    //产出来的货币的iid
                        count = GameMain.m_sGameMain.m_Me.GetYuanBao(); 

                    }
                    item.attribute_normal.count = count;
                    m_ItemPanel[i].GetComponent<BagItemBroad>().Refresh(item);

                    // A slot with a count of zero is shown as disabled.
                    if (count == 0)
                    {
                        m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(false);
                    }
                    else
                    {
                        m_ItemPanel[i].GetComponent<BagItemBroad>().SetItemAble(true);
                    }
                    // Snapshots the bag count and clears the picks, so any refresh discards
                    // selections that were not sent.
                    m_OriginalItemCount[i] = count;
                    m_ItemClickCount[i] = 0;

                    ((UILabel)m_ItemPanel[i].GetComponent<BagItemBroad>().m_countLabel).transform.localScale = m_TempVector3;
                    ((UILabel)m_ItemPanel[i].GetComponent<BagItemBroad>().m_NameLabel).transform.localScale = m_TempVector3;

                }
                m_LianHuaQian.localScale = Vector3.one;
                m_LianHuaHou.localScale = Vector3.one;


                m_CurPinJieSprite.MakePixelPerfect();
                m_TargetPinJieSprite.MakePixelPerfect();

            }
    }
        else
        {
            m_LianHuaQian.localScale = Vector3.zero;
            m_LianHuaHou.localScale = Vector3.zero;
            ClearLianHuaPanel();

            m_Selected.SetActive(false);
            m_UnSelected.SetActive(true);
        }

    }

    /// <summary>
    /// Also zeroes m_NeedValue. With the need at 0, DealClickItem's progress check stops every pick
    /// until a refresh sets the need again.
    /// </summary>
    private void ClearLianHuaPanel()
    {
        m_CostItemName.text = string.Empty;
        m_ProgressBarLabel.text = string.Empty;
        m_ProgressBarSlider.sliderValue=0;

        m_LianHuaQianLabel.text = string.Empty;
        m_LianHuaHouLabel.text = string.Empty;
        for (int i = 0; i < m_CostItemTypeNum; i++)
        {
            m_ItemPanel[i].GetComponent<BagItemBroad>().clear();
            m_OriginalItemCount[i] = 0;
            m_ItemClickCount[i] = 0;
        }
        m_NeedValue = 0;
        m_LianHuaCostYuanBao = 0;
        m_CostYuanBaoLianHuaPoint = 0;

    }

    /// <summary>
    /// Checks in order for a missing target, a battleground map, no refine material, the top
    /// quality at star 5, no picks while progress is short, and gold below m_LianHuacostMoney. Each
    /// failure shows its own message and sends nothing.
    /// </summary>
    public void DealClickLianHua()
    {
        if (m_TargetItem == null)
        {
            ScreenFlowWordMgr.Get().Add(24020);
            return;
        }

        if (GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND ||
            GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
        {
            ScreenFlowWordMgr.Get().Add(24030);
            return;
        }

        if (m_TargetItem.attribute_equ.jingliancastid == 0)
        {
            ScreenFlowWordMgr.Get().Add(24022);
            return;
        }

        if ((int)m_TargetItem.attribute_normal.itemQuality >= m_TargetItem.attribute_equ.jinglianmaxlevel
            && m_TargetItem.attribute_equ.iStarLevel == 5)
        {
            ScreenFlowWordMgr.Get().Add(24016);
            return;
        }
        // Currency picks add points but not click counts. So progress bought only with currency
        // passes this check only once it reaches the need.
        if (!IsHaveSelectItem() && m_CurCostValue < m_NeedValue)
        {
            ScreenFlowWordMgr.Get().Add(24023);
            return;
        }
        if (GameMain.m_sGameMain.m_Me.GetGold() < m_LianHuacostMoney)
        {
            ScreenFlowWordMgr.Get().Add(10001);
            return;
        }

        SendNM_QUERY_REFINE_EQUIP s = new SendNM_QUERY_REFINE_EQUIP();
        s.guid = m_TargetItem.attribute_normal.guid;
        s.m_ItemCount = new ArrayList();
        s.m_ItemID = new ArrayList();
        // Sends item id and count pairs only for slots with picks, using the same rounded-down
        // base id as the slot display.
        int startItemId = m_TargetItem.attribute_equ.jingliancastid / 10 * 10;
        for (int i = 0; i < m_ItemClickCount.Length; i++)
        {
            if (m_ItemClickCount[i] > 0)
            {
                s.m_ItemCount.Add(m_ItemClickCount[i]);
                s.m_ItemID.Add(startItemId + i);

            }
        }
        s.Send();
    }

    /// <summary>
    /// Returns true when the picks across all slots add up to more than zero.
    /// </summary>
    bool IsHaveSelectItem()
    {
        int a = 0;
        for (int i = 0; i < m_ItemClickCount.Length; i++)
        {
            a += m_ItemClickCount[i];
        }
        if (a > 0)
        {
            return true;
        }
        return false;
    }

    int GetTypeItemCount(int itemid)
    {
        return BagManager.Get().GetTypeItemCountInBag(itemid);
    }

    /// <summary>
    /// param is the slot index. Slots 0 to 5 take one bag material per click, and the last slot
    /// buys points with currency.
    /// </summary>
    private void DealClickItem(int param)
    {
        if (m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item == null)
            return;

        // m_TargetItem must be set here. An empty slot returns silently before this point.
        if ((int)m_TargetItem.attribute_normal.itemQuality >= m_TargetItem.attribute_equ.jinglianmaxlevel
            && m_TargetItem.attribute_equ.iStarLevel == 5)
        {
            ScreenFlowWordMgr.Get().Add(24016);
            return;
        }

        if (m_CurCostValue >= m_NeedValue)
        {
            ScreenFlowWordMgr.Get().Add(24024);
            return;
        }

        if (param != m_CostItemTypeNum - 1)
        {
            // Refuses a pick once none are left. For example, with 2 in the bag and 2 already
            // picked, 2 - 2 - 1 = -1 shows the shortage message.
            if ((m_OriginalItemCount[param] - m_ItemClickCount[param] - 1) < 0)
            {
                ScreenFlowWordMgr.Get().Add(20019);
                return;
            }
            //next step click
            SetItemAniGO(m_ItemPanel[param]);
            // The slot now shows the count left after this pick and is disabled at zero. The click
            // counter is increased only after the UI update below.
            int count = m_OriginalItemCount[param] - m_ItemClickCount[param] - 1;
            m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item.attribute_normal.count = count;
            m_ItemPanel[param].GetComponent<BagItemBroad>().Refresh(m_ItemPanel[param].GetComponent<BagItemBroad>().m_Item);

            if (count == 0)
            {
                m_ItemPanel[param].GetComponent<BagItemBroad>().SetItemAble(false);
            }
            else
            {
                m_ItemPanel[param].GetComponent<BagItemBroad>().SetItemAble(true);
            }

            int a = 0;
            // The points for one material come from the current quality's row and the
            // "Rank"+slot+"Exp" column.
            a = System.Convert.ToInt32(m_EquipRefine.GetIniData(((int)(m_TargetItem.attribute_normal.itemQuality)).ToString(), "Rank" + param + "Exp"));
            m_CurCostValue = m_CurCostValue + a;



            // Gold is the points added since the item's stored progress, times the lianHuaJinBi
            // config value. Stored progress 40, progress 70 after the pick and a rate of 10 give
            // 300.
            m_LianHuacostMoney = (m_CurCostValue - m_TargetItem.attribute_equ.lianHuaProgressValue) * System.Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("lianHuaJinBi", "Value"));

            m_CostMoneyLabel.text = m_LianHuacostMoney.ToString();
            m_NeedCaiLiaoLabel.alpha = 0;
            m_CostMoneyLabel.alpha = 1;
            m_CostMoneySprite.alpha = 1;
            m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
            m_ProgressBarSlider.sliderValue = (m_CurCostValue / m_NeedValue >= 1) ? 1 : (float)m_CurCostValue / (float)m_NeedValue;

            m_ItemClickCount[param]++;
        }
        else
        {

            //钻石
            float ratio = float.Parse(m_yuanbaorefineTable.GetIniData(System.Convert.ToInt32(m_TargetItem.attribute_normal.itemQuality).ToString(), "price"));
            // The points bought are the smaller of the remaining need and 20% of the need, capped
            // at 100. The cost is points × price. Need 300, progress 100 and price 2 give min(200,
            // 60) = 60 points for 120. Need 1000 from 0 gives min(1000, 200) = 200, capped to 100.
            m_CostYuanBaoLianHuaPoint = Math.Min((m_NeedValue - m_CurCostValue), (0.2f * m_NeedValue));
            m_CostYuanBaoLianHuaPoint = Math.Min(100, m_CostYuanBaoLianHuaPoint);
            m_LianHuaCostYuanBao = m_CostYuanBaoLianHuaPoint * ratio;
            // Once the don't-show flag is set, the purchase is applied without the confirmation
            // popup.
            if (EquipManager.Get().m_DontShowTip)
            {
                SureCostYuanBao(true);
            }
            else
            {
                ShowMoneyLianHuaTip();
            }
        }


    }

    /// <summary>
    /// Shows a horizontal two-button popup with the currency cost and the points, blocking other
    /// input and offering a don't-show option. The second button calls SureCostYuanBao.
    /// </summary>
    private void ShowMoneyLianHuaTip()
    {
        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(15011), m_LianHuaCostYuanBao.ToString(), m_CostYuanBaoLianHuaPoint.ToString());
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_bIsShowNotNotice = true;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(25017);
        deploy.m_Function2 = SureCostYuanBao;
        Popbox2Manager.Get().Show(deploy, true);
    }

    /// <summary>
    /// Stores the don't-show flag before the balance check, so the flag is kept even when the
    /// purchase is refused.
    /// </summary>
    void SureCostYuanBao(bool s)
    {
        EquipManager.Get().m_DontShowTip = s;
        // The balance must cover this cost plus every earlier confirmed currency cost.
        if (GameMain.m_sGameMain.m_Me.GetYuanBao() - (m_LianHuaCostYuanBao + m_LianHuaSumCostYuanBao) < 0)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }
        // The int casts drop fractions, so a cost of 120.6 adds 120 to the total.
        m_LianHuaSumCostYuanBao += (int)m_LianHuaCostYuanBao;

        m_LianHuaSumYuanBaoPoint += (int)m_CostYuanBaoLianHuaPoint;
        // The currency slot shows its snapshotted balance minus all confirmed spending.
        int count = m_OriginalItemCount[m_CostItemTypeNum - 1] - m_LianHuaSumCostYuanBao;
        m_ItemPanel[m_CostItemTypeNum - 1].GetComponent<BagItemBroad>().m_Item.attribute_normal.count = count;
        m_ItemPanel[m_CostItemTypeNum - 1].GetComponent<BagItemBroad>().Refresh(m_ItemPanel[m_CostItemTypeNum - 1].GetComponent<BagItemBroad>().m_Item);


        // Adds the bought points, truncated, to the progress that the slider and DealClickLianHua
        // read.
        m_CurCostValue = m_CurCostValue + (int)m_CostYuanBaoLianHuaPoint;

        m_ProgressBarLabel.text = m_CurCostValue + "/" + m_NeedValue;
        m_ProgressBarSlider.sliderValue = (m_CurCostValue / m_NeedValue >= 1) ? 1 : (float)m_CurCostValue / (float)m_NeedValue;
    }

    //展出强化界面
    public void ShowQiangHua()
    {
        // Switches panels by scale, which keeps both active. This can only turn the return-money
        // check on for VIP players; it never turns it off.
        m_QiangHuaPanel.transform.localScale = Vector3.one;
        m_LianHuaPanel.transform.localScale = Vector3.zero;
        if (GameMain.m_sGameMain.m_Me.GetVipLv() >= EquipManager.Get().m_VipPassLevel)
        {
            m_ReturnMoneySprite.enabled = true;
        }
    }

    //展出炼化界面
    public void ShowLianHua()
    {
        // Deactivating and then reactivating the LianHua panel's hierarchy resets its children's
        // active state before the refresh fills it.
        m_LianHuaPanel.SetActiveRecursively(false);
        m_QiangHuaPanel.transform.localScale = Vector3.zero;
        m_LianHuaPanel.transform.localScale = Vector3.one;
        m_LianHuaPanel.SetActiveRecursively(true);
        RefreshLianHuaInfoPanel();
    }


    //强化特效和炼化特效

    public void ShowLianHuaEffect()
    {
        effectParticleSystem.Play();
    }



    /// <summary>
    /// Plays the same particle system that ShowLianHuaEffect uses.
    /// </summary>
    public void ShowQiangHuaEffect()
    {
        effectParticleSystem.Play();
    }

    /// <summary>
    /// Runs only while the before view is shown at unit scale and flashRate seconds have passed.
    /// Every "1" in a star name becomes "2" and the reverse, so lit stars alternate while unlit
    /// names, which end in "3", do not change.
    /// </summary>
    void Update()
    {
        if (m_LianHuaQian.localScale == Vector3.one && etimer.TimePass(flashRate))
        {
            etimer.Stop();
            for (int i = 0; i < m_LianHuaQianStarSprite.Length; i++)
            {
                if (m_LianHuaQianStarSprite[i].spriteName.Contains("1"))
                {
                    m_LianHuaQianStarSprite[i].spriteName = m_LianHuaQianStarSprite[i].spriteName.Replace("1","2");
                }
                else if (m_LianHuaQianStarSprite[i].spriteName.Contains("2"))
                {
                    m_LianHuaQianStarSprite[i].spriteName = m_LianHuaQianStarSprite[i].spriteName.Replace("2", "1");
                }
            }

            for (int i = 0; i < m_LianHuaHouStarSprite.Length; i++)
            {
                if (m_LianHuaHouStarSprite[i].spriteName.Contains("1"))
                {
                    m_LianHuaHouStarSprite[i].spriteName = m_LianHuaHouStarSprite[i].spriteName.Replace("1", "2");
                }
                else if (m_LianHuaHouStarSprite[i].spriteName.Contains("2"))
                {
                    m_LianHuaHouStarSprite[i].spriteName = m_LianHuaHouStarSprite[i].spriteName.Replace("2", "1");
                }
            }
            etimer.Start();

        }

    }

    private void ClearBoomAni()
    {

    }

    /// <summary>
    /// Sums the first curLevel rows of the grid for this quality's column and for the next
    /// quality's column, and returns the difference. Quality costs 10 and 20 against next-quality
    /// costs 15 and 30 at level 2 give 45 - 30 = 15.
    /// </summary>
    string GetLianHuaCostMoney(int curLevel, eITEMQUALITY quality)
    {
        int a1 = 0;
        int a2 = 0;
        for (int i = 0; i < curLevel; i++)
        {
            a1 += m_EquipUpGradeDatas[i, GetQuaInt(quality)];
            a2 += m_EquipUpGradeDatas[i, GetQuaInt((eITEMQUALITY)((int)quality + 1))];
        }
        return (a2 - a1).ToString();
    }



    /// <summary>
    /// Reads rows keyed "0" up to count - 1 for all seven rank columns. Convert.ToInt32 throws on a
    /// non-numeric cell.
    /// </summary>
    void InitEquipUpgradeDatas()
    {
        int a = m_EquipUpdate.GetIniCount();
        m_EquipUpGradeDatas = new int[a, 7];

        for (int i = 0; i < a; i++)
        {
                            //0 1 2 3 4 5 6 --> 1 2 3 4 5 6 7 表格上的级别
            for (int j = 0; j < 7; j++)
            {
                m_EquipUpGradeDatas[i, j] = System.Convert.ToInt32(m_EquipUpdate.GetIniData(i.ToString(),"rank"+(j+1)+"Cost"));
            }
        }
    }

    /// <summary>
    /// param 0 toggles the return-money check, and any other value toggles the fast check. The
    /// enabled state of each sprite is the option value that DealQiangHua sends.
    /// </summary>
    private void DealDuiGou(int param)
    {
        if (param == 0)
        {
            m_ReturnMoneySprite.enabled = !m_ReturnMoneySprite.enabled;
        }
        else
        {
            m_FastQiangHuaSprite.enabled = !m_FastQiangHuaSprite.enabled;
        }
    }

    /// <summary>
    /// Builds the vipupgradecost column name from the quality's int value; quality 4 gives "r4disc"
    /// here and "r4Cri" in GetFastDis.
    /// </summary>
    string GetReturnDis(eITEMQUALITY e)
    {
        return "r" + (int)e + "disc";
    }
    string GetFastDis(eITEMQUALITY e)
    {
        return "r" + (int)e + "Cri";

    }



    /// <summary>
    /// Fills the UnSelected panel from one of two fixed equipbase rows, chosen by player class: 0
    /// picks the first and any other class the second. All five stars are lit, and the name and
    /// frame use that row's quality, with text labels at size 28.
    /// </summary>
    void InitUnselectPanel()
    {
        m_UnSelected = m_LianHuaPanel.transform.FindChild("UnSelected").gameObject;
        string itemid = "";
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_Class == 0)//默认是男
        {
            itemid = "11000117";
            
        }
        else
        {
            itemid = "11000217";
        }
        int quality = System.Convert.ToInt32(m_EquipbaseTable.GetIniData(itemid,"quality"));
        m_StarSprite = new UISprite[5];
        Transform star = m_UnSelected.transform.FindChild("StarSp");
        if (star != null)
        {
            for (int i = 0; i < m_StarSprite.Length; i++)
            {
                m_StarSprite[i] = star.transform.Find("Sprite (" + i + ")").GetComponent<UISprite>();
                m_StarSprite[i].spriteName = Item.GetQua((eITEMQUALITY)quality) + "1";
            }
        }
        m_FinalItemNameLabel = m_UnSelected.transform.FindChild("Label(name)").GetComponent<UILabel>();
        string s= Item.GetQualityColor((eITEMQUALITY)quality);
        m_FinalItemNameLabel.text = s+m_EquipbaseTable.GetIniData(itemid, "name");
        m_FinalItemSprite = m_UnSelected.transform.FindChild("Sprite (final)").GetComponent<UISprite>();
        m_FinalItemQuanSprite = m_UnSelected.transform.FindChild("SlicedSprite (quan)").GetComponent<UISlicedSprite>();
        m_FinalItemQuanSprite.atlas = GameUI.Get().m_EquipAtlas;
        m_FinalItemSprite.atlas = GameUI.Get().m_EquipAtlas;
        m_FinalItemQuanSprite.spriteName = Item.GetQua((eITEMQUALITY)quality);
        m_FinalItemSprite.spriteName = m_EquipbaseTable.GetIniData(itemid,"icon");
        m_ZuiqiangLabel = m_UnSelected.transform.FindChild("Label(zuiqiang)").GetComponent<UILabel>();
        m_ZuiqiangLabel.SetLabelSize(28);
        m_ZuiqiangLabel.text = GameUI.Get().GetDicText(24039);
        m_RuheLabel = m_UnSelected.transform.FindChild("Label(ruhe)").GetComponent<UILabel>();
        m_RuheLabel.SetLabelSize(28);
        m_RuheLabel.text = GameUI.Get().GetDicText(24040);
        
        m_Tujing1Label = m_UnSelected.transform.FindChild("Label(tujing1)").GetComponent<UILabel>();
        m_Tujing1Label.text = GameUI.Get().GetDicText(24041);
        m_Tujing2Label = m_UnSelected.transform.FindChild("Label(tujing2)").GetComponent<UILabel>();
        m_Tujing2Label.text = GameUI.Get().GetDicText(24042);
        m_Tujing3Label = m_UnSelected.transform.FindChild("Label(tujing3)").GetComponent<UILabel>();
        m_Tujing3Label.text = GameUI.Get().GetDicText(24043);


    }
}
