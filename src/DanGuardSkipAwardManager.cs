/// <summary>
/// Keeps the dan-house stage up to which the player may skip (sweep), as the cover board last
/// showed it.
/// </summary>
public class DanGuardSkipAwardManager
{
    static DanGuardSkipAwardManager m_Manager = null;
    public int m_danGuardSkipLevel;

    public DanGuardSkipAwardManager()
    {

    }

    public static DanGuardSkipAwardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardSkipAwardManager();
        }
        return m_Manager;
    }
}
