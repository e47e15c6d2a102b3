/*
 * Replaces the player's loop-task list with four fixed slots sent by the server. Each slot is read
 * as an int task id, a state byte and a quality byte, then copied into a new LoopTaskAttr. The
 * list on GameMain's player data is cleared and refilled in slot order, and only then does
 * LoopTaskManager refresh.
 */
using System;

public class RecvLoopTaskMsg : NetMsg
{
    int taskid1;
    byte state1;
    byte quality1;

    int taskid2;
    byte state2;
    byte quality2;

    int taskid3;
    byte state3;
    byte quality3;

    int taskid4;
    byte state4;
    byte quality4;


    public RecvLoopTaskMsg()
    {
        m_ID = 806;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLoopTaskMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        LoopTaskAttr lt1 = new LoopTaskAttr();
        lt1.m_loopTaskID = taskid1;
        lt1.m_taskState = state1;
        lt1.m_taskQuality = quality1;

        LoopTaskAttr lt2 = new LoopTaskAttr();
        lt2.m_loopTaskID = taskid2;
        lt2.m_taskState = state2;
        lt2.m_taskQuality = quality2;

        LoopTaskAttr lt3 = new LoopTaskAttr();
        lt3.m_loopTaskID = taskid3;
        lt3.m_taskState = state3;
        lt3.m_taskQuality = quality3;

        LoopTaskAttr lt4 = new LoopTaskAttr();
        lt4.m_loopTaskID = taskid4;
        lt4.m_taskState = state4;
        lt4.m_taskQuality = quality4;

        // Clearing first keeps the list at exactly four entries; without it, each message would
        // append four more.
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Clear();

        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Add(lt1);
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Add(lt2);
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Add(lt3);
        GameMain.m_sGameMain.m_Me.m_Data.m_loopTaskList.Add(lt4);

        // Both calls come after the refill, so they read the new slots.
        LoopTaskManager.Get().UpdateAll();
        LoopTaskManager.Get().XunHuanNpcState();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // Twelve reads in slot order, at 6 bytes per slot, give 24 bytes after the header.
        taskid1 = UnFormatInt();
        state1 = UnFormatByte();
        quality1 = UnFormatByte();
        taskid2 = UnFormatInt();
        state2 = UnFormatByte();
        quality2 = UnFormatByte();
        taskid3 = UnFormatInt();
        state3 = UnFormatByte();
        quality3 = UnFormatByte();
        taskid4 = UnFormatInt();
        state4 = UnFormatByte();
        quality4 = UnFormatByte();
        EndUnFormat();
    }
}
