/// <summary>
/// A task: what the task table says of it and the progress the server reports.
/// </summary>
public class TaskStruct
{
    public int taskID;
    public int taskType;
    public int subTaskType;
    public int taskState;
    public int taskQuality;
    public int acceptLevel;
    public string taskName;
    public string taskGoal;
    public int expPrize;
    public int goldPrize;

    // Goals from the table and the progress towards them.
    public int m_Monster1Count;
    public int m_curMonster1Count;
    public int m_curMonster2Count;
    public int m_curMonster3Count;
    public int m_curMonster4Count;
    public int m_Item1Count;
    public int m_curItem1Count;
    public int m_curItem2Count;
    public int m_curItem3Count;
    public int m_UseItemID;
    public int m_UseItemCount;
    public int m_curItemUseState;
    public int m_curSkillUseState;
    public int m_TalkNpcId1;
    public int m_NPCTalk1State;
    public int m_RewardTalkNpcId1;
    public int m_RewardTalkScriptId1;
}
