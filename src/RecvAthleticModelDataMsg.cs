/// <summary>
/// Reads a ranked list of athletics entries and turns each into a record with GUID, class, gender,
/// player type, rank, name, equipment and wing id. While parsing, it notes the local player's own
/// rank and hands entries ranked 1 to 3 to AthleticsHonourManager. Execute parses first and then
/// runs DealMsg, so the sort and texture-state change see every entry added by this message.
/// </summary>
public class RecvAthleticModelDataMsg : NetMsg
{
    public RecvAthleticModelDataMsg()
    {
        m_ID = 1020;

        m_MsgLen = 0;

        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvAthleticModelDataMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        DataGeneral tmp;
        AthleticsHonourModelCellData data;
         // The count is a byte, so one message holds at most 255 entries. A count of zero skips
         // the loop, and DealMsg still sorts and updates the textures.
         byte  AthleticsRankCount = NetMsg.UnFormatByte();//排名数量
        for (int i = 0; i < AthleticsRankCount; i++)
        {
            data = new AthleticsHonourModelCellData();

            tmp = new DataGeneral();

            // 4.玩家GUID
               tmp.m_i64MasterGUID = NetMsg.UnFormatInt64();
            // 2.职业
               tmp.m_iPro = NetMsg.UnFormatByte();
            // 1.性别
               tmp.m_Gender = NetMsg.UnFormatByte();

            // The record's player GUID is copied from the general data so both objects name the
            // same player.
            data.m_PlayerGuid = tmp.m_i64MasterGUID;

            // 4.类型玩家或伙伴
        
         data.m_PlayerType = (AthleticsPlayerType)NetMsg.UnFormatInt();
            // 2.名次
            data.m_PlayerHonourGrade = NetMsg.UnFormatShort() ;
            //竞技场名次
            data.m_Index = data.m_PlayerHonourGrade - 1;

            // 字符串.玩家名
            data.m_PlayerName = NetMsg.UnFormatString();

          // 2.装备数量
            short nEqCnt = NetMsg.UnFormatShort();
            // In the stream, the fight GUID string sits between the equipment count and the
            // equipment pairs, so it has to be read here, before the equipment loop.
            data.m_FightPlayerGuidStr = NetMsg.UnFormatString();

        //若是玩家就保留 如果不是玩家就替换成对应的ID

            data.m_PlayerType = data.SetPlayerType(data.m_PlayerType);

            #region 防具

            // Each equipment entry is an int id followed by a short level. Both are read even when
            // the id is 0, so empty slots are skipped without shifting the following fields.
            for (short j = 0; j < nEqCnt; j++)
            {
                // 4.道具ID
                   int id = NetMsg.UnFormatInt();
                // 2.强化等级
                short nEquipLv = NetMsg.UnFormatShort();

                if (id != 0)
                {
                    Item tmpEq = Item.GetItem(id, 0);
                    // The received enhancement level overrides the level on the item returned for
                    // this id.
                    tmpEq.attribute_equ.intensifyLevel = nEquipLv;
                    tmp.m_EquipList.Add(tmpEq);
                }
            }

            #endregion

         
             // 4.坐骑ID  翅膀ID
             tmp.m_iWingId = NetMsg.UnFormatInt();

            // The static own-rank value changes only when the local player appears in the list;
            // otherwise it keeps its earlier value.
            if (data.m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                AthleticsHonourCellBaseData.m_MeHonourGrade = data.m_PlayerHonourGrade;
            }


            data.m_PlayerDataGeneral = tmp;

            
            // Entries ranked 4 and below are still fully parsed, which keeps the stream aligned,
            // but they are not passed to the manager.
            if (data.m_PlayerHonourGrade >= 1 && data.m_PlayerHonourGrade <= 3)//第一名，第二名，第三名
            {
                AthleticsHonourManager.Get().AddReplaceDeleteData(data, AthleticsHonourManager.Get().m_ModelDatas);
            }
           
        }

        
        NetMsg.EndUnFormat();
    }

    private void DealMsg()
    {
        AthleticsHonourManager.Get().SortModelData();
        AthleticsHonourManager.Get().ChangeModelTextureState(false);
    }
}
