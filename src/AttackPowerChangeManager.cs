/// <summary>
/// Follows the team's attack power (the player's plus the deployed partners'). It counts only
/// while m_Data.beginCalculate is set: from a few seconds after a scene is entered until the next
/// map change.
/// </summary>
public class AttackPowerChangeManager
{
    static AttackPowerChangeManager m_Manager = null;
    public AttackPowerChangeData m_Data = new AttackPowerChangeData();

    public static AttackPowerChangeManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AttackPowerChangeManager();
        }
        return m_Manager;
    }

    /// <summary>
    /// Takes the team's attack power as it is now.
    /// </summary>
    public void AttackPowerChange()
    {
        if (!m_Data.beginCalculate)
        {
            return;
        }
        m_Data.AttackPower = GeneralBroad.GetTeamPower();
    }
}
