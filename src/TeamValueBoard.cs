/*
 * Shows a point breakdown for the player or one general, plus four team-wide point bars. Awake
 * binds child widgets by path and caches five tables, and Start takes the player's general
 * dictionary. SetSelectData either draws at once or, for a general whose m_iPro is 0, sends a
 * SendPartnerInfoMsg instead. SetData writes the title, then PerData fills the four per-stat rows
 * and TeamData the four team bars. A partner ID of -1 stands for the player character throughout.
 */
using System.Collections.Generic;
using UnityEngine;


public class TeamValueBoard : MonoBehaviour {
	
	#region T_ 文本
    private UILabel T_lblPoint;
    private UILabel T_lblLvPoint;
    private UILabel T_lblEquipPoint;
    private UILabel T_lblExtraPoint;
    private UILabel T_lblTotalPoint;
    private UILabel T_lblRata;
    private UILabel T_lblTeamPoint;
    private UILabel T_lblBottom;
	#endregion
	
	#region m_ 数据
    private UILabel m_lblTeamHP;
    private UILabel m_lblTeamAtt;
    private UILabel m_lblTeamDef;
    private UILabel m_lblTeamRage;

    private UILabel m_lblTeamHp_Des;
    private UILabel m_lblTeamAtt_Des;
    private UILabel m_lblTeamDef_Des;
    private UILabel m_lblTeamRage_Des;

    private UISlider m_SliderHp;
    private UISlider m_SliderAtt;
    private UISlider m_SliderDef;
    private UISlider m_SliderRage;
	
	/// <summary>
	/// Same dictionary object as the player's m_GeneralDic, set in Start. SetData with -1 never
	/// reads it, but any general ID needs Start to have run.
	/// </summary>
	private Dictionary<int, DataGeneral>	m_PartnerDic;

    /// <summary>
    /// Rows are in Att, Def, Hp, Rage order as added in InitValue; PerData uses index i both for
    /// the extra-table column and for equipment slot i.
    /// </summary>
    private List<PointsInfo> m_PointsList = new List<PointsInfo>();
	#endregion

	#region 表格
    private Table m_TableLv;
    private Table m_TableEquip;
    private Table m_TableExtra;
    private Table m_TablePointsLv;
    private Table m_TableGlobal;
	#endregion

    void Awake()
    {
        InitValue();

        // PerData reads the level, equipment, extra and global tables; TeamData reads only the
        // points-to-level table.
        m_TableLv = TableManager.Get().GetTableFrom("charactorleveltopoints");
        m_TableEquip = TableManager.Get().GetTableFrom("equipleveltopoint");
        m_TableExtra = TableManager.Get().GetTableFrom("specialbounds");
        m_TablePointsLv = TableManager.Get().GetTableFrom("pointstolevel");
        m_TableGlobal = TableManager.Get().GetTableFrom("globalconf");
    }

    void Start()
    {
        // Taken here rather than in Awake; a general lookup made before Start would throw on the
        // null dictionary.
        m_PartnerDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;

    }

