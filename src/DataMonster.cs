/// <summary>
/// 怪物/NPC数据
/// What the server tells of a monster or NPC (ObjMonster.m_MonsterData); its name and look come
/// from npc_main by m_NpcID.
/// </summary>
public class DataMonster
{
    public long m_GUID;
    public int m_NpcID;
    public byte m_NpcType;
    public short m_Level;
    public int m_CurHp;
    public int m_MaxHp;
    public int m_CurMp;
    public int m_MaxMp;
    public int m_iBornDir;          // 出生朝向(度)
}
