using System.Collections;

/// <summary>
/// The attributes only equipment has. A value type like eITEMATTRIBUTE_NORMAL. attrList holds
/// subAttr values, the main attribute first; holeList the holeAttr of each gem hole.
/// </summary>
public struct eITEMATTRIBUTE_EQU
{
    public eITEMTYPE attr_type;         //装备部位
    public ArrayList attrList;          //属性列表(subAttr)
    public ArrayList holeList;          //镶嵌孔列表(holeAttr)
    public int intensifyLevel;          //强化等级
    public int iStarLevel;              //星级(炼化)
    public int lianHuaProgressValue;    //炼化进度
    public string appearanceMale;       //男性外观
    public string appearanceFemale;     //女性外观
    public int jingliancastid;          //精炼消耗的道具
    public int jingliancastcount;       //精炼消耗的数量
    public int jinglianmaxlevel;        //精炼最高品质
    public bool suit;                   //是否套装
}
