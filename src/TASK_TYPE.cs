/// <summary>
/// Task types (TaskStruct.taskType) that the task tracker sorts into its slots: main-line tasks,
/// the loop (xunhuan) tasks and the sky tasks.
/// </summary>
public static class TASK_TYPE
{
    public const int TASK_TYPE_MANITEM = 1;     // 主线
    public const int TASK_TYPE_SIXIANG = 5;     // 循环任务（LoopTaskManager 的 5 类任务）
    public const int TASK_TYPE_TRIGGER = (int)EMTASKTYPE.EMTT_MAZE;     // 天宫历练任务
}
