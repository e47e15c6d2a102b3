/// <summary>
/// The sky (TianGong) event: the level to sign up at, the sign-up item and its yuanbao price
/// (globalconf), and the server's time type (0 before the event, 1 during it) with the seconds
/// left.
/// </summary>
public class SkyActivityData
{
    public int m_signupLevel;
    public int m_costItem;
    public int m_costItemYB;
    public byte m_timetype;
    public int m_remainTime;
}
