/// <summary>
/// The wishing kinds of the recruit result board, in GeneralIconBoardManager's terms:
/// WISHING_NEER is the single wish, whose "again" button wishes once more.
/// </summary>
public static class WISHING_TYPE
{
    public const GeneralIconBoardManager.Type WISHING_NEER = GeneralIconBoardManager.Type.TYPE_ONE;
}
