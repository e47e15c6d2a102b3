/*
 * Decodes a one-byte result code for an exchange request and shows a floating screen message for
 * the two failure codes it handles.
 */
using UnityEngine;
using System;

public class RecvSkyExchangeItemResultMsg : NetMsg
{
    private byte errorid = 0;

    public RecvSkyExchangeItemResultMsg()
    {
        m_ID = 1005;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvSkyExchangeItemResultMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Code 0 and any unlisted code show nothing; only codes 1 and 5 produce a message.
        switch (errorid)
        {
            case 0:     //兑换成功

                break;
            case 1:     //银币不足
                ScreenFlowWordMgr.Get().Add(10070);
                break;
            case 5:     //库存不足
                ScreenFlowWordMgr.Get().Add(10142);
                break;
            default:
                break;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // The code is the only field after the header.
        errorid = NetMsg.UnFormatByte();

        NetMsg.EndUnFormat();
    }
}
