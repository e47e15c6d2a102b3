/*
 * Builds item descriptions from config tables and formats them for NGUI labels. GetItem and
 * GetItemByType choose a table: equipbase for equipment, general_main for ids 710001 to 719999,
 * and item_main for everything else. They fill the shared attribute_normal record, and for
 * equipment also attribute_equ. The static formatting helpers turn quality, attribute type and
 * item type into sprite names, color tags and text. contrastItem and addContrastMessageToLabel
 * work as a pair to show how one equipment item's attributes compare with another's.
 */
using UnityEngine;
using Engine.Utility;
using System;
using System.Collections;

public class Item
{
    //所有道具属性，字符串“Null”表示缺省，“N”表示不知道，都不是有效数据，不用填写到配置文件里
    public eITEMATTRIBUTE_NORMAL attribute_normal;
    public eITEMATTRIBUTE_EQU attribute_equ;
    public eITEMTYPE m_itemType = new eITEMTYPE();
    /// <summary>
    /// Equipment is stored in two parts. attribute_normal.itemType holds ITEM_EQUEU, and the real
    /// slot type is kept in attribute_equ.attr_type, which the getter returns in its place.
    /// </summary>
    public eITEMTYPE  itemType
    {
        get { if (this.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
            {
                return this.attribute_equ.attr_type;
            }
            else
            {
                return attribute_normal.itemType;
            }}
        set {
            // Values from ITEM_EQU_JEWELRY through ITEM_EQU_MAGICKEY, inclusive, are stored as
            // ITEM_EQUEU plus a slot. m_itemType always keeps the raw value as last set.
            if ((int)value <=(int) eITEMTYPE.ITEM_EQU_MAGICKEY && (int)value >= (int)eITEMTYPE.ITEM_EQU_JEWELRY)
            {
                this.attribute_normal.itemType = eITEMTYPE.ITEM_EQUEU;
                this.attribute_equ.attr_type = value;
            }
            else
            {
            this.attribute_normal.itemType = value;
            }
            m_itemType = value;
        }
    }
    public int index;					//道具的编号，根据它来取得道具的表象和行为

    public string m_ItemUsefulDate;                                             //物品有效期
    public bool m_bIsPartnerSoul = false;
    /// <summary>
    /// Fixed at four entries. ItemFaBaoShow copies this array reference to and from its own array.
    /// </summary>
    public int[] m_ProtectPartnerID = new int[4] { 0,0,0,0};
    /// <summary>
    /// Four extra attribute values. addEquMessageToLabel prints them in order, two per line, with
    /// labels from dictionary keys 10505 upward.
    /// </summary>
    public int[] m_AffiliatedAtt = new int[4] { 0, 0, 0, 0 };           //Extra attibute
 

    public Item()
    {
    }

    void Update()
    {
    }            

    void Start()
    {
        if(attribute_equ.attrList==null)
        {
            attribute_equ.attrList = new ArrayList();
        }
    }

    //得到品质的图片对应的名字      

    public static string GetQua(eITEMQUALITY e)
    {     
        switch (e)
        {
            case eITEMQUALITY.ITEM_BLUE:
                return("lan");
            case eITEMQUALITY.ITEM_GREEN:
                return("lv");
            case eITEMQUALITY.ITEM_ORANGE:
                return ("cheng");
            case eITEMQUALITY.ITEM_VIOLET:
                return("zi");
            case eITEMQUALITY.ITEM_YELLOW:
                return("jin");
            case eITEMQUALITY.ITEM_RED:
                return ("red");
            default:
                return("bai");
        }
    }
    //得到品质对应的颜色值
    public static string GetQualityColor(eITEMQUALITY e)
    {
        string r = null;
        switch (e)
        {
            case eITEMQUALITY.ITEM_WHITE:
                r = "[FFFFFF]";
                break;
            case eITEMQUALITY.ITEM_BLUE:
				r = "[00C8EA]";
                break;
            case eITEMQUALITY.ITEM_GREEN:
				r = "[00EA00]";
                break;
            case eITEMQUALITY.ITEM_ORANGE:
				r = "[C89500]";
                break;
            case eITEMQUALITY.ITEM_VIOLET:
				r = "[C800EA]";
                break;
            case eITEMQUALITY.ITEM_YELLOW:
				r = "[EAEA00]";
                break;
            case eITEMQUALITY.ITEM_RED:
                r = "[FF0000]";
                break;
            default: r = "[FFFFFF]";
                break;
        }
        return r;
    }
    //把一个装备的信息添加到label里
    public static void addEquMessageToLabel(UILabel label, Item messageItem, eBroadType broadtype = eBroadType.WHERE_CARRY, bool isjson = false)
    {
		//颜色
		string color = Item.GetQualityColor(messageItem.attribute_normal.itemQuality);
        //使用颜色值格式化label的显示颜色
        label.text += color;
        //第一行的内容               
        if (messageItem.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            // The main attribute is shown as base plus grow times intensify level. For example,
            // base 100, grow 5 and level 3 give "+115".
            label.text+= GameUI.Get().GetDicText(20033)+coverArrt((arrt)(((subAttr)messageItem.attribute_equ.attrList[0]).attr_type))+"+"+(((subAttr)messageItem.attribute_equ.attrList[0]).baseValue + ((subAttr)messageItem.attribute_equ.attrList[0]).growValue * messageItem.attribute_equ.intensifyLevel).ToString() + "\n";
            for (int i = 0; i < messageItem.m_AffiliatedAtt.Length; i++)
            {
                // Even indices start a row with padding and odd indices end it. So the four
                // affiliated values come out as two rows of two.
                if (i % 2 == 0)
                {
                    label.text += "               ";
                }
                label.text += GameUI.Get().GetDicText(10505 + i) + "+" + messageItem.m_AffiliatedAtt[i] + "    ";
                if (i % 2 == 1)
                {
                    label.text += "\n";
                }
            }
        }
        //普通灵石
        else if (messageItem.attribute_normal.itemNumber <= 719999 && messageItem.attribute_normal.itemNumber >= 710001)
        {
            label.text += GameUI.Get().GetDicText(10331) + "\n";
        }
        else
        {
            label.text += GameUI.Get().GetDicText(20033);
        }
        // "[-]" closes the quality color tag opened at the start, so the expiry date that follows
        // uses the label's default color.
        label.text+=messageItem.attribute_normal.msg+"[-]\n";
        if (!string.IsNullOrEmpty(messageItem.m_ItemUsefulDate))
        {
            label.text += GameUI.Get().GetDicText(10332) + messageItem.m_ItemUsefulDate;
        }
    }
    /// <summary>
    /// Expects the difference list from contrastItem, where each value is B minus A, and prints it
    /// with the sign reversed. For example, A=100 and B=80 give -20, which is shown green as "+20";
    /// A=80 and B=100 are shown red as "-20". Zero differences are skipped.
    /// </summary>
    public static void addContrastMessageToLabel(UILabel label, eITEMATTRIBUTE_EQU attribute_equ)
    {
        string grow = "[4F8F4F]";
        if (attribute_equ.attrList != null)
        {
            for (int i = 0; i < attribute_equ.attrList.Count; i++)
            {
                if (((subAttr)attribute_equ.attrList[i]).baseValue > 0)
                {
                    grow = "[FF0000]";
                    label.text += "\n" + grow + Item.coverArrt((arrt)(((subAttr)attribute_equ.attrList[i]).attr_type));
                    label.text += grow + (((subAttr)attribute_equ.attrList[i]).baseValue * -1).ToString();
                }
                else if (((subAttr)attribute_equ.attrList[i]).baseValue < 0)
                {
                    grow = "[00FF00]";
                    label.text += "\n" + grow + Item.coverArrt((arrt)(((subAttr)attribute_equ.attrList[i]).attr_type));
                    label.text += grow + "+" + (((subAttr)attribute_equ.attrList[i]).baseValue * -1).ToString();
                }
            }
        }
    }
    /// <summary>
    /// If the hovered object has no parent, it is moved to the world point under the mouse cursor.
    /// </summary>
    static void OnItemHover(GameObject go, bool isOver)
    {
        if (isOver)
        {
            Debug.Log("Item OnItemHover isOver");
        }
        else
        {
            Debug.Log("Item OnItemHover false");
        }
        if (go.transform.parent == null)
        {
            Vector3 vector3 = new Vector3();
            UICamera.ScreenToWorld(Input.mousePosition, out vector3);
            go.transform.position = vector3;
        }

    }
    //能不能使用此函数==》封装普通道具，装备，试炼
    public static Item GetItem(int id,int isAddSoul=0)
    {
        Item item = new Item();
        if (id == 30101001)
        {
            id = 60100;
        }
        if (id > 10000000)
        {
            item=initItemFromLction(id);
        }
        else
        {
            item=initItemMain(id,isAddSoul);
        }
        return item;
    }
    /// <summary>
    /// Type 1 reads equipbase and type 2 reads item_main or general_main. Any other type value
    /// returns an empty Item with no fields filled.
    /// </summary>
    public static Item GetItemByType(byte itemtype, int id, int isAddSoul = 0)
    {
        Item item = new Item();
        if (itemtype ==1)
        {
            item = initItemFromLction(id);
        }
        else if (itemtype == 2)
        {
            item = initItemMain(id, isAddSoul);
        }
        else if (itemtype == 3)
        {
            item = initJWFromLction(id);
        }
        return item;
    }

    /// <summary>
    /// Types not listed in the switch return null. Callers must check for it before reading fields.
    /// </summary>
    public static Item GetNPCDialogRewardItemByType(BpSpcRewardType type, int id, int count)
    {
        Item item = null;
        switch (type)
        {
            case BpSpcRewardType.TYPE_REWARD_SPC_EXP:
            case BpSpcRewardType.TYPE_REWARD_SPC_MONEY:
            case BpSpcRewardType.TYPE_REWARD_PARTNER_EXP:
                {
                    Table TableMain= TableManager.Get().GetTableFrom("item_main");
                    item = new Item();
                    // Both experience reward types share item_main row 2300001 for name and icon.
                    // Only the count differs per reward.
                    if (type == BpSpcRewardType.TYPE_REWARD_SPC_EXP || type == BpSpcRewardType.TYPE_REWARD_PARTNER_EXP)
                    {
                        item.attribute_normal.name = TableMain.GetIniData(2300001+"","name");
                        item.attribute_normal.spriteName = TableMain.GetIniData(2300001 + "", "iconPic");
                        item.attribute_normal.atlas = TableMain.GetIniData(2300001 + "", "iconSet");
                    }
                    else
                    { 
                        // Money uses row 2300000 for name and icon.
                        item.attribute_normal.name = TableMain.GetIniData(2300000 + "", "name");
                        item.attribute_normal.spriteName = TableMain.GetIniData(2300000 + "", "iconPic");
                        item.attribute_normal.atlas = TableMain.GetIniData(2300000 + "", "iconSet");
                    }
                    item.attribute_normal.count = count;
                }
                break;
            case BpSpcRewardType.TYPE_REWARD_ZHIYE_SKILL:
                {
                    // Skill rewards take their name and icon from the skill table at level 0 and
                    // always use the MSkillIconAtlas2 atlas.
                    SkillAttr skillattr = SkillManager.Get().ReadFromSkillTable(id, 0);
                    item = new Item();
                    item.attribute_normal.name = skillattr.m_skillname;
                    item.attribute_normal.spriteName = skillattr.m_iconname;
                    item.attribute_normal.atlas = "MSkillIconAtlas2";
                    item.attribute_normal.count = count;
                }
                break;
            case BpSpcRewardType.TYPE_REWARD_TONGYONG_ITEM:
            case BpSpcRewardType.TYPE_REWARD_ZHIYE_ITEM:
            case BpSpcRewardType.TYPE_REWARD_GET_PARTNER:
            case BpSpcRewardType.TYPE_REWARD_GET_SOUL:
                item = Item.GetItem(id);
                item.attribute_normal.count = count;
                break;
        }
        return item;
    }
    public  static Item initBossTowerItem(int id)
    {
        Item item = new Item();
        // Id 0 returns a default Item with no table lookup; initBagualuItem and initItemMain do
        // the same.
        if (id ==0)
        {
            return item;
        }
        string str = id.ToString();

        Table table = TableManager.Get().GetTableFrom("bosstower");
        item.attribute_normal.itemNumber = id;
        item.attribute_normal.name = table.GetIniData(str, "name");
        item.attribute_normal.level = Convert.ToInt32(table.GetIniData(str, "level"));
        item.attribute_normal.itemType = (eITEMTYPE)Convert.ToInt32(table.GetIniData(str, "type"));  //道具的类型一开表确定不能改变
        item.attribute_normal.msg = table.GetIniData(str, "intro");
        return item;

    }

    public static Item initBagualuItem(short b)
    {
        Item item = new Item();
        if (b == 0)
        {
            return item;
        }
        string str = b.ToString();       
        Table table = TableManager.Get().GetTableFrom("bagualu");
        item.attribute_normal.itemNumber = b;
        item.attribute_normal.name = table.GetIniData(str, "name");
        return item;
    }
    //初始化基础数值
    public static Item initItemMain(int itemNumber,int isAddSoul=0)
    {
        Item item = new Item();
        if (itemNumber == 0)
        {
            return item;
        }
        string idkey = itemNumber.ToString();
        Table table;
        // Ids 710001 to 719999 are read from general_main and drawn from the heads atlas; the same
        // range is labeled in addEquMessageToLabel. The rank column sets their quality and their
        // price is always 0.
        if (itemNumber <= 719999 && itemNumber >= 710001)
		{
			table = TableManager.Get().GetTableFrom("general_main");
			item.attribute_normal.itemNumber = itemNumber;

			item.attribute_normal.atlas = GameUI.Get().m_HeadsAtlas.name;
			string spriteName = table.GetIniData(idkey,"icon");
			// An empty icon, "0" or a sprite missing from the atlas falls back to the atlas's
			// first sprite. This means the atlas must contain at least one sprite.
			if (string.IsNullOrEmpty(spriteName) || spriteName.Equals("0") || GameUI.Get().m_HeadsAtlas.GetSprite(spriteName) == null)
			{
				spriteName = GameUI.Get().m_HeadsAtlas.sprites[0].name;
			}
			item.attribute_normal.spriteName = spriteName;
			item.attribute_normal.name = table.GetIniData(idkey, "name");
			// Only the value 1 appends dictionary text 10086 to the name; any other value leaves
			// the name unchanged.
			if (isAddSoul == 1)
			{
				item.attribute_normal.name += GameUI.Get().GetDicText(10086);
			}
			item.attribute_normal.itemQuality = (eITEMQUALITY)(int.Parse(table.GetIniData(idkey, "rank")));
			item.attribute_normal.itemStartRank = int.Parse(table.GetIniData(idkey, "starRank"));
			item.attribute_normal.msg = (table.GetIniData(idkey, "des").Equals("0")) ? string.Empty : table.GetIniData(idkey, "des");
			item.attribute_normal.price = 0;
		}
		else
		{
			table = TableManager.Get().GetTableFrom("item_main");
			string key = itemNumber.ToString();
			item.attribute_normal.itemNumber = Convert.ToInt64(key);
			item.attribute_normal.itemQuality = (eITEMQUALITY)Convert.ToInt32(table.GetIniData(idkey, "quality"));
			// An iconSet of "0" in the table means there is no atlas name, so "propitematlas" is
			// used; "0" likewise means an empty intro.
			item.attribute_normal.atlas = (table.GetIniData(idkey, "iconSet").Equals("0")) ? "propitematlas" : table.GetIniData(idkey, "iconSet");
			string spriteName = table.GetIniData(idkey, "iconPic");
			if (string.IsNullOrEmpty(spriteName) || spriteName.Equals("0") || GameUI.Get().GetAtlasByName(item.attribute_normal.atlas).GetSprite(spriteName) == null)
			{
				spriteName = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas).sprites[0].name;
			}
			item.attribute_normal.spriteName = spriteName;
			item.attribute_normal.level = Convert.ToInt32(table.GetIniData(idkey, "level"));
			item.attribute_normal.name = table.GetIniData(idkey, "name");
			item.attribute_normal.useType = Convert.ToInt32(table.GetIniData(idkey, "type"));
			// The type column maps to a category. Values 3, 5, 6, 7 and 8 become ITEM_PROP, 4
			// becomes ITEM_OTHER, and any other value, including 0, becomes ITEM_TASK.
			if (item.attribute_normal.useType == 3 || item.attribute_normal.useType == 5 || item.attribute_normal.useType == 6 || item.attribute_normal.useType == 7 || item.attribute_normal.useType == 8) //3道具 5降妖宝箱 6 7 8 宝石
			{
				item.attribute_normal.itemType = eITEMTYPE.ITEM_PROP;
			}
			else if (item.attribute_normal.useType == 4)
			{
				item.attribute_normal.itemType = eITEMTYPE.ITEM_OTHER;
			}
			else
			{
				item.attribute_normal.itemType = eITEMTYPE.ITEM_TASK;
			}
			item.attribute_normal.fenlei = Convert.ToInt32(table.GetIniData(idkey, "class"));
			// The description always starts with a newline, even when the intro is empty.
			item.attribute_normal.msg = "\n";
			item.attribute_normal.msg += (table.GetIniData(idkey, "intro").Equals("0")) ? string.Empty : table.GetIniData(idkey, "intro");
			item.attribute_normal.price = float.Parse(table.GetIniData(idkey, "price"));
			// A flag is true only when its column is exactly 1.
			item.attribute_normal.canSell = Convert.ToInt32(table.GetIniData(idkey, "cansell")) == 1 ? true : false;
			item.attribute_normal.canBagUse = Convert.ToInt32(table.GetIniData(idkey, "canuse")) == 1 ? true : false;
		}
        return item;        
    }
    //初始化装备数据
    public static Item initJWFromLction(long itemNumber)
    {  
        return null;        
    } 
    public static Item initItemFromLction(long itemNumber,long playerGUID=0)
    {
        Item item = new Item();
        if (itemNumber == 0)
        {
            return item;
        }
        string idkey = null;
        idkey = itemNumber.ToString();
        Table table = TableManager.Get().GetTableFrom("equipbase");
        string str = itemNumber.ToString();
        item.attribute_normal.itemNumber = Convert.ToInt64(str);
        item.attribute_normal.atlas = (table.GetIniData(idkey, "iconSet").Equals("0")) ? "equatlas" : table.GetIniData(idkey, "iconSet");
        byte gender = 0;
        // A GUID of 0 means the local player. Any other GUID must resolve to an ObjOther, or the
        // gender lookup fails.
        if (playerGUID == 0)
        {
            gender =GameMain.m_sGameMain.m_Me.GetGender();
        }
        else
        {
            ObjOther obj = ObjManager.Get().GetObjByGUID(playerGUID) as ObjOther;
            gender = obj.GetGender();
        }
        string spriteName = table.GetIniData(idkey, "icon");
        if (string.IsNullOrEmpty(spriteName) || spriteName.Equals("0") || GameUI.Get().GetAtlasByName(item.attribute_normal.atlas).GetSprite(spriteName) == null)
        {
            spriteName = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas).sprites[0].name;
        }
        item.attribute_normal.spriteName = spriteName;
        item.attribute_normal.itemQuality = (eITEMQUALITY)Convert.ToInt32(table.GetIniData(idkey, "quality"));
        // The equipbase type column is offset by 7 to reach eITEMTYPE. For example, column value 1
        // becomes (eITEMTYPE)8. The same offset is applied to attr_type below.
        item.attribute_normal.itemType = (eITEMTYPE)(Convert.ToInt32(table.GetIniData(idkey, "type"))+7); //装备的类型一开表确定不能改变
        if ((int)item.attribute_normal.itemType == (int)eITEMTYPE.ITEM_EQU_MAGICKEY)
        {
            // Items of the magic key type can be sold and take their message from the DevCode
            // column.
            item.attribute_normal.canSell = true; 
            item.attribute_normal.msg = table.GetIniData(idkey, "DevCode");
        }
        // Slots from weapon to magic key collapse to ITEM_EQUEU, the slot kept in attr_type below.
        if ((int)item.attribute_normal.itemType <= (int)eITEMTYPE.ITEM_EQU_MAGICKEY && (int)item.attribute_normal.itemType >= (int)eITEMTYPE.ITEM_EQU_WEAPON)
        {
            item.attribute_normal.itemType = eITEMTYPE.ITEM_EQUEU;
        }
        item.attribute_normal.name = table.GetIniData(idkey, "name");
        item.attribute_normal.price = (float)Convert.ToDouble(table.GetIniData(idkey, "price"));

