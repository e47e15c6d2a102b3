/*
 * Decodes a task progress update made of an error byte, task ID, type, string ID and count. It
 * passes these to the window task manager, then refreshes tracking and the loop and sky task views
 * for that task.
 */
using UnityEngine;
using System;

public class RecvTaskProcessMsg : NetMsg
{
    byte errcode = 0;
    int taskID;
    byte taskType;
    int count = 0;
    String strID = String.Empty;


    public RecvTaskProcessMsg()
    {
        m_ID = 759;
        m_MsgLen = 0;
        m_Secret = 321;
    }
    public override NetMsg Clone()
    {
        return new RecvTaskProcessMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        
        WindowTaskManager.Get().UpdateTaskProcess(errcode, taskID, taskType, strID, count);

        ZhuizongManager.Get().UpdateYijieZZ(taskID);

        LoopTaskManager.Get().UpdateLoopTaskUI(taskID, 0);

        SkyTaskManager.Get().UpdateSkyTaskUI(taskID);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The string sits between the type byte and the count, so the count can only be read after
        // it.
        errcode = NetMsg.UnFormatByte();
        taskID = NetMsg.UnFormatInt();
        taskType = NetMsg.UnFormatByte();
        strID = NetMsg.UnFormatString();
        count = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
