/*
 * Reads a result byte and an amount into static fields, clears ChallengeZhaoHuan.m_bChallengeing
 * when the current map is either battleground type, and then shows the challenge-over result.
 */
using UnityEngine;

public class RecvChallengeOverMsg : NetMsg
{
    /// <summary>
    /// Both fields are static, so the values from the last received message are shared by every
    /// instance and stay readable through getmoney and getmerr after Execute returns.
    /// </summary>
    public static byte m_err;

    //得到的元宝
    public static int money;


    public RecvChallengeOverMsg()
    {
        m_ID = 931;

        m_MsgLen = 0;

        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvChallengeOverMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // On any other map type the challenge flag keeps whatever value it had.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            ChallengeZhaoHuan.m_bChallengeing = false;
        }

        //成功返回城镇
        ChallengeSingleManager.Get().ShowTZOver(true, m_err, money);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_err=NetMsg.UnFormatByte( );
        money=NetMsg.UnFormatInt( );

        NetMsg.EndUnFormat();
    }

    public static int getmoney()
    {
        return money;
    }

    public static byte getmerr()
    {
        return m_err;
    }
}
