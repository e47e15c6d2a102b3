/// <summary>
/// The other player the detail panel is about: the guid for viewing, the name for chat, friend
/// request and challenge.
/// </summary>
public class OtherDetailData
{
    public long otherguid = 0;
    public string othername = string.Empty;
}
