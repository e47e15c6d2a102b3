/*
 * Holds one team member's display values: name, level, server id, current and maximum HP, MP and
 * anger, head image, job, team flag, PK mode and VIP level. m_IsChanged marks pending updates, and
 * the field initialisers give non-zero starting values until they are overwritten.
 */
using UnityEngine;

public class MusterData
{
    public string textName;
    public short m_Level = 56;
    public int nServID = 100;
    public int m_MaxHP = 200;
    public int m_MaxMP = 200;
    public int m_MaxAnger = 200;
    public int m_CurHP = 37;
    public int m_CurMP = 127;
    public int m_CurAnger = 107;
    public int m_HeadImgID;
    public int iMusterJobID;
    public int iTeamFlag = 1;//是否允许添加队员 1为允许，0为不允许
    public int iPkModeID;//0-安全模式/-1-全体模式/-2-阵营模式

    public int m_VipLevel;//VIP等级
    public bool m_IsChanged; //是否发生变化,更新完属性变化列表和队员列表之后设置成false
}
