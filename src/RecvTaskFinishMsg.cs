/*
 * Handles a task-finished notice by decoding an error byte and a task ID. It marks the task as
 * state 4 in the window, loop and sky task managers, updates tracking, and may leave auto-play or
 * claim a reward. FomatMsg writes the same two fields in the order UnFomatMsg reads them.
 */
using UnityEngine;
using System;


public class RecvTaskFinishMsg : NetMsg
{
    public byte errID = 0;
    public int taskID = 0;
    public RecvTaskFinishMsg()
    {
        m_ID = 420;
        m_MsgLen = 0;
        m_Secret = 789;
    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errID);
        NetMsg.FormatInt(taskID);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new RecvTaskFinishMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The task auto-play flag is cleared only on error 0; the rest of the method runs for any
        // error value.
        if (errID == 0)
        {
            GuajiManager.Get().m_bTaskGuaji = false;
        }

        WindowTaskManager.Get().ChangeState(taskID, 4);

        ZhuizongManager.Get().UpdateYijieZZ(taskID);

        LoopTaskManager.Get().SetLoopTaskState(taskID, 4);

        SkyTaskManager.Get().SetSkyTaskState(taskID, 4);


        // When the finished task is the auto-play task, auto-play is exited and an
        // ObjActionCommond_ZhanLi is created for the player.
        if (taskID == WindowTaskManager.Get().m_guajiTaskId)
        {
            GuajiManager.Get().ExitGuaji();

            new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
        }


        TipsBoardManager.Get().assertTips(GameUI.Get().GetDicText(12013),2);


        if (taskID == 43)
        {
            VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
        }


        // A match sends the reward claim at once and resets the stored ID to 0, so a later finish
        // is not claimed again. Otherwise the tracker animation is shown.
        if (taskID == LoopTaskManager.Get().m_lptData.m_yuanbaofinishtaskid) //元宝完成循环任务
        {
            new TaskGetPriseMsg
            {
                taskID = taskID
            }.Send();
            LoopTaskManager.Get().m_lptData.m_yuanbaofinishtaskid = 0;
        }
        else
        {
            ZhuizongManager.Get().AnimShow(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errID = NetMsg.UnFormatByte();
        taskID = NetMsg.UnFormatInt();

        NetMsg.EndUnFormat();
    }

    public override void ContinueMsg()
    {
        //完成任务
        WindowTaskManager.Get().m_windowTaskBroad.ShowFinishNotice();
    }
}
