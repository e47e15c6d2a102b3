/// <summary>
/// The level-data download's completion, as kept under FlagDefineManager's download flag.
/// </summary>
public class CGNetWorkLoadMapComplete
{
    /// <summary>
    /// The stored flag value. SelectType_Now (1) means every map has been downloaded and can be
    /// entered at once; 0, the default, means only the packed maps can.
    /// </summary>
    public enum eChildSelectType
    {
        SelectType_Now = 1,
    }
}
