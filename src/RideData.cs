/// <summary>
/// One ride (mount) of the player: its index on the server, its description and whether it is
/// summoned.
/// </summary>
public class RideData
{
    public int m_Index;
    public string m_Desc = string.Empty;
    public bool m_Rided;
}
