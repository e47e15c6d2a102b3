/*
 * Decodes a remaining time for the ten-wish pool and hands it to the wish pool manager.
 */
using UnityEngine;
using System;

public class RecvTenWishRemainTimeMsg : NetMsg
{
    
    public RecvTenWishRemainTimeMsg()
    {
        m_ID = 1185;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvTenWishRemainTimeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        int iReTime = NetMsg.UnFormatInt();

        // The value is stored while decoding, before EndUnFormat, so it is already applied when
        // UnFomatMsg returns to Execute.
        WishPoolManager.Get().SetTenRemainTime(iReTime);

        NetMsg.EndUnFormat();
    }

    private void DealMsg()
    {

    }
}
