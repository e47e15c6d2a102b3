/*
 * Handles the reply to handing in a task. On error 0 it closes the NPC dialog, removes the task
 * from tracking and the task list, and sets loop and sky state 5. On error 14 it remembers the
 * task as unfinished and shows a message. FomatMsg writes the fields in the order they are
 * decoded.
 */
using UnityEngine;
using System;


public class RecvTaskOverMsg : NetMsg
{
    public byte errID = 0;
    public int taskID = 0;
    public RecvTaskOverMsg()
    {
        m_ID = 422;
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
        return new RecvTaskOverMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Any error other than 0 and 14 leaves all state unchanged.
        if (errID == 0)
        {
            // Clearing the unfinished ID here undoes a value stored by an earlier error 14 reply.
            NPCDialogManager.Get().not_finish_taskid = 0;
            NPCDialogManager.Get().SetNPCDialogBoardType(NPCDialogBroadType.NPCDialogBroadType_Normal);
            NPCDialogManager.Get().Show(false);
            ZhuizongManager.Get().RemoveYijieZZ(taskID);
            WindowTaskManager.Get().DelFinishTask(taskID);

            LoopTaskManager.Get().SetLoopTaskState(taskID, 5);
            LoopTaskManager.Get().CheckLoopTaskState();

            SkyTaskManager.Get().SetSkyTaskState(taskID, 5);
            SkyTaskManager.Get().CheckSkyTaskState();
            // The tracker's goals are drawn again, as on entering, so that its claim hands in a
            // finished task still held (NPCDialogManager's taskStruck) and not the one handed in.
            ZhuizongManager.Get().ShowTaskGoal();
        }
        else if (errID == 14)
        {
            // Both branches close the dialog in normal mode; only this one keeps the task ID.
            NPCDialogManager.Get().not_finish_taskid = taskID;
            NPCDialogManager.Get().SetNPCDialogBoardType(NPCDialogBroadType.NPCDialogBroadType_Normal);
            NPCDialogManager.Get().Show(false);
            ScreenFlowWordMgr.Get().Add(10166);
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
}
