/// <summary>
/// Texts shown before the dictionary table is loaded: the blocked-device dialog (11-13), loading
/// and retrying (21-22), the forced update (31-33), the table download timeout (41-42) and the OBB
/// hint (51-53). Their texts are not in these files.
/// </summary>
public class StringsinCode
{
    public static string str11 = string.Empty;
    public static string str12 = string.Empty;
    public static string str13 = string.Empty;
    public static string str21 = string.Empty;
    public static string str22 = string.Empty;
    public static string str31 = string.Empty;
    public static string str32 = string.Empty;
    public static string str33 = string.Empty;
    public static string str41 = string.Empty;
    public static string str42 = string.Empty;
    public static string str51 = string.Empty;
    public static string str52 = string.Empty;
    public static string str53 = string.Empty;
}
