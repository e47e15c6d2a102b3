/// <summary>
/// One partner won at the wish pool: its id, its kind (1 a new partner, otherwise souls of one
/// already owned) and the count.
/// </summary>
public class WishPartnerInfo
{
    public int id;
    public int type;
    public int count;
}
