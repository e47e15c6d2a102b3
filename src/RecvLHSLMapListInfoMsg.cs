/*
 * Decodes the list of trial maps with their states and passes the whole list to
 * LunHuiShiLianManager.UpdateMapInfo. After a count and a role id, each entry on the wire is a map
 * id int followed by a state byte.
 */
using System;
using System.Collections.Generic;

public class RecvLHSLMapListInfoMsg : NetMsg
{
    int iMapCount;
    long iRoleId;

    List<FuBenDetail> m_List = new List<FuBenDetail>();
    public RecvLHSLMapListInfoMsg()
    {
        m_ID = 1060;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLHSLMapListInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        LunHuiShiLianManager.Get().UpdateMapInfo(m_List);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iMapCount = UnFormatInt();
        iRoleId = UnFormatInt64();
        // A count of zero or below skips the loop, so an empty list is handed over.
        for (int i = 0; i < iMapCount; i++)
        {
            FuBenDetail fbd = new FuBenDetail();
            // The entry number is not on the wire but is the entry's 1-based position, so three
            // entries get ids 1, 2 and 3.
            fbd.m_fbid = i + 1;
            fbd.m_fbmapid = UnFormatInt();
            fbd.m_fbstate = (TeamWorkMapState)UnFormatByte();
            m_List.Add(fbd);
        }
        EndUnFormat();
    }



}
