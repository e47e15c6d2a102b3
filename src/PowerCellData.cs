/// <summary>
/// One row of the power honour leaderboard: the rank, the player, and the player's fighting power.
/// </summary>
public class PowerCellData
{
    public int m_Rank;
    public long m_PlayerGuid;
    public string m_PlayerName = string.Empty;
    public long m_Power;
}
