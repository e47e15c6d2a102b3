/*
 * Requests a payment token for the current login type and, on reply, starts a recharge through
 * QHSDK with the returned token, notify URI and rate. The SDK calls run inside UnFomatMsg, so
 * parsing the reply alone starts the purchase flow.
 */
using System;
using UnityEngine;
public class SeReNM_CL_CHECK_TOKEN : NetMsg
{
    public byte loginType;
    public string token;
    public string notifyUri;
    public int rate;

    public SeReNM_CL_CHECK_TOKEN()
    {
        m_ID = 1043;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SeReNM_CL_CHECK_TOKEN();
    }

    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();
        // Only the login type follows the head; the other fields are filled only from the reply.
        FormatByte(loginType);
        return EndFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        UnFormatHead();

        token = UnFormatString();

        notifyUri = UnFormatString();

        rate = UnFormatInt();

        // The cast binds before the multiply, so if m_BuyPrice has a fractional part it is dropped
        // first: 6.5 gives 600, not 650.
        QHSDK.setParam(((int)RechargeManager.Get().m_BuyPrice * 100).ToString(), notifyUri, token, rate.ToString());
        QHSDK.setGameServerId(LoginManager.Get().loginData.m_sSelect.serverid.ToString());
        QHSDK.recharge(true);

        EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
}
