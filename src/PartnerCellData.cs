/// <summary>
/// One row of the partner honour leaderboard: the rank, the player, and the power of the player's
/// best partner.
/// </summary>
public class PartnerCellData
{
    public int m_Rank;
    public long m_PlayerGuid;
    public string m_PlayerName = string.Empty;
    public long m_PartnerPower;
}
