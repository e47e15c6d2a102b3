/// <summary>
/// Names shared with the server's protocol.
/// </summary>
public static class pb
{
    /// <summary>
    /// The NPC types of the protocol, as BpNpcType numbers them (1 is the ordinary monster).
    /// </summary>
    public enum enum_npc_type
    {
        enum_npc_type_nomal = 1,
    }
}
