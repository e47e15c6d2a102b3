/*
 * Places partner generals in the world from DataGeneral snapshots. CreateSoliders is the entry
 * point: it reuses the object already registered under the general's GUID or builds a new one,
 * then positions it, picks its sync owner, loads its model from the general_main table and
 * equipment slots 0 and 4, and creates its name. On either path it then asks MainManager to
 * refresh the partner display when the general belongs to the local player or is the current
 * helpful partner. UpdateEuip later reapplies weapon and fabao from the same slots.
 */
using UnityEngine;
using System;
using StepData;


public class ObjSoldiers : ObjMonster
{
    public DataGeneral m_GeneralData = new DataGeneral();
    public ObjSoldiers()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_SOLDIERs;
    }

    public override void Init()
    {
        // Enters state type 0; if no registered state has that type, the current state stays as it
        // is.
        m_StateMac.ChangeState(0);
        m_GPos = GetPosition();
        m_CurSpeedMag = m_SpeedMag;
        m_IsDead = false;
    }

    public override Int64 GetGUID()
    {
        return m_GeneralData.m_i64GeneralGUID;
    }

    public override int GetHp()
    {
        return m_GeneralData.m_iCurHp;
    }

    public override int GetMaxHp()
    {
        return m_GeneralData.m_iMaxHp;
    }

    public override int GetMp()
    {
        return m_GeneralData.m_iCurMp;
    }

    public override Int16 GetLevel()
    {
        return m_GeneralData.m_i16CurLevel;
    }

    public override string GetName()
    {
        return m_GeneralData.m_sName;
    }

    public override void SetHp(int hp)
    {
        // Clamps into 0..max: with a max of 100, SetHp(150) stores 100 and SetHp(-5) stores 0.
        m_GeneralData.m_iCurHp = (int)Math.Min(Math.Max(0, hp), m_GeneralData.m_iMaxHp);
    }

    public override void SetMp(int mp)
    {
        // Same clamp as SetHp, against m_iMaxMp.
        m_GeneralData.m_iCurMp = (int)Math.Min(Math.Max(0, mp), m_GeneralData.m_iMaxMp);
    }

    public override void SetName(string Name)
    {
        m_GeneralData.m_sName = Name;
    }

    public static void CreateSoliders(DataGeneral m_data)
    {
        // An object under this GUID that is not an ObjSoldiers becomes null through "as" and is
        // handled as absent.
        ObjSoldiers obj = ObjManager.Get().GetObjByGUID(m_data.m_i64GeneralGUID) as ObjSoldiers;
		if (obj == null)
		{
			obj = new ObjSoldiers();
            obj.m_GeneralData = m_data;
			Vector3 myPos = Vector3.zero;
            obj.m_MonsterData.m_NpcType = (int)eNPC_TYPE.NT_PARTNER;
            myPos.x = m_data.m_iX;
            myPos.z = m_data.m_iZ;
            myPos.y = m_data.m_iY;
			
			obj.SetBorn(myPos);
			// m_iDir is used as the rotation about the Y axis.
			obj.SetDirection(new Vector3(0,m_data.m_iDir,0));
			obj.Init();
			
            obj.m_GeneralData = m_data;

            // The current helpful partner syncs under the local player's GUID; every other general
            // syncs under its master's GUID.
            if (m_data.m_i64GeneralGUID == HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid)
            {
                obj.m_SyncGUID = GameMain.m_sGameMain.m_Me.GetGUID();
            }
            else
            {
                obj.m_SyncGUID = m_data.m_i64MasterGUID;
            }

            Table mTable = TableManager.Get().GetTableFrom("general_main");
            string appearance = mTable.GetIniData(m_data.m_iGeneralId.ToString(),"appearance");
            float size = (float)System.Convert.ToDouble(mTable.GetIniData(m_data.m_iGeneralId.ToString(),"modelSize"));
            string weaponName = string.Empty;
            // Slot 0 holds the weapon and slot 4 the fabao, both drawn by their male appearance
            // name; a missing slot leaves the name empty.
            if (m_data.m_EquipList.Count > 0 && m_data.m_EquipList[0] != null)
            {
                weaponName = (m_data.m_EquipList[0] as Item).attribute_equ.appearanceMale;
            }

            string fabaoName = string.Empty;
            if (m_data.m_EquipList.Count > 4 && m_data.m_EquipList[4] != null)
            {
                fabaoName = (m_data.m_EquipList[4] as Item).attribute_equ.appearanceMale;	
            }
			
			obj.CreateDraw(appearance, size, weaponName, fabaoName); 
			
            //在武道会上就创建名字
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
              || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
            {
                if (m_data.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID())
                {
                    ChallengeSingleManager.Get().m_iEnemyTotalCnt++;
                    ChallengeSingleManager.Get().SetScore();
                }
            }
            
                
				obj.CreateName();
		}
		else
		{
			// A reused object only takes the new data and revives at m_iX, m_iZ if dead; its model
			// is not rebuilt, so equipment changes need UpdateEuip.
			obj.m_GeneralData = m_data;
            if (obj.IsDead())
            {
                obj.OnRelive(m_data.m_iX, m_data.m_iZ);
            }
		}

        //设置队伍显示 如从招募界面更改
        if (obj.m_GeneralData.m_i64MasterGUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            MainManager.Get().SetPartnerRelive(obj.m_GeneralData.m_i64GeneralGUID);
        }
        //设置队伍显示 如从助战界面更改
        if (obj.m_GeneralData.m_i64GeneralGUID == HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid)
        {
            MainManager.Get().SetPartnerRelive(obj.m_GeneralData.m_i64GeneralGUID);
        }
    }

    //更新装备显示
    public void UpdateEuip()
    {
        // Requires m_DrawObj. An empty slot gives an empty name, which passes the null check and
        // is still applied.
        string m_WeaponName = string.Empty;
        if (m_GeneralData.m_EquipList.Count > 0 && m_GeneralData.m_EquipList[0] != null)
        {
            m_WeaponName = (m_GeneralData.m_EquipList[0] as Item).attribute_equ.appearanceMale;
        }
        if (m_WeaponName != null)
        {
            m_DrawObj.ChangeWeapon(m_WeaponName);   //替换武器
        }

        string m_FabaoName = string.Empty;
        if (m_GeneralData.m_EquipList.Count > 4 && m_GeneralData.m_EquipList[4] != null)
        {
            m_FabaoName = (m_GeneralData.m_EquipList[4] as Item).attribute_equ.appearanceMale;
        }
        if (m_FabaoName != null)
        {
            m_DrawObj.ChangeFabao(m_FabaoName);    //替换法宝
        }
    }

}
