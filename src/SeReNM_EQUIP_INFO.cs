/*
 * Reads a partner's equipment after the binary head: a player guid, a short petindex, then five
 * equipment records. DealData finds the arranged general whose equipId in the general_main table
 * equals petindex and rebuilds that general's m_EquipList from the records. It then refreshes the
 * role board if that general is selected and updates the matching soldier on the map. FomatMsg
 * sends the player guid and petindex as the request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SeReNM_EQUIP_INFO : NetMsg
{
    public long playerguid; //玩家GUID
    public short index; //道具位置
    public short petindex;//宠物位置
    public long petguid;
    public SeReNM_EQUIP_INFO()
    {
        m_ID = 893;

        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new SeReNM_EQUIP_INFO();
    }

    public override Byte[] FomatMsg()
    {
        BeginFormat();

        FormatHead();

        FormatInt64(playerguid);
        FormatShort(petindex);

        return EndFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        playerguid = UnFormatInt64();
        petindex = UnFormatShort();


        // DealData reads the five records from the same stream, so it must run here, before
        // EndUnFormat.
        DealData();



        EndUnFormat();
    }
    private void UpdateModelEquip()
    {
        // The as cast yields null when the object is missing or is not an ObjSoldiers, and then
        // nothing is updated.
        ObjSoldiers objSoldiers = ObjManager.Get().GetObjByGUID(petguid) as ObjSoldiers;
        if (objSoldiers != null)
        {
            objSoldiers.UpdateEuip();
        }
    }


    private void DealData()
    {
        List<int> arrangelist = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
        int index = 0;



        Table tableGM = TableManager.Get().GetTableFrom("general_main");
        // Checks only the first four arranged slots, skipping entries of 0; the list must hold at
        // least four entries.
        for(int i =0; i<4; i++)
        {
            if (arrangelist[i] == 0)
            {
                continue;
            }
            else
            {
                // The equipId text is parsed with Convert.ToInt32 and narrowed to short before it
                // is compared with petindex.
                short iTmp = (short)Convert.ToInt32(tableGM.GetIniData(arrangelist[i].ToString(), "equipId"));
                if (iTmp == petindex)
                {
                    index = arrangelist[i];
                    break;
                }
            }
        }

        Dictionary<int, DataGeneral> GenDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        // If no slot matched, index stays 0 and petguid keeps its current value; the records below
        // are still read, so the stream stays aligned.
        if (GenDic.ContainsKey(index))
        {
            GenDic[index].m_EquipList.Clear();
            petguid = GenDic[index].m_i64GeneralGUID;
        }

        int index1 = 0;
        for (int i = 0; i < 5; i++)
        {
            // Each record is read in this fixed order: a 64-bit guid, an int item number, a short
            // stored as intensifyLevel, an int stored as lianHuaProgressValue and an int stored as
            // iStarLevel.
            Int64 bypart_1 = UnFormatInt64();
            int num = UnFormatInt();
            short s1 = UnFormatShort();
            int intense = UnFormatInt();
            int star = UnFormatInt();
            Item item = Item.GetItem(num, 0);
            

            // Only items that exist with a nonzero itemNumber get the record's values and a
            // position. index1 counts just those, so positions stay contiguous: valid records 1, 3
            // and 4 get positions 0, 1 and 2.
            if (item != null && item.attribute_normal.itemNumber != 0)
            {
                item.attribute_normal.guid = bypart_1;
                item.attribute_equ.intensifyLevel = s1;
                item.attribute_equ.lianHuaProgressValue = intense;
                item.attribute_equ.iStarLevel = star;
                item.index = index1;
                index1++;
            }

            if (GenDic.ContainsKey(index))
            {
                // The append does not depend on the check above, so when the general exists its
                // list gets one entry per record, five in all.
                GenDic[index].m_EquipList.Add(item);
            }
        }

        if (RoleManager.Get().m_Broad != null)
        {
            // The board is refreshed only when it exists and is showing this general.
            if (RoleManager.Get().m_Broad.m_iCurSelRoleId == index)
            {
                RoleManager.Get().m_Broad.SetSelectData(index, false);
            }
        }

        // petguid is the matched partner's guid, which its soldier on the map carries.
        UpdateModelEquip();
    }


}
