/*
 * Builds and drives a two-page skill board, with a Fali page and a Lianji page. On Start it lays
 * out icon objects for two parallel skill sets, ZS and FS, from 3x3 grids in the "skilltree"
 * table. It then points the shared m_allSkills, m_skillInfoFalis and m_skillLianjis fields at one
 * set, chosen by the player's class, and hides the other set's icons whenever a page opens.
 * Incoming SkillAttr data replaces each icon's attribute by matching spell. That refreshes the
 * detail panels and fills m_selectedLianjis, one pick per Lianji column, whose rows decide how the
 * two connector lines are drawn. Learn and shortcut actions only send messages; visible state
 * changes later through UpdateSkillData or FaliShortcutRefresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillBroad : MonoBehaviour
{
    /// <summary>
    /// The player's skill attributes, reloaded from the player data in Start and again in InitClose
    /// when a reset is pending.
    /// </summary>
    public List<SkillAttr> m_skillList;

    /// <summary>
    /// The next three fields are reassigned by LayOutCurClassSkills to point at the ZS or FS lists,
    /// so they alias one of those sets rather than holding their own items. OpenFaliUI and
    /// OpenLianjiUI compare them by reference to tell which set is active.
    /// </summary>
    public List<FaliSkillInfo> m_skillInfoFalis = new List<FaliSkillInfo>();
    public List<LianjiSkillInfo> m_skillLianjis = new List<LianjiSkillInfo>();

    /// <summary>
    /// One chosen Lianji per column, indexed by slot 0 to 2. A null entry stops UpdateLines from
    /// drawing the line that touches that slot.
    /// </summary>
    public LianjiSkillInfo[] m_selectedLianjis = new LianjiSkillInfo[3];

	public Table m_skilltable;
	public Table m_skilltreetable;

    /// <summary>
    /// The skill whose details are shown on each page. Both are typed as SkillInfo, but
    /// ShowFaliInfo casts the Fali one to FaliSkillInfo.
    /// </summary>
    public SkillInfo m_curFaliSkillInfo;
    public SkillInfo m_curLianjiSkillInfo;

    /// <summary>
    /// Per-set lists filled once by the layout methods. The all-skills list of each set holds its
    /// Fali icons first, then its Lianji icons.
    /// </summary>
    public List<SkillInfo> m_allSkills = new List<SkillInfo>();
    public List<FaliSkillInfo> m_skillInfoFalisZS = new List<FaliSkillInfo>();
    public List<LianjiSkillInfo> m_skillLianjisZS = new List<LianjiSkillInfo>();
    public List<SkillInfo> m_allSkillsZS = new List<SkillInfo>();

    public List<FaliSkillInfo> m_skillInfoFalisFS = new List<FaliSkillInfo>();
    public List<LianjiSkillInfo> m_skillLianjisFS = new List<LianjiSkillInfo>();
    public List<SkillInfo> m_allSkillsFS = new List<SkillInfo>();

    // UI
    public GameObject m_FaliPanelObj;
    public GameObject m_LianjiPanelObj;

    public Transform m_FaliPivotTrans;
    /// <summary>
    /// Parent transforms for the three Lianji columns; a grid column col is parented under element
    /// col-1.
    /// </summary>
    public Transform[] m_LianjiColumns = new Transform[3];
    public Transform m_LianjiPivotTrans;

    public Transform m_FaliClickTrans;
    public Transform m_LianjiClickTrans;

    /// <summary>
    /// Local position of the grid cell at column 1, row 1. Each further column adds m_LianjiSpace.x
    /// and each further row adds m_LianjiSpace.y, so rows go downward.
    /// </summary>
    private Vector3 m_LianjiPivotV3 = new Vector3(-347.3830f, 139.1168f, -1f);
    private Vector2 m_LianjiSpace = new Vector2(134.31f, -131.7f);

    public FaliDetail m_FaliDetail;
    public LianjiDetail m_LianjiDetail;

    /// <summary>
    /// First Fali icon of the active set; OpenFaliUI reselects it every time the Fali page opens.
    /// </summary>
    private SkillInfo m_FaliFirstSkillInfo;

    /// <summary>
    /// Nine Fali grid cells, indexed (col-1)*3+(row-1). Each must have "Label" and "Sprite"
    /// children, which the Fali layout and SetSkillNameLabel look up.
    /// </summary>
    public List<Transform> m_TransLine = new List<Transform>();

    public UISlicedSprite line01Sprite;
    public UISlicedSprite line12Sprite;

    // buttons
    public UILabel FaliOperateBtnSprite;
    public UILabel LianjiOperateBtnSprite;

    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public List<UISprite> m_PubCloseList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();

    public UILabel faliLearnCostLabel;
    public UILabel lianjiLearnCostLabel;

    /// <summary>
    /// Shortcut slot widgets on the Fali page, read by index up to ShortcutManager.iShortcutCount.
    /// </summary>
    public List<ShortcutInfo> m_faliShortcutList = new List<ShortcutInfo>();

	/// <summary>
	/// Setup order matters: both skill sets must be laid out before InitClose, because
	/// LayOutCurClassSkills indexes element 0 of the active lists. The guide registration at the
	/// end needs at least three Fali icons and three shortcut widgets.
	/// </summary>
	void Start ()
    {
        // init skillManager
        SkillManager.Get().m_skillBroad = this;
        // Registers the board with SkillManager so its data updates can reach this component.
        GameUI.Get().m_GameList.Add(SkillManager.Get());

        // get skill data
        m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
		m_skilltreetable = TableManager.Get().GetTableFrom("skilltree");
		
        // init UI atlas
        foreach(UISprite bg in m_PubBgList)
        {
            bg.atlas = GameUI.Get().m_PubBGAtlas;
            bg.spriteName = "bg";
            // Background sprites whose names contain 1, 2 or 3 get the second background colour;
            // all others get the first.
            if (bg.name.Contains("1") || bg.name.Contains("2") || bg.name.Contains("3"))
            {
                bg.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                bg.color = GameUI.Get().m_BGColor1;
            }
        }

        foreach (UISprite tag in m_PubTagList)
        {
            tag.atlas = GameUI.Get().m_PubBGAtlas;
            tag.spriteName = "tag1";
            tag.MakePixelPerfect();
        }

        foreach (UISprite close in m_PubCloseList)
        {
            close.atlas = GameUI.Get().m_PubBGAtlas;
            close.spriteName = "guanbi";
            close.MakePixelPerfect();
        }

        foreach (UISprite xian in m_PubXianList)
        {
            xian.atlas = GameUI.Get().m_PubBGAtlas;
            xian.spriteName = "fengexian";
            xian.MakePixelPerfect();
        }

        UISprite faliClick = m_FaliClickTrans.GetComponent<UISprite>();
        // The click highlight reuses the atlas of a sprite found by path under the main board, so
        // that path must exist.
        faliClick.atlas = MainManager.Get().m_Broad.transform.FindChild("M_top/Map/Sprite (zuo)").GetComponent<UISprite>().atlas;
        faliClick.transform.localScale = new Vector3(104f,104f,1f);
        // Both highlights play a looping frame animation at 8 frames per second from sprites whose
        // names start with "schong".
        UISpriteAnimation faliAnimation = faliClick.gameObject.AddComponent<UISpriteAnimation>();
        faliAnimation.framesPerSecond = 8;
        faliAnimation.namePrefix = "schong";


        UISprite lianjiClick = m_LianjiClickTrans.GetComponent<UISprite>();
        lianjiClick.atlas = faliClick.atlas;
        lianjiClick.transform.localScale = new Vector3(100f, 100f, 1f);
        UISpriteAnimation lianjiAnimation = lianjiClick.gameObject.AddComponent<UISpriteAnimation>();
        lianjiAnimation.framesPerSecond = 8;
        lianjiAnimation.namePrefix = "schong";

        transform.FindChild("Lianji Panel/Background1/Desc Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10630);
        transform.FindChild("Fali Panel/Background1/Desc Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10631);
        transform.FindChild("Fali Panel/Background1/Desc Label2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10632);
        UILabel fguanlibl = transform.FindChild("Fali Panel/Operate Button/Sprite").GetComponent<UILabel>();
        fguanlibl.text = GameUI.Get().GetDicText(50157);
        UILabel lguanlibl = transform.FindChild("Lianji Panel/Operate Button/Sprite").GetComponent<UILabel>();
        lguanlibl.text = GameUI.Get().GetDicText(50157);
        lguanlibl.transform.localPosition = new Vector3(35, 0, -3);
		// SetBlackSide is given the operate-button labels on both pages.
		MainManager.Get().SetBlackSide (transform.FindChild("Fali Panel/Operate Button/Label").GetComponent<UILabel>());
		MainManager.Get().SetBlackSide (transform.FindChild("Lianji Panel/Operate Button/Label").GetComponent<UILabel>());

        UISprite fatagSprite = transform.FindChild("Fali Panel/Background1/Sprite (jienngxinxi)").GetComponent<UISprite>();
        fatagSprite.transform.localPosition = new Vector3(-370f, 285.5f, 1);
        // set font
        SetFont();

        // init
        LayOutFaliSkills();
        LayOutLianjiSkills();
        InitClose();
        NewComerGuideManager.Get().m_Dic[24].Add(3, m_skillInfoFalis[2].gameObject);
        NewComerGuideManager.Get().m_Dic[24].Add(4, m_faliShortcutList[2].gameObject);
    }

    /// <summary>
    /// Broadcast reaches this object and all its children. DontRequireReceiver lets objects without
    /// SetLabel or SetLabelSize handlers be skipped without an error.
    /// </summary>
    private void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Class 0 selects the ZS set and any other class selects FS. Selection is then reset to the
    /// first Fali and first Lianji of that set. Both lists must be non-empty, or the [0] lookups
    /// throw.
    /// </summary>
    private void LayOutCurClassSkills()
    {
        if (GameMain.m_sGameMain.m_Me.GetClass() == 0)
        {
            m_allSkills = m_allSkillsZS;
            m_skillInfoFalis = m_skillInfoFalisZS;
            m_skillLianjis = m_skillLianjisZS;
        }
        else
        {
            m_allSkills = m_allSkillsFS;
            m_skillInfoFalis = m_skillInfoFalisFS;
            m_skillLianjis = m_skillLianjisFS;
        }

        m_FaliFirstSkillInfo = m_skillInfoFalis[0];

        m_curFaliSkillInfo = m_skillInfoFalis[0];
        m_curLianjiSkillInfo = m_skillLianjis[0];
        SetSkillNameLabel();
    }

    /// <summary>
    /// Runs from Start and whenever the board is reopened. A pending reset reloads every SkillAttr
    /// into the active set before the page chosen by SkillManager's tag is shown.
    /// </summary>
    public void InitClose()
    {
        if (SkillManager.Get().m_needReset)
        {
            m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
            LayOutCurClassSkills();
            foreach (SkillAttr newSkill in m_skillList)
            {
                // Each player skill is matched to its icon by spell, and the selected Lianji slots
                // are rebuilt from the skills' slot ids.
                UpdateSkillData(newSkill);
            }
            for (int i = 0; i < 2; i++)
            {
                UpdateLines(0, 1, line01Sprite);
                UpdateLines(1, 2, line12Sprite);
            }
            // The flag is cleared only after every skill has been applied, so the full reload runs
            // once per request.
            SkillManager.Get().m_needReset = false;
        }

        // This runs even after a reset, so the current Fali and Lianji selections always return to
        // the first skills of the set.
        LayOutCurClassSkills();
        m_LianjiPanelObj.SetActiveRecursively(false);

        // With a tag other than FALI or LIANJI, the Lianji page stays hidden and the Fali page
        // keeps whatever state it had.
        switch (SkillManager.Get().m_tag)
        {
            case SkillBoardTag.FALI:
                OpenFaliUI();
                break;
            case SkillBoardTag.LIANJI:
                OpenLianjiUI();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Icons of both sets share m_FaliPivotTrans as parent, so activating the panel recursively
    /// also shows the inactive set. The loop below hides that set again.
    /// </summary>
    public void OpenFaliUI()
    {
        m_LianjiPanelObj.SetActiveRecursively(false);
        m_FaliPanelObj.SetActiveRecursively(true);
        
        if (m_skillInfoFalis == m_skillInfoFalisZS)
        {
            foreach (FaliSkillInfo fsi in m_skillInfoFalisFS)
            {
                fsi.gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            foreach (FaliSkillInfo fsi in m_skillInfoFalisZS)
            {
                fsi.gameObject.SetActiveRecursively(false);
            }
        }

        // The page always opens on the first Fali skill and then redraws the shortcut row from
        // player data.
        m_curFaliSkillInfo = m_FaliFirstSkillInfo;
        ShowFaliInfo();

        FaliShortcutRefresh();
       
    }

    public void OpenLianjiUI()
    {
        m_FaliPanelObj.SetActiveRecursively(false);
        m_LianjiPanelObj.SetActiveRecursively(true);

        // Both sets share the column parents, so the inactive set's icons must be hidden after the
        // recursive activation.
        if (m_skillLianjis == m_skillLianjisZS)
        {
            foreach (LianjiSkillInfo lsi in m_skillLianjisFS)
            {
                lsi.gameObject.SetActiveRecursively(false);
            }
        }
        else
        {
            foreach (LianjiSkillInfo lsi in m_skillLianjisZS)
            {
                lsi.gameObject.SetActiveRecursively(false);
            }
        } 

        // The page opens on the slot 0 pick. If that slot is still null, ShowLianjiInfo falls back
        // to the first Lianji of the active set.
        m_curLianjiSkillInfo = m_selectedLianjis[0];
        ShowLianjiInfo();
    }

    /// <summary>
    /// Section "class1_page2" feeds the ZS set and "class2_page2" the FS set. The null check drops
    /// the null the generator yields after its grid.
    /// </summary>
    public void LayOutFaliSkills()
    {
        string keyhead = "class1_page2";
        foreach (FaliSkillInfo faliinfo in _LayOutFaliSkills(keyhead))
        {
            if (faliinfo != null)
            {
                m_allSkillsZS.Add(faliinfo);
                m_skillInfoFalisZS.Add(faliinfo);
            }
        }

        keyhead = "class2_page2";
        foreach (FaliSkillInfo faliinfo in _LayOutFaliSkills(keyhead))
        {
            if (faliinfo != null)
            {
                m_allSkillsFS.Add(faliinfo);
                m_skillInfoFalisFS.Add(faliinfo);
            }
        }
    }

    /// <summary>
    /// Walks a 3x3 grid column by column, reading key "col_row" from section keyhead. An id of 0
    /// leaves the cell empty. Each found skill gets a gray clickable icon positioned on its
    /// m_TransLine cell. Because the loop is lazy, objects are created only as the caller iterates.
    /// </summary>
    private IEnumerable<FaliSkillInfo> _LayOutFaliSkills(string keyhead)
    {
        for (int col = 1; col <= 3; col++)
        {
            for (int row = 1; row <= 3; row++)
            {
                int skillid = Convert.ToInt32(m_skilltreetable.GetIniData(col.ToString() + "_" + row.ToString(), keyhead));
                if (skillid != 0)
                {
                    // The table is read at skillid - 1 with a second argument of 0. A null result
                    // skips the cell just as an id of 0 does.
                    SkillAttr skill = SkillManager.Get().ReadFromSkillTable(skillid - 1, 0);
                    if (skill != null)
                    {
                        GameObject skillObj = new GameObject();
                        // The object name is the cell key, the skill name and m_skillID +
                        // m_skillLevel - 1. For example, ID 500 at level 3 gives 502, and at level
                        // 0 it gives 499.
                        skillObj.name = col.ToString() + "_" + row.ToString() + skill.m_skillname + (skill.m_skillID + skill.m_skillLevel - 1).ToString();
                        skillObj.transform.parent = m_FaliPivotTrans;
                        skillObj.transform.localScale = Vector3.one;
                        // Cell index example: column 2, row 3 maps to (2-1)*3+(3-1) = 5. The icon
                        // sits 0.25 below that cell's z.
                        skillObj.transform.localPosition = m_TransLine[(col - 1) * 3 + (row - 1)].localPosition + new Vector3(0f, 0f, -0.25f);
                        UISprite skillicon = NGUITools.AddWidget<UISprite>(skillObj);
                        skillicon.atlas = ShortcutManager.S_SKILLATLAS;
                        // The gray icon is shown until the icon's own ChangeIcon replaces it
                        // during UpdateSkillData.
                        skillicon.spriteName = skill.m_iconname + "gray";
                        skillicon.depth = 2;
                        skillicon.transform.localScale = new Vector3(63f, 63f, 0f);
                        skillicon.transform.localPosition = Vector3.zero;
                        NGUITools.AddWidgetCollider(skillObj);

                        FaliSkillInfo faliinfo = skillObj.AddComponent<FaliSkillInfo>();
                        faliinfo.m_skillBroad = this;
                        faliinfo.m_skillAttr = skill;
                        faliinfo.m_skillPos = new Vector2(col, row);
                        faliinfo.m_leftDescLabel = m_TransLine[(col - 1) * 3 + (row - 1)].FindChild("Label").GetComponent<UILabel>();
                        faliinfo.m_bkSprite = m_TransLine[(col - 1) * 3 + (row - 1)].FindChild("Sprite").GetComponent<UISprite>();
                        faliinfo.m_iconSprite = skillicon;
                        // Links the attribute back to its icon. UpdateSkillData carries this link
                        // over to each replacement attribute.
                        skill.m_skillInfo = faliinfo;
                        yield return faliinfo;
                    }
                }
            }
        }
        // Callers must skip this trailing null, which the layout loops do with their null checks.
        yield return null;
    }

    /// <summary>
    /// Label i is filled from Fali icon i. The labels line up with grid cells only when all nine
    /// cells produced a skill, and the active Fali list must have at least as many items as
    /// m_TransLine.
    /// </summary>
    public void SetSkillNameLabel()
    {
        for (int i = 0; i < m_TransLine.Count; i++)
        {
            m_TransLine[i].FindChild("Label").GetComponent<UILabel>().text = m_skillInfoFalis[i].m_skillAttr.m_skillname;
        }
    }

    /// <summary>
    /// Section "class1_page1" feeds the ZS set and "class2_page1" the FS set, with the same null
    /// filtering as the Fali layout.
    /// </summary>
    public void LayOutLianjiSkills()
    {
        string keyhead = "class1_page1";
        foreach (LianjiSkillInfo lianjiinfo in LayOutLianjiSkills(keyhead))
        {
            if (lianjiinfo != null)
            {
                m_allSkillsZS.Add(lianjiinfo);
                m_skillLianjisZS.Add(lianjiinfo);
            }
        }

        keyhead = "class2_page1";
        foreach (LianjiSkillInfo lianjiinfo in LayOutLianjiSkills(keyhead))
        {
            if (lianjiinfo != null)
            {
                m_allSkillsFS.Add(lianjiinfo);
                m_skillLianjisFS.Add(lianjiinfo);
            }
        }
    }

    /// <summary>
    /// Same grid walk as the Fali layout, but positions are computed from the pivot and spacing
    /// instead of taken from cell transforms, and each icon gets a name label beneath it.
    /// </summary>
    private IEnumerable<LianjiSkillInfo> LayOutLianjiSkills( string keyhead )
    {
        for (int col = 1; col <= 3; col++)
        {
            for (int row = 1; row <= 3; row++)
            {
                int skillid = Convert.ToInt32(m_skilltreetable.GetIniData(col.ToString() + "_" + row.ToString(), keyhead));
                if (skillid != 0)
                {
                    SkillAttr skill = SkillManager.Get().ReadFromSkillTable(skillid - 1, 0);
                    if (skill != null)
                    {
                        GameObject skillObj = new GameObject();
                        skillObj.name = col.ToString() + "_" + row.ToString() + skill.m_skillname + (skill.m_skillID + skill.m_skillLevel - 1).ToString();
                        skillObj.transform.parent = m_LianjiColumns[col - 1];
                        skillObj.transform.localScale = Vector3.one;
                        // Example for column 3, row 2: x = -347.383 + 2*134.31 = -78.763 and y =
                        // 139.1168 - 131.7 = 7.4168.
                        skillObj.transform.localPosition = new Vector3(m_LianjiPivotV3.x + (col - 1) * m_LianjiSpace.x, m_LianjiPivotV3.y + (row - 1) * m_LianjiSpace.y, -1f);
                        UISprite skillicon = NGUITools.AddWidget<UISprite>(skillObj);
                        skillicon.atlas = ShortcutManager.S_SKILLATLAS;
                        skillicon.spriteName = skill.m_iconname + "gray";
                        skillicon.depth = 2;
                        skillicon.MakePixelPerfect();
                        skillicon.transform.localScale = new Vector3(63f, 63f, 0f);
                        skillicon.transform.localPosition = new Vector3(0f, 0f, -1f);
                        NGUITools.AddWidgetCollider(skillObj);
                        UILabel skillname = NGUITools.AddWidget<UILabel>(skillObj);
                        skillname.font = GameUI.Get().m_MyFont;
                        skillname.text = skill.m_skillname;
                        skillname.transform.localPosition = new Vector3(0f, -48f, 0f);
                        skillname.transform.localScale = new Vector3(24f,24f, 0f);
                        skillname.color = new Color(255f / 255, 220f / 255, 6f / 255);

                        LianjiSkillInfo lianjiinfo = skillObj.AddComponent<LianjiSkillInfo>();
                        lianjiinfo.m_skillBroad = this;
                        lianjiinfo.m_skillAttr = skill;
                        lianjiinfo.m_skillPos = new Vector2(col, row);
                        // The slot stored here is 1-based (column 1 to 3), while m_selectedLianjis
                        // is indexed 0 to 2.
                        lianjiinfo.m_lianjiSlot = col;
                        lianjiinfo.m_iconSprite = skillicon;
                        skill.m_skillInfo = lianjiinfo;
                        yield return lianjiinfo;
                    }
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Only the first icon in the active set whose attribute has the same m_skillSpell is updated,
    /// and the loop stops there. An attribute with no matching icon changes nothing.
    /// </summary>
    public void UpdateSkillData(SkillAttr newSkillAttr)
    {
        for (int i = 0; i < m_allSkills.Count; i++ )
		{
			if ( m_allSkills[i].m_skillAttr.m_skillSpell == newSkillAttr.m_skillSpell)
			{
                // The new attribute inherits the icon link before it replaces the old one, so
                // later lookups through the attribute still reach this icon.
                newSkillAttr.m_skillInfo = m_allSkills[i].m_skillAttr.m_skillInfo;
                m_allSkills[i].m_skillAttr = newSkillAttr;
                m_allSkills[i].ChangeIcon();
                // Type 1 is handled as a Lianji skill: the icon is cast to LianjiSkillInfo and may
                // take a selection slot. Every other type refreshes the Fali details.
                if (m_allSkills[i].m_skillAttr.m_skillType == 1)
                {
                    if (m_allSkills[i].m_skillAttr.slotid > -1 && m_allSkills[i].m_skillAttr.slotid < ShortcutManager.iShortcutCount)
                    {
                        // If another spell already holds this slot, its slot id is set to -1 so
                        // that skill no longer claims it.
                        if (m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid] != null && m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid].m_skillAttr.m_skillSpell != m_allSkills[i].m_skillAttr.m_skillSpell)
                        {
                            m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid].m_skillAttr.slotid = -1;
                        }
                        m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid] = m_allSkills[i] as LianjiSkillInfo;
                    }
                    ShowLianjiInfo();
                }
                else
                {
                    ShowFaliInfo();
                }
				break;
			}
		}
    }

    /// <summary>
    /// Places the click highlight on the current Fali skill's cell background, then fills the
    /// detail labels. Level 0 means not learned, which shows the activation level in red.
    /// </summary>
    public void ShowFaliInfo()
    {
        m_FaliClickTrans.position = ((m_curFaliSkillInfo as FaliSkillInfo).m_bkSprite).transform.position;
        // Nudges the highlight 3 units along local -z from the cell background position.
        m_FaliClickTrans.localPosition += Vector3.back * 3f;
        m_FaliDetail.m_descLabel.text = m_curFaliSkillInfo.m_skillAttr.m_skillLevelDesc;
        if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            m_FaliDetail.m_learnLabel.color = Color.red;
            m_FaliDetail.m_learnLabel.text = (m_curFaliSkillInfo.m_skillAttr.m_activeLv).ToString() + GameUI.Get().GetDicText(10292);
        }
        else
        {
            m_FaliDetail.m_learnLabel.color = Color.white;
            m_FaliDetail.m_learnLabel.text = GameUI.Get().GetDicText(10293);
        }
        m_FaliDetail.m_nameLabel.text = m_curFaliSkillInfo.m_skillAttr.m_skillname;
        // Cost and cooldown are inserted into dictionary text templates with String.Format.
        m_FaliDetail.m_costLabel.text = String.Format(GameUI.Get().GetDicText(10294), m_curFaliSkillInfo.m_skillAttr.m_mpCost);
        m_FaliDetail.m_cdLabel.text = String.Format(GameUI.Get().GetDicText(10295), m_curFaliSkillInfo.m_skillAttr.m_TrigCDTime);
        UpdateFaliOperateButton();
    }

    /// <summary>
    /// The operate button is hidden by scaling its parent to zero rather than deactivating it. The
    /// learn cost text is only refreshed while the skill is unlearned.
    /// </summary>
    private void UpdateFaliOperateButton()
    {
        if (m_curFaliSkillInfo != null)
        {
            if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0) // not learned
            {
                FaliOperateBtnSprite.transform.parent.localScale = Vector3.one;
                faliLearnCostLabel.text = m_curFaliSkillInfo.m_skillAttr.m_learnCost.ToString() + GameUI.Get().GetDicText(10296);
            }
            else // leared
            {
                FaliOperateBtnSprite.transform.parent.localScale = Vector3.zero;
            }
        }
    }

    public void ShowLianjiInfo()
    {
        if (m_curLianjiSkillInfo == null)
        {
            m_curLianjiSkillInfo = m_skillLianjis[0];
        }

        // The icon's local position is relative to its column, so the local position of the
        // column's parent is added to place the highlight.
        m_LianjiClickTrans.localPosition = m_curLianjiSkillInfo.transform.localPosition + m_curLianjiSkillInfo.transform.parent.parent.localPosition;
        m_LianjiClickTrans.localPosition += Vector3.back * 3f;
        m_LianjiDetail.m_descLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_skillLevelDesc;
        if (m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            m_LianjiDetail.m_learnLabel.color = Color.red;
            m_LianjiDetail.m_learnLabel.text = (m_curLianjiSkillInfo.m_skillAttr.m_activeLv).ToString() + GameUI.Get().GetDicText(10292);
        }
        else
        {
            m_LianjiDetail.m_learnLabel.color = Color.white;
            m_LianjiDetail.m_learnLabel.text = GameUI.Get().GetDicText(10293);
        }
		m_LianjiDetail.m_nameLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_skillname;
        UpdateLianjiOperateButton();
    }

    /// <summary>
    /// Unlike the Fali version, there is no null check here; callers reach it through
    /// ShowLianjiInfo, which has already filled m_curLianjiSkillInfo.
    /// </summary>
    private void UpdateLianjiOperateButton()
    {
        if (m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0) // not learned
        {
            LianjiOperateBtnSprite.transform.parent.localScale = Vector3.one;
            lianjiLearnCostLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_learnCost.ToString() + GameUI.Get().GetDicText(10296);
        }
        else // leared
        {
            LianjiOperateBtnSprite.transform.parent.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// A null or unlearned skill is ignored. Otherwise it becomes the shown skill, and if slotid
    /// already holds a different spell, the old pick loses its slot, is dimmed to half alpha, and
    /// is replaced by this skill at full colour. An empty slot is left unchanged.
    /// </summary>
    public void UpdateLianjiList(SkillInfo si, int slotid)
    {
        if (si == null)
        {
            return;
        }
        if (si.m_skillAttr.m_skillLevel == 0)
        {
            return;
        }

        m_curLianjiSkillInfo = si;
        ShowLianjiInfo();

        if (m_selectedLianjis[slotid] != null)
        {
            if (m_selectedLianjis[slotid].m_skillAttr != null)
            {
                if (m_selectedLianjis[slotid].m_skillAttr.m_skillSpell != si.m_skillAttr.m_skillSpell)
                {
                    m_selectedLianjis[slotid].m_skillAttr.slotid = -1;

                    m_selectedLianjis[slotid].m_iconSprite.color = new Color(1f, 1f, 1f, 0.5f);

                    m_selectedLianjis[slotid] = si as LianjiSkillInfo;

                    m_selectedLianjis[slotid].m_iconSprite.color = Color.white;
                }

                if (slotid == 0)
                {
                    UpdateLines(0, 1, line01Sprite);
                }
                else if (slotid == 2)
                {
                    UpdateLines(1, 2, line12Sprite);
                }
                else
                {
                    UpdateLines(0, 1, line01Sprite);
                    UpdateLines(1, 2, line12Sprite);
                }
            }
        }
    }

    /// <summary>
    /// Stretches a line sprite between the picks in two neighbouring slots, chosen by their row
    /// difference. Rows run from 1 to 3, so the difference is between -2 and 2. Equal rows get the
    /// horizontal "heng" sprite 14 high. Otherwise the height is the vertical distance plus 14,
    /// with "lr" when the left pick is lower and "rl" when it is higher.
    /// </summary>
    private void UpdateLines(int left, int right, UISlicedSprite lineSprite)
    {
        if (m_selectedLianjis[left] == null || m_selectedLianjis[right] == null)
        {
            return;
        }
        
        int leftPosRow = (int)m_selectedLianjis[left].m_skillPos.y;
        int rightPosRow = (int)m_selectedLianjis[right].m_skillPos.y;
        // Height starts at zero each call; width and depth are kept from the current scale.
        Vector3 localScale = Vector3.zero;
        localScale.x = lineSprite.transform.localScale.x;
        localScale.z = lineSprite.transform.localScale.z;
        switch (leftPosRow - rightPosRow)
        {
            case 0:
                lineSprite.spriteName = "heng";
                localScale.y = 14f;
                break;
            case 1:
                localScale.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "lr";
                break;
            case 2:
                localScale.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "lr";
                break;
            case -1:
                localScale.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "rl";
                break;
            case -2:
                localScale.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "rl";
                break;
            default:
                break;
        }
        lineSprite.transform.localScale = localScale;

        // The line is centred vertically between the two icons. For rows 1 and 3, the y values
        // 139.1168 and -124.2832 give a centre of 7.4168 and a height of 263.4 + 14 = 277.4.
        lineSprite.transform.localPosition = new Vector3(lineSprite.transform.localPosition.x, (m_selectedLianjis[left].transform.localPosition.y + m_selectedLianjis[right].transform.localPosition.y) / 2, lineSprite.transform.localPosition.z);
    }

    /// <summary>
    /// Only sends a request. The spell id is the integer quotient of the skill ID by
    /// m_skillspellLengthx; for example, with a divisor of 100, ID 1203 sends 12. The board updates
    /// later, through UpdateSkillData.
    /// </summary>
    public void LearnSkill(SkillInfo si)
    {
        SkillLearnMsg msg = new SkillLearnMsg();
        msg.spellid = si.m_skillAttr.m_skillID / SkillManager.Get().m_skillspellLengthx;
        msg.Send();
    }
    
    /// <summary>
    /// Does nothing while the current Fali skill is unlearned. Skill and shortcut IDs are compared
    /// after the same integer division, so any level of the same spell counts as a match.
    /// </summary>
    public void AddToFaliShortcut(GameObject obj, int pos)
    {
        if(this.m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0){
            return;
        }

        for(int i=0; i<ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count;i++)
        {   
            if(this.m_curFaliSkillInfo.m_skillAttr.m_skillID/SkillManager.Get().m_skillspellLengthx == 
               ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID/SkillManager.Get().m_skillspellLengthx)
            {
                // A slot other than the target that already holds this spell gets a delete
                // request, so the spell ends up in only one slot.
                if(pos != i){
                    SkillDelSlotMsg poDelMsg = new SkillDelSlotMsg();
                    poDelMsg.slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos;
                    poDelMsg.skillID = m_curFaliSkillInfo.m_skillAttr.m_skillID + m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1;
                    poDelMsg.slotTypeID = 2;
                    poDelMsg.shortcuttype = 1;
                    poDelMsg.Send();
                }
                     
            }
            else
            {
                // The add request goes out only if the target slot holds a different spell. If it
                // already holds this spell, no message is sent.
                if(pos == i)
                {
                    SkillAddSlotMsg poAddMsg = new SkillAddSlotMsg();
                    poAddMsg.slotPos = pos;
                    // The slot receives the current level's ID, m_skillID + m_skillLevel - 1, the
                    // same form used in the icon names.
                    poAddMsg.skillID = m_curFaliSkillInfo.m_skillAttr.m_skillID + m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1;
                    poAddMsg.slotTypeID = 2;
                    poAddMsg.shortcuttype = 1;
                    poAddMsg.Send();
                }
            }
        }
        
    }

    /// <summary>
    /// Like LianjiBtnOperate, it sends a learn request only for an unlearned skill and does nothing
    /// for learned or missing selections.
    /// </summary>
    public void FaliBtnOperate()
    {
        // if learn, learn, else nothing.
        if (m_curFaliSkillInfo != null)
        {
            if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
            {
                LearnSkill(m_curFaliSkillInfo);
            }
        }
    }

    public void LianjiBtnOperate()
    {
        if (m_curLianjiSkillInfo != null)
        {
            if (m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0)
            {
                LearnSkill(m_curLianjiSkillInfo);
            }
        }
    }

    /// <summary>
    /// Redraws each shortcut widget from the player's shortcut dictionary. An ID of 0, or one
    /// SkillManager cannot resolve, hides the widget with zero alpha instead of removing it. Both
    /// the widget list and the dictionary must cover every index below iShortcutCount.
    /// </summary>
    public void FaliShortcutRefresh()
    {
        for(int i=0;i<ShortcutManager.iShortcutCount;i++)
        {
            UISprite sprite = m_faliShortcutList[i].m_shortcutSprite;
            sprite.atlas = ShortcutManager.S_SKILLATLAS;
            int skillid = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList[i].m_shortcutID;
            if (skillid != 0)
            {
                if(SkillManager.Get().GetSkillByID(skillid) != null)
                {
                    sprite.spriteName = SkillManager.Get().GetSkillByID(skillid).m_iconname;
                    sprite.alpha = 1f;
                    sprite.transform.localScale = new Vector3(64f,64f,0f);
                }
                else
                {
                    sprite.alpha = 0f;
                }
            }
            else
            {
                sprite.alpha = 0f;
            }
             
        }
    }


    /// <summary>
    /// Calls Clear on every icon of the ZS set only; the FS icons are left untouched.
    /// </summary>
    public void ResetUI()
    {
        for (int i = 0; i < m_allSkillsZS.Count; i++)
        {
            m_allSkillsZS[i].Clear();
        }
    }
}
