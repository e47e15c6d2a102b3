/// <summary>
/// Features switched on or off by the server's client config (its uiswitch section).
/// </summary>
public class UISwitch
{
    public static bool m_vipSwitch;
    public static bool m_haoliSwitch;
    public static bool m_newcomeropenvipSwith;
    public static bool m_jihuomaSwitch;
    public static bool m_zipMessage;
    public static bool m_checkVersion;
    public static bool m_enterable;
}
