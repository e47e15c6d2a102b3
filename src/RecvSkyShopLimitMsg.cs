using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Decodes a list of shop item indexes with their bought counts, rewrites the remaining per-item
/// limit in the shop manager, then refreshes the shop view.
/// </summary>
public class RecvSkyShopLimitMsg : NetMsg
{
    private List<int> indexlist = new List<int>();
    private List<int> boughtlist = new List<int>();

    public RecvSkyShopLimitMsg()
    {
        m_ID = 1238;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyShopLimitMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        for (int i = 0; i < indexlist.Count; i++)
        {
            // Indexes not already in the per-limit table are skipped. For a known index, remaining
            // equals the upper limit minus the bought count, e.g. limit 5 and bought 2 leaves 3.
            if (SkyShopManager.Get().m_PerLimitDic.ContainsKey(indexlist[i]))
            {
                SkyShopManager.Get().m_PerLimitDic[indexlist[i]] = SkyShopManager.Get().m_UpperLimitDic[indexlist[i]] - boughtlist[i];
            }
        }
        
        SkyShopManager.Get().UpdateView();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);

        this.UnFormatHead();

        int num = NetMsg.UnFormatInt();

        for (int i = 0; i < num; ++i)
        {
            // Each entry is an index followed by a count, so the two lists stay aligned by
            // position.
            indexlist.Add(NetMsg.UnFormatInt());
            boughtlist.Add(NetMsg.UnFormatInt());
        }

        NetMsg.EndUnFormat();
    }
}
