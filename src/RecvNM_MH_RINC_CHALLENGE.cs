/*
 * Handles the reply that carries the boss tower challenge count. On status 0 it reads an int and
 * shows it in the BossTowerBroad count label on the cached boss tower object. Other statuses read
 * nothing more.
 */
using UnityEngine;
/// <summary>
/// 返回boss塔挑战次数
/// </summary>
public class RecvNM_MH_RINC_CHALLENGE : NetMsg
{
    public RecvNM_MH_RINC_CHALLENGE()
    {
        m_ID = 735;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    public override NetMsg Clone()
    {
        return new RecvNM_MH_RINC_CHALLENGE();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        byte success = NetMsg.UnFormatByte();
        if (success == 0)
        {
            int count = NetMsg.UnFormatInt();
            BagItemMsg.bosstwoerForMsg.GetComponent<BossTowerBroad>().countLabel.text = count.ToString();
        }
        else
        {
        }
        NetMsg.EndUnFormat();
    }
}
