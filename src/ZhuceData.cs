/// <summary>
/// What the registration board sent: the new account, its password and mail; LoginManager logs in
/// with them once the account is made.
/// </summary>
public class ZhuceData
{
    public string account = string.Empty;
    public string password = string.Empty;
    public string mail = string.Empty;
}
