//------------------------------------------------------------------------------
// ObjOther.cs
// 玩家（不包括主角）的操作和接口
//------------------------------------------------------------------------------
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 骨骼ID
/// </summary>
public class SkeletonType
{
    /// <summary>
    /// Skeleton IDs that UpdateEuip picks by gender and class; the "_low" suffix is added in
    /// UpdateEuip, not here.
    /// </summary>
    public static string MaleWarrior = "m000_h";
    public static string MaleMaster = "m000_c";
    public static string FemaleWarrior = "f000_h";
    public static string FemaleMaster = "f000_c";
}

/// <summary>
/// Another player's avatar. m_PlayerData holds the synced stats that the many getters and setters
/// read and write. UpdateEuip turns gender, class, the equipped items and the wing id into model
/// part names for m_DrawObj.
/// </summary>
public class ObjOther : ObjMonster
{
    /// <summary>
    /// When true, IsModelVisible returns true whatever the hide-other-players setting is.
    /// </summary>
    public bool m_KeepVisible;//永久显示
    //称号
    FileLoader m_ResFileTitle;//称号图片
    //玩家名字
    public UILabel m_NameAndTitle;
    public bool m_bDataInited = false;  //避免初始化使用空值
    public List<ChangeTitle> m_ChgTitleList = new List<ChangeTitle>();  //其他玩家佩戴称号列表

    //玩家数据
    public DataRole m_PlayerData = new DataRole();

    /// <summary>
    /// Init adds one ArrayList at index 0. The appearance lookups iterate only m_ItemList[0] and
    /// cast each entry to Item, so Init must run before them.
    /// </summary>
    public List<ArrayList> m_ItemList = new List<ArrayList>();

    /// <summary>
    /// 是否为坐骑状态
    /// </summary>
    public bool m_Rided = false;
    /// <summary>
    /// 分身对象
    /// </summary>
    public ObjFenShen m_FenShen;

    /// <summary>
    /// A wing id of 0 means no wing: GetWingName then returns an empty name.
    /// </summary>
    public int m_iWingId;
    public int m_iWingLv;

