/// <summary>
/// The attributes every item has, whatever its kind. A value type: an Item holds one from its
/// construction, so its fields can be set on a new Item at once; itemNumber is the table row
/// (item_main, general_main or equipbase) and guid the server's instance of it.
/// </summary>
public struct eITEMATTRIBUTE_NORMAL
{
    public long itemNumber;             //道具编号(表中的行)
    public long guid;                   //服务器中的唯一标识
    public string name;                 //名称
    public string msg;                  //描述
    public string atlas;                //图集名
    public string spriteName;           //图标名
    public eITEMTYPE itemType;          //道具种类
    public eITEMQUALITY itemQuality;    //品质
    public int itemStartRank;           //星级(伙伴)
    public int count;                   //数量
    public int level;                   //使用等级
    public int useType;                 //使用类型(item_main的type)
    public int fenlei;                  //分类(item_main的class)
    public float price;                 //价格
    public bool canSell;                //能否出售
    public bool canBagUse;              //能否在背包中使用
    public bool canPile;                //能否叠加
}
