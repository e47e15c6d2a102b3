/*
 * Decodes a one-byte finished count for sky tasks and stores it on the sky task data. The task
 * view is refreshed only when the count differs from the stored one.
 */
using UnityEngine;
using System;

/// <summary>
/// 天界任务完成次数 消息  兼容之前的天界锦囊消息  协议号1024
/// </summary>
public class RecvSkyTaskCountMsg : NetMsg
{
    private byte count = 0;

    public RecvSkyTaskCountMsg()
    {
        m_ID = 1024;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyTaskCountMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Comparing before writing means a repeated count triggers no refresh, e.g. stored 3 and
        // received 3 skips UpdateSkyTask.
        if (SkyTaskManager.Get().m_skyData.m_finishedCount != count)
        {
            SkyTaskManager.Get().m_skyData.m_finishedCount = count;
            SkyTaskManager.Get().UpdateSkyTask();
        }
        else
        {
            SkyTaskManager.Get().m_skyData.m_finishedCount = count;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        count = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