        if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            item.attribute_equ.appearanceMale = table.GetIniData(idkey, "appearanceMale");
            item.attribute_equ.appearanceFemale = table.GetIniData(idkey, "appearanceFemale");
            item.attribute_equ.jingliancastid = Convert.ToInt32(table.GetIniData(idkey, "upItemID"));
            item.attribute_equ.jingliancastcount = Convert.ToInt32(table.GetIniData(idkey, "upItemCost"));
            item.attribute_equ.jinglianmaxlevel = Convert.ToInt32(table.GetIniData(idkey, "upMaxLv"));
            item.attribute_equ.suit = false;
            item.attribute_equ.attr_type = (eITEMTYPE)(Convert.ToInt32(table.GetIniData(idkey, "type"))+7);
            if (item.attribute_equ.attrList == null)
            {
                item.attribute_equ.attrList = new ArrayList();
            }
            // Each equipment item gets exactly one main attribute at index 0, built from the
            // mainAttr columns. Other code reads attrList[0] and relies on it.
            subAttr attr;
            attr = new subAttr();
            attr.attr_type =Convert.ToInt32( table.GetIniData(idkey, "mainAttrType"));
            attr.baseValue =Convert.ToSingle( table.GetIniData(idkey, "mainAttrValue"));
            attr.growValue =(float)Convert.ToDouble( table.GetIniData(idkey, "mainAttrGrow"));
            item.attribute_equ.attrList.Add((subAttr)attr);           
        }
        // Equipment never stacks; every other item from this table is marked stackable.
        if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            item.attribute_normal.canPile = false;
        }
        else
        {
            item.attribute_normal.canPile = true;
        }
        return item;
    }
    /// <summary>
    /// Both items must be non-null with non-null attribute lists. Each attribute of A is paired
    /// with the first attribute of B of the same type, and the result is B minus A. Attributes of A
    /// with no match in B are left out.
    /// </summary>
    public static eITEMATTRIBUTE_EQU contrastItem(Item itemA=null,Item itemB=null)
    {
        eITEMATTRIBUTE_EQU result;
        result = new eITEMATTRIBUTE_EQU();
        result.attrList = new ArrayList();
        subAttr attr;
        attr =new subAttr();

        for(int i=0;i<itemA.attribute_equ.attrList.Count;i++)
        {
            for (int j = 0; j < itemB.attribute_equ.attrList.Count; j++)
            {
                if (((subAttr)itemA.attribute_equ.attrList[i]).attr_type == ((subAttr)itemB.attribute_equ.attrList[j]).attr_type)
                {
                    attr.baseValue = ((subAttr)itemB.attribute_equ.attrList[j]).baseValue - ((subAttr)itemA.attribute_equ.attrList[i]).baseValue;
                    attr.attr_type =((subAttr)itemA.attribute_equ.attrList[i]).attr_type;
                    result.attrList.Add(attr);
                    break;
                }
            }
        }
     
        return result;
    }
    //把属性转换为文字
    public static string coverArrt(arrt a)
    {
        switch (a)
        {
            case arrt.BP_HP:
                return GameUI.Get().GetDicText(10277);
            case arrt.BP_ATTACK:
                return GameUI.Get().GetDicText(10278);
            case arrt.BP_ANGER:
                return GameUI.Get().GetDicText(10280);
            case arrt.BP_DEFENSE:
                return GameUI.Get().GetDicText(10279);
            default:
                return "NA";
        }
    }
    //把属性转换为文字
    public static string coverJWArrt(jewelrArrt a)
    {
        switch (a)
        {
            case jewelrArrt.baoji:
                return "暴击";
            case jewelrArrt.chaizhao:
                return "拆招";
            case jewelrArrt.fali:
                return "法力";
            case jewelrArrt.gedang:
                return "格挡";
            case jewelrArrt.miaosha:
                return "秒杀";
            case jewelrArrt.pofang:
                return "破防";
            case jewelrArrt.shengming:
                return "生命";
            case jewelrArrt.zhaojia:
                return "招架";
            case jewelrArrt.shanghai:
                return "伤害率";
            case jewelrArrt.shoushanghai:
                return "受伤害率";
            default:
                return "NA";
        }
    }
    //把道具种类转换为文字
    public static string coverItemType(eITEMTYPE e)
    {
        switch (e)
        {
            case eITEMTYPE.ITEM_EQUEU:
                return "装备";
            case eITEMTYPE.ITEM_PROP:
                return "道具";
            case eITEMTYPE.ITEM_TASK:
                return "任务物品";
            default:
                return "NA";
        }
    }
    public static string coverMainArtt()
    {
        return "0";
    }
    public static void UseItem(int itemid)
    { 
    }
}
