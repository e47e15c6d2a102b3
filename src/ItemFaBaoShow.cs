/*
 * A flat, display-oriented copy of an equipment item, for the item whose table lookups use the
 * fabaoupgrade table. Init and InitToEqs fill names, icons, the main attribute and quality from
 * equipbase. They then read the maximum luck value from fabaoupgrade, keyed by quality.
 * ConvertToItem and EqsEqualItem copy fields out of an Item, and ItemFaBaoShowToItem rebuilds an
 * Item and overwrites it with these values.
 */
using System;

public class ItemFaBaoShow
{
    public long m_guid;
    public long m_itemNumber;
    public int m_level;
    public int m_LuckValue;
    public string m_name;
    public string m_atlas;
    public string m_spriteName;
    public float m_baseValue;
    public float m_growValue;
    public int m_attr_type;
    public int m_num;
    public int m_quality;
    public int m_maxLuckValue;
    /// <summary>
    /// Only declared here and never set by this class.
    /// </summary>
    public int m_isNew;                                   //is that the new
    public int m_isEqs;

    /// <summary>
    /// These arrays are assigned by reference in the conversions below, so an ItemFaBaoShow and its
    /// Item can share one array.
    /// </summary>
    public int[] m_ProtectPartnerID = new int[4] { 0, 0, 0, 0 };
    public short[] m_ProtectPartnerType = new short[4] { 0, 0, 0, 0 };
    public float[] m_ProtectPartnerValue = new float[4] { 0, 0, 0, 0 };
    public int[] m_otherAttValue = new int[4] { 0, 0, 0, 0 };    //Extra attibute row for ano

    public ItemFaBaoShow()
    {
    }
    //read use equipbase file
    public static ItemFaBaoShow Init(ItemFaBaoShow i)
    {
        Table table = TableManager.Get().GetTableFrom("equipbase");
		string str = i.m_itemNumber.ToString();
        i.m_atlas = (table.GetIniData(str, "iconSet").Equals("0")) ? "equatlas" : table.GetIniData(str, "iconSet");
        i.m_spriteName = table.GetIniData(str, "icon");
        i.m_name = table.GetIniData(str, "name");
        i.m_attr_type = Convert.ToInt32(table.GetIniData(str, "mainAttrType"));
        i.m_baseValue = Convert.ToSingle(table.GetIniData(str, "mainAttrValue"));
        i.m_growValue = (float)Convert.ToDouble(table.GetIniData(str, "mainAttrGrow"));
        i.m_quality = Convert.ToInt32(table.GetIniData(str, "quality"));

        table = TableManager.Get().GetTableFrom("fabaoupgrade");
        // The luck cap is looked up by quality, not by item number, so all items of one quality
        // share it.
        i.m_maxLuckValue = Convert.ToInt32(table.GetIniData(i.m_quality.ToString(), "maxZhufu"));
        return i;
    }
    public static ItemFaBaoShow ConvertToItem(Item i)
    {
        ItemFaBaoShow item = new ItemFaBaoShow();
        item.m_guid = i.attribute_normal.guid;
        item.m_itemNumber = i.attribute_normal.itemNumber;
		item.m_spriteName=i.attribute_normal.spriteName;
        item.m_ProtectPartnerID = i.m_ProtectPartnerID;
       item.m_level = i.attribute_equ.intensifyLevel;
        item.m_name = i.attribute_normal.name;
        item.m_atlas = i.attribute_normal.atlas;
        item.m_spriteName = i.attribute_normal.spriteName;
        // The main attribute is taken from attrList[0]. When the list is null, these fields keep
        // their previous values.
        if(i.attribute_equ.attrList!=null)
		{
			item.m_baseValue=((subAttr)i.attribute_equ.attrList[0]).baseValue;
			item.m_growValue=((subAttr)i.attribute_equ.attrList[0]).growValue;
			item.m_attr_type=((subAttr)i.attribute_equ.attrList[0]).attr_type;
		}
        item.m_num = i.attribute_normal.count;
        item.m_quality = (int)i.attribute_normal.itemQuality;
        return item;
    }
    public static Item ItemFaBaoShowToItem(ItemFaBaoShow src)
    {
        Item des = new Item();
        // Item.GetItem builds the base item, so m_itemNumber must be above 10,000,000. Only then
        // is attrList set and entry 0, which is replaced below, present.
        des = Item.GetItem((int)src.m_itemNumber);
        des.attribute_normal.guid = src.m_guid;
        des.attribute_normal.itemNumber = src.m_itemNumber;
        des.attribute_normal.spriteName = src.m_spriteName;
        des.m_ProtectPartnerID = src.m_ProtectPartnerID;

        des.attribute_equ.intensifyLevel = src.m_level;
        des.attribute_normal.name = src.m_name;
        des.attribute_normal.atlas = src.m_atlas;
        des.attribute_normal.spriteName = src.m_spriteName;
		subAttr newSubAttr;
		newSubAttr=new subAttr();
		newSubAttr.baseValue=src.m_baseValue;
		newSubAttr.growValue=src.m_growValue;
		newSubAttr.attr_type =src.m_attr_type;
		des.attribute_equ.attrList[0]=(subAttr)newSubAttr;
        des.attribute_normal.count = src.m_num;
        des.attribute_normal.itemQuality = (eITEMQUALITY)src.m_quality;
        //Extra attibute row for ano
        des.m_AffiliatedAtt = src.m_otherAttValue;
        return des;
    }
    /// <summary>
    /// Copies the same fields as ConvertToItem into this instance, except the protect-partner
    /// array.
    /// </summary>
    public void EqsEqualItem(Item i)
    {
        m_guid = i.attribute_normal.guid;
        m_itemNumber = i.attribute_normal.itemNumber;
        m_spriteName = i.attribute_normal.spriteName;


        m_level = i.attribute_equ.intensifyLevel;
        m_name = i.attribute_normal.name;
        m_atlas = i.attribute_normal.atlas;
        m_spriteName = i.attribute_normal.spriteName;
        if (i.attribute_equ.attrList != null)
        {
            m_baseValue = ((subAttr)i.attribute_equ.attrList[0]).baseValue;
            m_growValue = ((subAttr)i.attribute_equ.attrList[0]).growValue;
            m_attr_type = ((subAttr)i.attribute_equ.attrList[0]).attr_type;
        }
        m_num = i.attribute_normal.count;
        m_quality = (int)i.attribute_normal.itemQuality;
       
    }

    /// <summary>
    /// Repeats the table reads of Init on this instance; m_itemNumber must be set first.
    /// </summary>
    public void InitToEqs() //only for eqs tab
   {
       Table table = TableManager.Get().GetTableFrom("equipbase");
		string str=m_itemNumber.ToString();
       m_atlas = (table.GetIniData(str, "iconSet").Equals("0")) ? "equatlas" : table.GetIniData(str, "iconSet");
       m_spriteName = table.GetIniData(str, "icon");

       m_name = table.GetIniData(str, "name");
       m_attr_type = Convert.ToInt32(table.GetIniData(str, "mainAttrType"));
       m_baseValue = Convert.ToSingle(table.GetIniData(str, "mainAttrValue"));
       m_growValue = (float)Convert.ToDouble(table.GetIniData(str, "mainAttrGrow"));
       m_quality = Convert.ToInt32(table.GetIniData(str, "quality"));

       table = TableManager.Get().GetTableFrom("fabaoupgrade");
       m_maxLuckValue = Convert.ToInt32(table.GetIniData(m_quality.ToString(), "maxZhufu"));
    }

}