    void InitValue()
    {

        PointsInfo _tPInfo;

        // Rows are added in this order, not by the numeric prefixes in the child names; the team
        // bars use Hp, Att, Def, Rage instead.
        _tPInfo = transform.FindChild("Detail/2Att").GetComponent<PointsInfo>();
        m_PointsList.Add(_tPInfo);

        _tPInfo = transform.FindChild("Detail/3Def").GetComponent<PointsInfo>();
        m_PointsList.Add(_tPInfo);

        _tPInfo = transform.FindChild("Detail/1Hp").GetComponent<PointsInfo>();
        m_PointsList.Add(_tPInfo);

        _tPInfo = transform.FindChild("Detail/4Rage").GetComponent<PointsInfo>();
        m_PointsList.Add(_tPInfo);

        T_lblPoint = transform.FindChild("BG/Label(point)").GetComponent<UILabel>();
        T_lblLvPoint = transform.FindChild("BG/Label1").GetComponent<UILabel>();
        T_lblEquipPoint = transform.FindChild("BG/Label2").GetComponent<UILabel>();
        T_lblExtraPoint = transform.FindChild("BG/Label3").GetComponent<UILabel>();
        T_lblTotalPoint = transform.FindChild("BG/Label4").GetComponent<UILabel>();
        T_lblRata = transform.FindChild("BG/Label5").GetComponent<UILabel>();
        T_lblTeamPoint = transform.FindChild("BG/Label(Teampoint)").GetComponent<UILabel>();
        T_lblBottom = transform.FindChild("BG/Label(Buttom)").GetComponent<UILabel>();

        m_lblTeamHP = transform.FindChild("Team/1Hp/Progress Bar/Label").GetComponent<UILabel>();
        m_lblTeamAtt = transform.FindChild("Team/2Att/Progress Bar/Label").GetComponent<UILabel>();
        m_lblTeamDef = transform.FindChild("Team/3Def/Progress Bar/Label").GetComponent<UILabel>();
        m_lblTeamRage = transform.FindChild("Team/4Rage/Progress Bar/Label").GetComponent<UILabel>();

        m_lblTeamHp_Des = transform.FindChild("Team/1Hp/Label(des)").GetComponent<UILabel>();
        m_lblTeamAtt_Des = transform.FindChild("Team/2Att/Label(des)").GetComponent<UILabel>();
        m_lblTeamDef_Des = transform.FindChild("Team/3Def/Label(des)").GetComponent<UILabel>();
        m_lblTeamRage_Des = transform.FindChild("Team/4Rage/Label(des)").GetComponent<UILabel>();

        m_SliderHp = transform.FindChild("Team/1Hp/Progress Bar").GetComponent<UISlider>();
        m_SliderAtt = transform.FindChild("Team/2Att/Progress Bar").GetComponent<UISlider>();
        m_SliderDef = transform.FindChild("Team/3Def/Progress Bar").GetComponent<UISlider>();
        m_SliderRage = transform.FindChild("Team/4Rage/Progress Bar").GetComponent<UISlider>();

        // Captions come from GameUI's text dictionary by ID; T_lblPoint is left for SetData, which
        // needs a name to fill it.
        T_lblLvPoint.text		= GameUI.Get().GetDicText(25090);
        T_lblEquipPoint.text	= GameUI.Get().GetDicText(25091);
        T_lblExtraPoint.text	= GameUI.Get().GetDicText(25092);
        T_lblTotalPoint.text	= GameUI.Get().GetDicText(25093);
        T_lblRata.text			= GameUI.Get().GetDicText(25094);
        T_lblTeamPoint.text		= GameUI.Get().GetDicText(25089);
        T_lblBottom.text		= GameUI.Get().GetDicText(25096);
    }