    public ObjOther()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_OTHER;
    }

    public static string m_sFaceMark = "face_";
    public static float m_sModelSize = 1f;
    /// <summary>
    /// Records the current position as m_GPos and resets speed and the death flag. It also
    /// constructs the idle action and idle AI commands, whose results are not stored in this class.
    /// </summary>
    public override void Init()
    {
        m_GPos = GetPosition();
        m_CurSpeedMag = m_SpeedMag;
        m_IsDead = false;

        new ObjActionCommond_ZhanLi(this);
        new AICommond_Idle(this);

        ArrayList item = new ArrayList();
        m_ItemList.Add(item);

    }

    /// <summary>
    /// 是否可视
    /// </summary>
    public override bool IsModelVisible()
    {
        if (m_KeepVisible)
        {
            return true;
        }

        // Other players are hidden only when the setting is on and the current map type is the
        // shared map; on any other map they stay visible.
        if (SystemSettingBoardManager.hideOther == true)
        {
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SHARE)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 更新装备显示
    /// </summary>
    public override void UpdateEuip()
    {
        // Nothing is drawn before m_DrawObj exists, and a hidden player only has its default model
        // switched off.
        if (m_DrawObj == null)
        {
            return;
        }

        if (!this.IsModelVisible())
        {

            m_DrawObj.ShowDefaultModel(false); //隐藏骨骼
            return;
        }

        string m_Skeleton = string.Empty;

        string m_Face = string.Empty;
        string m_Weapon = string.Empty;
        string m_Hair = string.Empty;
        string m_Body = string.Empty;
        string m_Hand = string.Empty;
        string m_Foot = string.Empty;

        string m_Wing = string.Empty;

        // Gender and class values of 0 or 1 pick one of four skeletons; for example, gender 1 with
        // class 1 gives FemaleMaster, which becomes FemaleMaster plus "_low". Any other value
        // returns here and leaves the model untouched.
        if (m_PlayerData.m_Gender == 1 && m_PlayerData.m_Class == 1)
        {
            m_Skeleton = SkeletonType.FemaleMaster;
        }
        else if (m_PlayerData.m_Gender == 1 && m_PlayerData.m_Class == 0)
        {
            m_Skeleton = SkeletonType.FemaleWarrior;
        }
        else if (m_PlayerData.m_Gender == 0 && m_PlayerData.m_Class == 1)
        {
            m_Skeleton = SkeletonType.MaleMaster;
        }else if (m_PlayerData.m_Gender == 0 && m_PlayerData.m_Class == 0)
        {
            m_Skeleton = SkeletonType.MaleWarrior;
        }
        else
        {
            return;
        }
        // The face name and every part name built below use this low variant of the skeleton.
        m_Skeleton = m_Skeleton + "_low";
        
        m_Face = m_sFaceMark + m_Skeleton;
        m_Weapon = GetWeaponName();
        // Hair always comes from the equipdefault table, never from equipment. Class and gender
        // are shifted by one to match that table's numbering, so class 0 and gender 1 look up
        // class "1" and gender "2".
        m_Hair = GetDefaultElement(m_PlayerData.m_Class + 1, m_PlayerData.m_Gender + 1, (int)CHAR_PART.PART_HAIR);
        m_Body = GetElement(m_Skeleton,CHAR_PART.PART_BODY);
        m_Hand = GetHandName(m_Skeleton);
        m_Foot = GetElement(m_Skeleton, CHAR_PART.PART_FOOT);
        m_Wing = GetWingName(m_iWingId);

        // The first call builds the full model. Later calls swap only hair, body, hand and foot,
        // each prefixed with the skeleton and "_", so the skeleton and face chosen at creation
        // stay.
        if (m_DrawObj.m_Model == null)
        {
            CreateDraw(m_Skeleton, m_Face, m_Weapon, m_Wing, m_Hair, m_Body, m_Hand, m_Foot, m_sModelSize);
        }
        else
        {
            m_DrawObj.ChangeElement(CHAR_PART.PART_HAIR, m_Skeleton + "_" + m_Hair);    //替换头发
            m_DrawObj.ChangeElement(CHAR_PART.PART_BODY, m_Skeleton + "_" + m_Body);   //替换身体
            m_DrawObj.ChangeElement(CHAR_PART.PART_HAND, m_Skeleton + "_" + m_Hand);    //替换手臂
            m_DrawObj.ChangeElement(CHAR_PART.PART_FOOT, m_Skeleton + "_" + m_Foot);   //替换脚
        }
        // Weapon and wing are applied on both paths; when nothing is equipped, an empty name is
        // passed on as is.
        m_DrawObj.ChangeWeapon(m_Weapon);
        m_DrawObj.ChangeWing(m_Wing);
    }

    //获取武器模型名称
    public string GetWeaponName()
    {
        string m_Weapon = string.Empty;

        // Returns the male appearance of the first weapon item for either gender, or an empty
        // string when no weapon is listed.
        foreach (Item it in m_ItemList[0])
        {
            if (it.itemType == eITEMTYPE.ITEM_EQU_WEAPON)
            {
                return m_Weapon = it.attribute_equ.appearanceMale;
            }
        }

        return string.Empty;
    }

    //获取装备显示
    public string GetElement(string skeleton, CHAR_PART part)
    {
        string m_ResName = string.Empty;
        foreach (Item it in m_ItemList[0])
        {
            // The item type is compared with the part value cast to eITEMTYPE, so the numbers of
            // the two enums must line up for a part to find its item.
            if (it.itemType == (eITEMTYPE )part)
            {
                if (m_PlayerData.m_Gender == 0)
                {
                    m_ResName = it.attribute_equ.appearanceMale.ToLower();
                }
                else
                {
                    m_ResName = it.attribute_equ.appearanceFemale.ToLower();
                }

                // An empty name or "0" counts as no appearance, and the search moves on to the
                // next matching item. Only when no item yields a name does the equipdefault
                // fallback apply.
                if (m_ResName != null && m_ResName != string.Empty && m_ResName != "0")
                {
                    return m_ResName + "_low";
                }
            }
        }

        //加载默认模型
        return m_ResName = GetDefaultElement(m_PlayerData.m_Class + 1, m_PlayerData.m_Gender + 1, (int)part);
    }

    //获取护腕的模型
    public string GetHandName(string skeleton)
    {
        string m_ResName = string.Empty;
        foreach (Item it in m_ItemList[0])
        {
            // The hand appearance comes from the armour item. Its item number plus 40 is the
            // equipbase row key, so item 3001 reads row "3041", in the appearanceMale or
            // appearanceFemale column depending on gender.
            if (it.itemType == eITEMTYPE.ITEM_EQU_ARMOUR)
            {
                //根据装备ID获取护腕名称
                Int64 iItemArmId = it.attribute_normal.itemNumber + 40L;
                Table em = TableManager.Get().GetTableFrom("equipbase");
                string itemArmKill = "appearanceMale";
                if (this.m_PlayerData.m_Gender == 1) itemArmKill = "appearanceFemale";
                m_ResName = em.GetIniData(iItemArmId.ToString(), itemArmKill).ToString().ToLower();
                // The same rule as GetElement applies: an empty or "0" name falls through to the
                // default hand model.
                if (m_ResName != null && m_ResName != string.Empty && m_ResName != "0")
                {
                    return m_ResName + "_low";
                }
            }
        }

        //加载默认模型
        return m_ResName = GetDefaultElement(m_PlayerData.m_Class + 1, m_PlayerData.m_Gender + 1, (int)CHAR_PART.PART_HAND);
    }


    //获取翅膀
    public string GetWingName(int id)
    {
        string wingStr = string.Empty;

        // For a non-zero id, returns the ModelID column of the wing_main row keyed by the id as
        // text.
        if (id != 0)
        {
            Table wing = TableManager.Get().GetTableFrom("wing_main");
            wingStr = wing.GetIniData(id.ToString(), "ModelID");
        }

        return wingStr;
    }
    //获取默认模型
    public static string GetDefaultElement(int iClass, int iGender, int part)
    {
        string m_defaultItemName = string.Empty;
        try
        {
            // Scans equipdefault rows "1" to GetIniCount in order and returns the first row whose
            // class, gender and type columns equal the arguments as text, with "_low" appended.
            // For example, (2, 1, part) matches class "2" and gender "1". No match, or any
            // exception (which is logged), gives an empty string.
            Table tb = TableManager.Get().GetTableFrom("equipdefault");
            for (int i = 1; i <= tb.GetIniCount(); i++)
            {
                if (tb.GetIniData(i.ToString(), "class") == iClass.ToString() && tb.GetIniData(i.ToString(), "gender") == iGender.ToString()
                    && tb.GetIniData(i.ToString(), "type") == part.ToString())
                {
                    return m_defaultItemName = tb.GetIniData(i.ToString(), "resource").ToString()+"_low";
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(": " + ex.Source + ": " + ex.Message);
        }
        return string.Empty;
    }
    public override string GetCurTitle(int titleID)
    {
        // The index is checked against GameUI's title list; an index out of range logs a warning
        // and gives an empty title.
        if (titleID >= 0 && titleID < GameUI.Get().m_TitleList.Count)
        {
            return GameUI.Get().m_TitleList[titleID].ToString();
        }
        else
        {
            Debug.LogWarning("chenghao index out of range ");
            return string.Empty;
        }
    }
    public override string GetCurTitle()
    {
        // Same bounds rule as above, using the player's current title index.
        if (m_PlayerData.m_CurTitle >= 0 && m_PlayerData.m_CurTitle < GameUI.Get().m_TitleList.Count)
        {
            return GameUI.Get().m_TitleList[m_PlayerData.m_CurTitle].ToString();
        }
        else
        {
            Debug.Log("没有该称号I:" + m_PlayerData.m_CurTitle);
            return string.Empty;
        }
    }


    public override Int64 GetGUID()
    {
        return m_PlayerData.m_GUID;
    }

    public override string GetName()
    {
        return m_PlayerData.m_Name;
    }

    public override int GetClass()
    {
        return m_PlayerData.m_Class;
    }

    public override Int16 GetLevel()
    {
        return this.m_PlayerData.m_Level;
    }

    public override byte GetGender()
    {
        return this.m_PlayerData.m_Gender;
    }

    public override void SetLevel(Int16 level)
    {
        this.m_PlayerData.m_Level = level;
    }

    public override void SetName(string Name)
    {
        this.m_PlayerData.m_Name = Name;
    }

    public override int GetCurExp()
    {
        return this.m_PlayerData.m_CurExp;
    }

    public override void SetCurExp(int curexp)
    {
        this.m_PlayerData.m_CurExp = curexp;
    }

    public override int GetNeedExp()
    {
        // Never returns 0: a stored 0 is overwritten with 1 in m_PlayerData before it is returned.
        if (this.m_PlayerData.m_NeedExp == 0)
        {
            this.m_PlayerData.m_NeedExp = 1;
        }
        return this.m_PlayerData.m_NeedExp;
    }

    public override void SetNeedExp(int needexp)
    {
        this.m_PlayerData.m_NeedExp = needexp;
    }

    public override void SetCurMana(int curMana)
    {
        // Unlike SetMp, this writes the value with no range check.
        this.m_PlayerData.m_CurMp = curMana;
    }

    public override void SetMaxMana(int maxmana)
    {
        this.m_PlayerData.m_MaxMp = maxmana;
    }

    public override void SetCurAnger(int curAnger)
    {
        this.m_PlayerData.m_CurAnger = curAnger;
    }

    public override int GetAnger()
    {
        return this.m_PlayerData.m_CurAnger;
    }

    public override void SetMaxAnger(int maxAnger)
    {
        this.m_PlayerData.m_MaxAnger = maxAnger;
    }

    public override int GetMaxAnger()
    {
        return this.m_PlayerData.m_MaxAnger;
    }

    /// <summary>
    /// 能否攻击
    /// </summary>
    public override bool CanAttack()
    {
        // A riding player cannot attack.
        if (this.m_Rided) return false;

        return true;
    }
    public override bool CanBeAttacked()
    {
        // A riding player cannot be attacked, and no other player can be attacked unless the
        // static DataRole.SPVPType equals 1.
        if (this.m_Rided) return false;

        if (DataRole.SPVPType != 1)
        {
            return false;
        }

        return true;
    }

    public override int GetHp()
    {
        return this.m_PlayerData.m_CurHp;
    }

    public override int GetMaxHp()
    {
        return this.m_PlayerData.m_MaxHp;
    }

    public override void SetHp(int hp)
    {
        // Values below 0 or above the current max are ignored, not clamped: with a max of 100,
        // SetHp(150) keeps the old HP. When both change, set the max first.
        if (hp >= 0 && hp <= this.m_PlayerData.m_MaxHp)
        {
            this.m_PlayerData.m_CurHp = hp;
        }
    }

    public override int GetMp()
    {
        return this.m_PlayerData.m_CurMp;
    }

    public override int GetMaxMp()
    {
        return this.m_PlayerData.m_MaxMp;
    }

    public override void SetMp(int mp)
    {
        // Same rule as SetHp, checked against m_MaxMp.
        if (mp >= 0 && mp <= this.m_PlayerData.m_MaxMp)
        {
            this.m_PlayerData.m_CurMp = mp;
        }
    }

    public override Int16 GetFastAdd()
    {
        return this.m_PlayerData.m_fastadd;
    }

    public override int GetHead()
    {
        return this.m_PlayerData.m_HeadImgID;
    }

    public override int GetBarrackId()
    {
        return this.m_PlayerData.m_iBarracksId;
    }

    public override string GetBarracksName()
    {
        return BarracksManager.GetRaceNameById(GetBarrackId());
    }

    public int GetVigor()
    {
        return this.m_PlayerData.m_Vigor;
    }

    public void SetVigor(int zhenqi)
    {
        this.m_PlayerData.m_Vigor = zhenqi;
    }

    public override int GetCurAnger()
    {
        return this.m_PlayerData.m_CurAnger;
    }

    public override int GetGold()
    {
        return this.m_PlayerData.m_Gold;
    }

    public override int GetYuanBao()
    {
        return this.m_PlayerData.m_MallMoney;
    }

    public override void SetVipLv(int viplv)
    {
        this.m_PlayerData.m_VipLevel = viplv;
    }

    public override int GetVipLv()
    {
        return this.m_PlayerData.m_VipLevel;
    }

    public override void SetJiFen(int cnt)
    {
        this.m_PlayerData.m_iJiFen = cnt;
    }

    public override int GetJiFen()
    {
        return this.m_PlayerData.m_iJiFen;
    }

    public override int GetBagItemCount()
    {
        return this.m_PlayerData.m_BagItemCount;
    }
    public override int GetCangkuItemCount()
    {
        return this.m_PlayerData.m_CangkuItemCount;
    }

    // 更新名称的显示样式
    public void updateNameAndTitle()
    {
        if (m_NameAndTitle != null)
        {
            // Builds three lines with NGUI color tags ([rrggbb] … [-]): the title; then the
            // barracks name in 【】 when it is not null, followed by the name; then the guild.
            StringBuilder sb = new StringBuilder();
            sb.Append("[dd4dc9]").Append(this.GetCurTitle()).Append("[-]\n");
            if (GetBarracksName() != null)
            {
                sb.Append("[41e9db]【").Append(GetBarracksName()).Append("】 [-]");
            }
            sb.Append(this.GetName()).Append("\n").Append("[880088]").Append(this.GetGuild()).Append("[-]");
            m_NameAndTitle.text = sb.ToString();
        }
    }

    public override byte GetRank()
    {
        return this.m_PlayerData.m_Rank;
    }

    public override Color GetRankColor()
    {
        // The Bati buff overrides the rank color with a fixed custom color. Ranks 1 to 4 map to
        // white, green, blue and magenta, and any other rank falls back to white.
        if (IsHaveBatiBuff() == true)
        {
            return new Color(0.49411765f, 0.28627452f, 0.15294118f, 1f);
        }

        byte rank = this.GetRank();
        if (rank == 1)
        {
            return Color.white;
        }
        else if (rank == 2)
        {
            return Color.green;
        }
        else if (rank == 3)
        {
            return Color.blue;
        }
        else if (rank == 4)
        {
            return Color.magenta;
        }
        else
        {
            return Color.white;
        }
    }

    public bool IsHaveBatiBuff()
    {
        // The buff counts only on the sky map type, and only while its counter is above zero.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            if (this.m_PlayerData.m_isHaveBatiBuff > 0)
            {
                return true;
            }
        }

        return false;
    }

    public void ChangeWing(string name)
    {
        // Does nothing before the draw object exists. It does not change m_iWingId, so the next
        // UpdateEuip applies the wing from the id again.
        if (m_DrawObj == null)
        {
            return;
        }

        m_DrawObj.ChangeWing(name);
    }

    public int GetWingID()
    {
        return m_iWingId;
    }
}
