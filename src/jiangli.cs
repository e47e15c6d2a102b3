/// <summary>
/// One random reward card of the post-battle reward (RecvNM_MAPGRADEAWARD): its kind, the item id
/// and the count.
/// </summary>
public class jiangli
{
    public byte type;
    public int id;
    public int count;
}
