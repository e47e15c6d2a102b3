/*
 * Decodes three entry costs and a counted list of map records, then replaces MapManager's
 * valid-map data with them. While registering each map, Execute raises m_LastAvailabeArea toward
 * the highest area type in the range 1 to 4.
 */
using System;

public class RecvValidMapListMsg : NetMsg
{
    private int[] m_EnterCost;
    private int m_Num;
    private MapNationStruct[] m_MapIDList;

    public RecvValidMapListMsg()
    {
        this.m_ID = 0x30b;
        this.m_MsgLen = 0;
        this.m_Secret = 0x141;
    }

    public override NetMsg Clone()
    {
        return new RecvValidMapListMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        // Clearing first means only the maps in this message stay valid.
        MapManager.Get().Clear();
        MapManager.Get().SetEnterCost(this.m_EnterCost);
        foreach (MapNationStruct mapInfo in this.m_MapIDList)
        {
            MapManager.Get().SetValidMap(mapInfo);
            // A zero value is seeded from the current map without a range check. After that, only
            // types 1 to 4 that exceed the stored value replace it. For example, types 2, 4, 3
            // give 2, then 4, and it stays 4.
            if (MapManager.Get().m_LastAvailabeArea == 0)
            {
                MapManager.Get().m_LastAvailabeArea = mapInfo.m_AreaType;
            }
            if (((mapInfo.m_AreaType > 0) && (mapInfo.m_AreaType < 5)) && (mapInfo.m_AreaType > MapManager.Get().m_LastAvailabeArea))
            {
                MapManager.Get().m_LastAvailabeArea = mapInfo.m_AreaType;
            }
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_EnterCost = new int[] { NetMsg.UnFormatInt(), NetMsg.UnFormatInt(), NetMsg.UnFormatInt() };
        // A count of 0 yields an empty array, so Execute only clears the map data and sets the
        // costs.
        this.m_Num = NetMsg.UnFormatInt();
        this.m_MapIDList = new MapNationStruct[this.m_Num];
        for (int i = 0; i < this.m_Num; i++)
        {
            this.m_MapIDList[i].m_Score = new int[3];
            this.m_MapIDList[i].m_EnterTimes = new int[3];
            // Each record on the wire is the scene id, then three pairs of score byte and enter
            // count, then the area type byte. The reads must keep that interleaved order.
            this.m_MapIDList[i].m_SceneID = NetMsg.UnFormatInt();
            this.m_MapIDList[i].m_Score[0] = NetMsg.UnFormatByte();
            this.m_MapIDList[i].m_EnterTimes[0] = NetMsg.UnFormatInt();
            this.m_MapIDList[i].m_Score[1] = NetMsg.UnFormatByte();
            this.m_MapIDList[i].m_EnterTimes[1] = NetMsg.UnFormatInt();
            this.m_MapIDList[i].m_Score[2] = NetMsg.UnFormatByte();
            this.m_MapIDList[i].m_EnterTimes[2] = NetMsg.UnFormatInt();
            this.m_MapIDList[i].m_AreaType = NetMsg.UnFormatByte();
        }
        NetMsg.EndUnFormat();
    }
}
