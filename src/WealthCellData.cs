/// <summary>
/// One row of the wealth honour leaderboard: the rank, the player, and the player's money.
/// </summary>
public class WealthCellData
{
    public int m_Rank;
    public long m_PlayerGuid;
    public string m_PlayerName = string.Empty;
    public long m_Money;
}
