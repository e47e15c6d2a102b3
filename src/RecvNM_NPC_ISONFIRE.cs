/*
 * Sets one monster's on-fire flag. UnFomatMsg reads the object's 64-bit GUID and a state byte.
 * Execute then looks the object up and, if it is an ObjMonster, sets OnFire true only for state 1.
 * A missing or non-monster object is skipped because the is test fails.
 */
using UnityEngine;

public class RecvNM_NPC_ISONFIRE : NetMsg {

    private long guid=0;
    private byte state=0;
    public RecvNM_NPC_ISONFIRE()
    {
        m_ID = 957;
        m_MsgLen = 0;
        m_Secret = 123;       
    }
    public override NetMsg Clone()
    {
        return new RecvNM_NPC_ISONFIRE();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        this.guid = NetMsg.UnFormatInt64();
        this.state = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();

    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        MyObj o = ObjManager.Get().GetObjByGUID(guid);
        if (o is ObjMonster)
            (o as ObjMonster).OnFire = (state == 1 ? true : false);
       
    }
}
