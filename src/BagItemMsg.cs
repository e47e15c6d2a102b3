using UnityEngine;

/// <summary>
/// The open boards that show an item list, each set by the board when it starts; a change of that
/// list (ObjMe.SendBroadChangeMSG) redraws the board held here.
/// </summary>
public static class BagItemMsg
{
    public static GameObject bagForMSG;         //背包
    public static GameObject personForMsg;      //角色(身上装备)
    public static GameObject intensifyForMSG;   //强化
    public static GameObject bagualuForMsg;     //八卦炉
    public static GameObject bosstwoerForMsg;   //镇妖塔
}
