/*
 * Holds destination and source state for one breakthrough, plus a dictionary of soul counts. Clear
 * resets only the source-side state.
 */
using System.Collections.Generic;
using UnityEngine;

public class BreakThroughData
{
    public int curDestId = -1;
    public int curDestBTLv = 1;
    public byte curDestType;
    public int curDestBTPoint;
    public int curDestQLPoint;
    public int curDestPinJie;

    public int curSrcId;
    public int curSrcPinJie = 2;
    public GeneralItem curSrcGI;//已经放到供应栏的数据，累积到突破点上，而不是底座（实际数据）
    public int prepareSrcId;
    public int prepareSrcPinJie = 2;
    public GeneralItem prepareSrcGI;//已经放到供应栏的数据，累积到突破点上，而不是底座（实际数据）
    public int tempBreakThroughPoint;

    public Dictionary<int, int> m_SrcSoulList = new Dictionary<int, int>();//key:av/pos  value num

    public int limitLv = 14;//突破点上限

    //突破完成后应将基础数据清空
    public void Clear()
    {
        // Passes zero and the item's own m_iSoulNum to SetNum before dropping the reference.
        // Destination fields, limitLv and both PinJie values are left unchanged.
        if (curSrcGI != null)
        {
            curSrcGI.SetNum(0, curSrcGI.m_iSoulNum);
        }
        this.curSrcId = 0;
        this.curSrcGI = null;
        this.prepareSrcId = 0;
        this.prepareSrcGI = null;
        this.tempBreakThroughPoint = 0;
        this.m_SrcSoulList.Clear();
    }

}
