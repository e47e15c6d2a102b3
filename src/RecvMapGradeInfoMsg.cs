/*
 * Updates map entry costs and one scene's grade data from the server. Execute stores the three
 * entry costs, then packs the scene id with its three scores and entry counts into a
 * MapNationStruct for MapManager.SetValidMap. The new-map effect plays only when the operate type
 * is 0.
 */
using System;

public class RecvMapGradeInfoMsg : NetMsg
{

    int m_OperateType;
    int m_SceneID;
    int m_AreaType;

    int[] m_EnterCost = new int[3];
    int[] m_Score = new int[3];
    int[] m_EnterTimes = new int[3];

    public RecvMapGradeInfoMsg()
    {
        m_ID = 911;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new RecvMapGradeInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MapManager.Get().SetEnterCost(m_EnterCost);

        MapNationStruct mapNation;
        mapNation = new MapNationStruct();

        mapNation.m_SceneID = m_SceneID;
        // The struct receives references to this message's arrays rather than copies, because
        // arrays are reference types.
        mapNation.m_Score = m_Score;
        mapNation.m_EnterTimes = m_EnterTimes;
        MapManager.Get().SetValidMap(mapNation);
        //有效地图更新
        if (m_OperateType == 0)
        {
            // Any other operate type updates the data without the effect and leaves
            // m_LastAvailabeArea unchanged.
            MapManager.Get().NewMapEffect(m_SceneID);
            MapManager.Get().m_LastAvailabeArea = m_AreaType;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_EnterCost[0] = UnFormatInt();
        m_EnterCost[1] = UnFormatInt();
        m_EnterCost[2] = UnFormatInt();

        m_OperateType = UnFormatByte();

        m_SceneID = UnFormatInt();

        // Each grade is a score byte followed by an entry-count int, repeated three times, and a
        // final area-type byte ends the message.
        m_Score[0] = UnFormatByte();
        m_EnterTimes[0] = UnFormatInt();

        m_Score[1] = UnFormatByte();
        m_EnterTimes[1] = UnFormatInt();

        m_Score[2] = UnFormatByte();
        m_EnterTimes[2] = UnFormatInt();

        m_AreaType = UnFormatByte();

        EndUnFormat();
    }
}
