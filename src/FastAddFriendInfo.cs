/// <summary>
/// A player offered for adding (the fast-add suggestions) or one who asked to be a friend (the
/// friend requests).
/// </summary>
public class FastAddFriendInfo
{
    public string rolename = string.Empty;
    public short sex;
    public short prof;
    public short level;
    // Set once the player has been added or answered from the fast-add panel.
    public bool isdealed = false;

    public void Copy(string name, short isex, short iprof, short ilevel)
    {
        rolename = name;
        sex = isex;
        prof = iprof;
        level = ilevel;
    }
}
