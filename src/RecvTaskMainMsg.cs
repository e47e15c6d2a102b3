/*
 * Decodes a full task record and builds a task from the task table, using a key made from the ID
 * together with the quality. It fills the task with the server's progress values, then adds it as
 * an existing task and to tracking. Loop and sky task states are rechecked afterwards even when no
 * table entry is found.
 */
using UnityEngine;
using System;

public class RecvTaskMainMsg : NetMsg
{
    int i4TaskID = 0;
    int i4TaskType = 0;
    int i4TaskSubType = 0;
    int i4TaskStep = 0;
    int i4TaskState = 0;       // 0:可接取,1:进行中,2:完成待回复,3:已完成,4:已放弃 
    int i4TaskGainItem1 = 0;
    int i4TaskGainItem2 = 0;
    int i4TaskGainItem3 = 0;
    int i4TaskUseItem = 0;
    int i4TaskMonster1 = 0;
    int i4TaskMonster2 = 0;
    int i4TaskMonster3 = 0;
    int i4TaskMonster4 = 0;
    int i4TaskSkillUse = 0;
    int i4TaskTalkNpc = 0;
    byte i1TaskQuality = 0;
    short i1AcceptLevel = 0;

    public RecvTaskMainMsg()
    {
        m_ID = 377;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvTaskMainMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // The table key comes from ParseInttoString with argument 4. A null task skips everything
        // up to the rechecks.
        String taskID = WindowTaskManager.ParseInttoString(i4TaskID, 4);
        TaskStruct task = WindowTaskManager.Get().ReadFromTaskTable(taskID, i1TaskQuality);
        if (task != null)
        {
            task.taskID = i4TaskID;
            task.taskType = i4TaskType;
            task.taskState = i4TaskState;
            task.m_curItem1Count = i4TaskGainItem1;
            task.m_curItem2Count = i4TaskGainItem2;
            task.m_curItem3Count = i4TaskGainItem3;
            task.m_curItemUseState = i4TaskUseItem;
            task.m_curSkillUseState = i4TaskSkillUse;
            task.m_NPCTalk1State = i4TaskTalkNpc;
            task.m_curMonster1Count = i4TaskMonster1;
            task.m_curMonster2Count = i4TaskMonster2;
            task.m_curMonster3Count = i4TaskMonster3;
            task.m_curMonster4Count = i4TaskMonster4;
            task.taskQuality = i1TaskQuality;
            //--因为表里面的默认无品质任务开始是1.为了匹配支线任务的名字将其置为0--
            //--配置兼容了支线任务为2，所以先做个if判断，兼容下支线任务，为了统一名字规则暂时先支线任务设为0，
            //--则默认无品质任务最好就是0.万一有就得修改配置并兼容下代码
            if (task.taskType == 6)
            {
                // For type 6 the quality is taken from the hundreds digit of the ID, replacing the
                // quality just copied. E.g. ID 12345 gives 345, then 3.
                task.taskQuality = task.taskID % 1000 / 100;
            }
            task.acceptLevel  = i1AcceptLevel;
            // The task is filled completely before AddOldTask receives it.
            WindowTaskManager.Get().AddOldTask(task);
            ZhuizongManager.Get().AddYijieZZ(task.taskID);
        }

        LoopTaskManager.Get().CheckLoopTaskState();
        SkyTaskManager.Get().CheckSkyTaskState();
        
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);


        UnFormatHead();

        i4TaskID = NetMsg.UnFormatInt();
        i4TaskType = NetMsg.UnFormatInt();
        // Subtype and step are read only to move past them; skipping either read would shift every
        // later field.
        i4TaskSubType = NetMsg.UnFormatInt();
        i4TaskStep = NetMsg.UnFormatInt();
        i4TaskState = NetMsg.UnFormatInt();
        i4TaskGainItem1 = NetMsg.UnFormatInt();
        i4TaskGainItem2 = NetMsg.UnFormatInt();
        i4TaskGainItem3 = NetMsg.UnFormatInt();
        i4TaskUseItem = NetMsg.UnFormatInt();
        i4TaskMonster1 = NetMsg.UnFormatInt();
        i4TaskMonster2 = NetMsg.UnFormatInt();
        i4TaskMonster3 = NetMsg.UnFormatInt();
        i4TaskMonster4 = NetMsg.UnFormatInt();
        i4TaskSkillUse = NetMsg.UnFormatInt();
        i4TaskTalkNpc = NetMsg.UnFormatInt();
        // Quality is one byte and accept level is a short, so both must be read with matching
        // sizes at the end.
        i1TaskQuality = NetMsg.UnFormatByte();
        i1AcceptLevel = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