    void Update()
    {

    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_iPartnerId"></param>
    public void SetSelectData(int _iPartnerId)
    {
        // -1 means the player and draws at once. For a general in the dictionary whose m_iPro is
        // 0, a request of type 1 is sent instead of drawing; an unknown ID does nothing.
        if (_iPartnerId == -1)
        {
            SetData(_iPartnerId);
        }
        else if (m_PartnerDic.ContainsKey(_iPartnerId) == true)
        {
            if (m_PartnerDic[_iPartnerId].m_iPro == 0)
            {
                SendPartnerInfoMsg msg = new SendPartnerInfoMsg();
                msg.m_iPartnerId	= _iPartnerId;
                msg.m_type			= 1;
                msg.Send();
            }
            else
            {
                SetData(_iPartnerId);
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_iPartnerId"></param>
    public void SetData(int _iPartnerId)
    {
        // Returns before touching any label, so an unknown general leaves the previous selection
        // on screen.
        if (_iPartnerId != -1 && m_PartnerDic.ContainsKey(_iPartnerId) == false)
        {
            return;
        }

        string _mName = string.Empty;

        if (_iPartnerId == -1)
        {
            _mName = GameMain.m_sGameMain.m_Me.GetName();
        }
        else
        {
            _mName = m_PartnerDic[_iPartnerId].m_sName;
        }

        // Text 25088 is used as a format string, with the name as argument {0}.
        T_lblPoint.text = string.Format(GameUI.Get().GetDicText(25088),_mName);

        PerData(_iPartnerId);
        TeamData(_iPartnerId);
    }

    /// <summary>
    /// 角色，武将数据
    /// </summary>
    /// <param name="_iPartnerId"></param>
    private void PerData(int _iPartnerId)
    {
        // Bonus added to each row's extra points. It applies only to a general with
        // m_byIsGetSpecialSkill 1 and m_iPinJie 3 or 4, read from activeSkillGainPoint2 or
        // activeSkillGainPoint1 respectively; otherwise it is 0.
        int _lvadd		= 0;

        if(_iPartnerId  != -1)
        {
            if (m_PartnerDic.ContainsKey(_iPartnerId) == false)
            {
                return;
            }

            if (m_PartnerDic[_iPartnerId].m_byIsGetSpecialSkill == 1)
            {
                if (m_PartnerDic[_iPartnerId].m_iPinJie == 3)
                {
                    // Convert.ToInt32 gives 0 for a null cell and throws on non-numeric text; the
                    // same holds for every table read below.
                    _lvadd = System.Convert.ToInt32(m_TableGlobal.GetIniData("activeSkillGainPoint2", "Value"));
                }
                else if (m_PartnerDic[_iPartnerId].m_iPinJie == 4)
                {
                    _lvadd = System.Convert.ToInt32(m_TableGlobal.GetIniData("activeSkillGainPoint1", "Value"));
                }
            }
        }

        for (int i = 0; i < m_PointsList.Count; i++)
        {
            int _mLv = 0;
            int _mLvPro = 0;   

            Item _mEquip = null;


            // Player rows use level, rank and m_ItemList[0][i]; general rows use current level,
            // m_iPinJie and m_EquipList[i]. The slot must hold an Item, because otherwise the
            // as-cast yields null and the read below throws.
            if (_iPartnerId == -1)
            {
                _mLv = GameMain.m_sGameMain.m_Me.GetLevel();

                _mLvPro = GameMain.m_sGameMain.m_Me.GetRank();

                _mEquip = GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item;
            }
            else
            {
                _mLv = m_PartnerDic[_iPartnerId].m_i16CurLevel;

                _mLvPro = m_PartnerDic[_iPartnerId].m_iPinJie;

                _mEquip = m_PartnerDic[_iPartnerId].m_EquipList[i] as Item;
            }

			int _mLvAdd				= 0;
            int _mEquipAdd			= 0;


            // A rank below 1 adds no level points. Otherwise the level is the row and "quality"
            // plus the rank is the column, so level 30 with rank 2 reads row "30", column
            // "quality2".
            if(_mLvPro >= 1)
            {  
                _mLvAdd = System.Convert.ToInt32(m_TableLv.GetIniData(_mLv.ToString(),"quality" + _mLvPro));   
            }


            // The intensify level is the row and the item quality number is the column suffix;
            // intensify level 0 adds nothing.
            if (_mEquip.attribute_equ.intensifyLevel > 0)
            {
                _mEquipAdd = System.Convert.ToInt32(m_TableEquip.GetIniData(_mEquip.attribute_equ.intensifyLevel.ToString(), "quality" + (int)_mEquip.attribute_normal.itemQuality));
            }

            string _mExtraStr = string.Empty;

            switch (i)
            {
                case 0: _mExtraStr = "point_atk";
                    break;
                case 1: _mExtraStr = "point_def";
                    break;
                case 2: _mExtraStr = "point_hp";
                    break;
                case 3: _mExtraStr = "point_rage";
                    break;
            }

            string _mKey = string.Empty;

            if(_iPartnerId == -1)
            {
                // The player key is class+1 followed by the rank as text, so class 0 with rank 3
                // gives "13". A general uses its own ID.
                _mKey = (GameMain.m_sGameMain.m_Me.GetClass() + 1) + "" + GameMain.m_sGameMain.m_Me.GetRank();
            }
            else
            {
                _mKey = _iPartnerId.ToString();
            }

            // _lvadd joins the extra part here, so it is shown as extra points, not level points.
            int _mExraAdd = System.Convert.ToInt32(m_TableExtra.GetIniData(_mKey, _mExtraStr));

            _mExraAdd += _lvadd;

            // For example, level 12, equipment 5 and extra 3 with a bonus of 2: extra shows 5 and
            // the total shows 22.
            int _mTotol = _mLvAdd + _mEquipAdd + _mExraAdd;
            m_PointsList[i].SetData(i, _mLvAdd, _mEquipAdd, _mExraAdd, _mTotol);
        }
    }

    /// <summary>
    /// 小队数据
    /// </summary>
    private void TeamData(int _iPartnerId)
    {
        // Without a level for index 0 the team bars keep their old values; indexes 1 to 3 are read
        // without a check. The bars come only from GeneralManager, so they are the same whatever
        // is selected.
        if (!GeneralManager.Get().m_PointListLv.ContainsKey(0))
        {
            return;
        }

        #region 血量
        //血量
        int _iHPLv = GeneralManager.Get().m_PointListLv[0];

        // Team index 0 is HP, 1 attack, 2 defence and 3 rage, unlike PerData's order. The points
        // column of the current level's row and of the next level's row bound the bar.
        int _iHPsPoints = System.Convert.ToInt32(m_TablePointsLv.GetIniData(_iHPLv + "", "points"));

        double _iHpEffect = System.Convert.ToDouble(m_TablePointsLv.GetIniData(_iHPLv + "", "effect"));

        //下一等级
        int _iHpNextPonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData((_iHPLv + 1) + "", "points"));


        // The fill is progress inside the current level: with start 100, next 250 and current 175,
        // the value is 75 / 150 = 0.5. Mathf.Max keeps the divisor at least 1 when the next
        // threshold is not above the start.
        m_SliderHp.sliderValue = ((float)(GeneralManager.Get().m_PointList[0] - _iHPsPoints) / Mathf.Max(1, _iHpNextPonits - _iHPsPoints)); 
        // Shows the total points against the next threshold, for example "175/250", not the
        // progress within the level.
        m_lblTeamHP.text = GeneralManager.Get().m_PointList[0] + "/" + (_iHpNextPonits );

        // The effect is scaled to a percentage for display, so 0.05 shows as 5.
        m_lblTeamHp_Des.text = string.Format(GameUI.Get().GetDicText(10325), _iHPLv, _iHpEffect * 100);
        #endregion


        #region 物理攻击
        //物理攻击
        int _iAttLv = GeneralManager.Get().m_PointListLv[1];
        int _iAttPonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData(_iAttLv + "", "points"));

        double _iAttEffect = System.Convert.ToDouble(m_TablePointsLv.GetIniData(_iAttLv + "", "effect"));

        //下一等级
        int _iAttNextPonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData((_iAttLv + 1) + "", "points"));


        // Same steps as HP, using index 1.
        m_SliderAtt.sliderValue = ((float)(GeneralManager.Get().m_PointList[1] - _iAttPonits) / Mathf.Max(1, _iAttNextPonits - _iAttPonits));
        m_lblTeamAtt.text = GeneralManager.Get().m_PointList[1] + "/" + _iAttNextPonits;

        m_lblTeamAtt_Des.text = string.Format(GameUI.Get().GetDicText(10326), _iAttLv,_iAttEffect*100);
        #endregion

        #region 物理防御
        //物理防御
        int _iDefLv = GeneralManager.Get().m_PointListLv[2];
        int _iDefPonts = System.Convert.ToInt32(m_TablePointsLv.GetIniData(_iDefLv + "", "points"));

        double _iDefEffect = System.Convert.ToDouble(m_TablePointsLv.GetIniData(_iDefLv + "", "effect"));

        //下一等级
        int _iDefNextPonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData((_iDefLv + 1) + "", "points"));


        // Same steps, using index 2.
        m_SliderDef.sliderValue = ((float)(GeneralManager.Get().m_PointList[2] - _iDefPonts) / Mathf.Max(1, _iDefNextPonits - _iDefPonts));
        m_lblTeamDef.text = GeneralManager.Get().m_PointList[2] + "/" + _iDefNextPonits;

        m_lblTeamDef_Des.text = string.Format(GameUI.Get().GetDicText(10327), _iDefLv, _iDefEffect * 100);
        #endregion

        #region 怒气
        //怒气
        int _iRageLv = GeneralManager.Get().m_PointListLv[3];
        int _iRagePonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData(_iRageLv + "", "points"));

        double _iRageEffect = System.Convert.ToDouble(m_TablePointsLv.GetIniData(_iRageLv + "", "effect"));

        //下一等级
        int _iRageNextPonits = System.Convert.ToInt32(m_TablePointsLv.GetIniData((_iRageLv + 1) + "", "points"));


        // Same steps, using index 3.
        m_SliderRage.sliderValue = ((float)(GeneralManager.Get().m_PointList[3] - _iRagePonits) / Mathf.Max(1, _iRageNextPonits - _iRagePonits));
        m_lblTeamRage.text = GeneralManager.Get().m_PointList[3] + "/" + _iRageNextPonits;

        m_lblTeamRage_Des.text = string.Format(GameUI.Get().GetDicText(10328), _iRageLv, _iRageEffect * 100);
        #endregion
    }
}
