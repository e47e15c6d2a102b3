/// <summary>
/// Who a line of the one-to-one chat comes from (ChatRecord.type): the player (0), the friend (1,
/// as ChatWindowMsg passes it), or a system notice (2) that is shown only in the session that made
/// it.
/// </summary>
public static class ChatMsgInfo
{
    public enum ChatMsgType
    {
        my = 0,
        other = 1,
        sysname = 2,
    }
}
