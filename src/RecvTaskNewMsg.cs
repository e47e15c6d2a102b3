/*
 * Decodes a newly accepted task and registers it with the window task manager, with tracking, and
 * with the loop and sky task managers as state 3.
 */
using UnityEngine;

public class RecvTaskNewMsg : NetMsg
{
    public int taskID = 0;
    public byte taskType = 0;
    public byte taskQuality = 0;

    public RecvTaskNewMsg()
    {
        m_ID = 416;
        m_MsgLen = 0;
        m_Secret = 789;
    }
    public override NetMsg Clone()
    {
        return new RecvTaskNewMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The returned flag gates only the tip and the rechecks; tracking and state 3 are applied
        // either way.
        bool flag = WindowTaskManager.Get().AddNewYijieTask(taskID, taskType, taskQuality);

        ZhuizongManager.Get().AddYijieZZ(taskID);

        LoopTaskManager.Get().SetLoopTaskState(taskID, 3);

        SkyTaskManager.Get().SetSkyTaskState(taskID, 3);

        if (flag)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10165), 2);

            LoopTaskManager.Get().CheckLoopTaskState();

            SkyTaskManager.Get().CheckSkyTaskState();
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        taskID = NetMsg.UnFormatInt();
        taskType = NetMsg.UnFormatByte();
        taskQuality = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Shows the new-task notice on the window task board without reading the decoded fields.
    /// </summary>
    public override void ContinueMsg()
    {
        //接收到任务
        WindowTaskManager.Get().m_windowTaskBroad.ShowNewNotice();
    }
}
