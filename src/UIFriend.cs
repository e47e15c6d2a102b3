/// <summary>
/// One entry of the friend list pages (UIFriendLists): the friend's record, with its name and
/// online state copied out for sorting and lookup.
/// </summary>
public class UIFriend
{
    public FrdBlkInfo m_frdblkinfo = new FrdBlkInfo();
    public string rolename = string.Empty;
    public bool online = false;

    /// <summary>
    /// Keeps the record itself, so later changes to it (level, head) show on the next redraw; the
    /// name and online state are taken as they are now.
    /// </summary>
    public void Copy(FrdBlkInfo frdblkinfo)
    {
        m_frdblkinfo = frdblkinfo;
        rolename = frdblkinfo.objname;
        online = frdblkinfo.isonline;
    }
}
