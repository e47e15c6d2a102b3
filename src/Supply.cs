/*
 * Stores an index byte and a state byte given at construction and exposes both through read-only
 * properties.
 */
using UnityEngine;

public class Supply
{
    private byte supplyindex;//未使用，默认0
    private byte supplystate;
    public Supply(byte si, byte ss)
    {
        this.supplyindex = si;
        this.supplystate = ss;
    }
    public byte SupplyIndex
    {
        get
        {
            return this.supplyindex;
        }
    }
    public byte SupplyState
    {
        get
        {
            return this.supplystate;
        }
    }
}
