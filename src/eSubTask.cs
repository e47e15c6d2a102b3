/// <summary>
/// Goal kinds of a task (TaskStruct.subTaskType). The numbers are the ones LoopTaskBroad.DisposeGoal
/// switches on for the same counters that SkyTaskBoard.DisposeGoal shows by name.
/// </summary>
public static class eSubTask
{
    public const int Task_Monster_Cul_Lv = 2;       // 击杀等级怪物
    public const int Task_Monster_Cul = 3;          // 击杀怪物
    public const int Task_Use_Items = 4;            // 使用道具
    public const int Task_Get_Items_Number = 6;     // 收集掉落数量
    public const int Task_Get_Items = 7;            // 收集道具
    public const int Task_AcceptEscort = 18;        // 接受护送
    public const int Task_EscortSuccess = 19;       // 护送成功
    public const int Task_GetSliverDrop = 20;       // 银两掉落
    public const int Task_Talk_NPC = 22;            // 与NPC对话
    public const int Task_MultiMonster_Cul = 23;    // 击杀多种怪物
    public const int Task_Fb_TimesLost = 24;        // 副本次数
    public const int Task_UseItem_Address = 25;     // 指定地点使用道具
}
