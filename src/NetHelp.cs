using System.Text;

/// <summary>
/// Text and bytes as messages carry them: UTF-8.
/// </summary>
public class NetHelp
{
    public static string ByteArrayToString(byte[] data, int index, int cnt)
    {
        return Encoding.UTF8.GetString(data, index, cnt);
    }

    public static byte[] StringToByteArray(string s)
    {
        return Encoding.UTF8.GetBytes(s);
    }

    /// <summary>
    /// One byte for an ASCII character, more for a wide one.
    /// </summary>
    public static byte[] CharToByteArray(char c)
    {
        return Encoding.UTF8.GetBytes(new char[] { c });
    }
}
