/*
 * Decodes a one-byte time type and an integer remaining time, stores both in the shared sky
 * activity data, then asks that manager and the main manager to refresh.
 */
using UnityEngine;
using System;

public class RecvSkyEnterTimeMsg : NetMsg
{
    private byte iType = 0;
    private int iTime  = 0;

    public RecvSkyEnterTimeMsg()
    {
        m_ID = 1007;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyEnterTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Both values are written before UpdateRemainTime and SetSky are called.
        SkyActivityCoverManager.Get().m_Data.m_timetype = iType;
        SkyActivityCoverManager.Get().m_Data.m_remainTime = iTime;
        SkyActivityCoverManager.Get().UpdateRemainTime();
        MainManager.Get().SetSky();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        iType = NetMsg.UnFormatByte();
        iTime = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
