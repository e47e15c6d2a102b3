/*
 * Handles the reply to claiming a cumulative-login reward, which carries a result byte and then a
 * flag int. On success the flag is stored in LeiJiLoginManager and the reward UI and main button
 * are refreshed; each failure code shows its own floating text.
 */
using System;

/// <summary>
///  领取累积登陆奖励返回
/// </summary>
public class RecvLeiJiLoginGetAwardMsg : NetMsg
{
    enum GetRewardRes
    {
        GET_REWARD_SUC = 0,
		GET_REWARD_HAS_GET = 1,
		GET_REWARD_NOT_ENOUGH_DAYS = 2,
		GET_REWARD_OUT_OF_DATE = 3,
		GET_REWARD_MAX
    }

    int flag;
    /// <summary>
    /// Starts at GET_REWARD_HAS_GET, but UnFomatMsg always overwrites it before Execute tests it.
    /// </summary>
    byte m_res = (byte)GetRewardRes.GET_REWARD_HAS_GET;
    public RecvLeiJiLoginGetAwardMsg()
    {
        m_ID = 1095;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvLeiJiLoginGetAwardMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Codes that match no branch, including GET_REWARD_MAX's value 4, do nothing.
        if (m_res == (byte)GetRewardRes.GET_REWARD_SUC)
        {
            // Only a successful claim updates the stored flag; failure replies leave the previous
            // flag in place.
            LeiJiLoginManager.Get().m_iFlag = flag;
            LeiJiLoginManager.Get().Refresh();
            MainManager.Get().SetLeiJiDengLuBut();
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_NOT_ENOUGH_DAYS)
        {
            ScreenFlowWordMgr.Get().Add(12618);
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_OUT_OF_DATE)
        {
            ScreenFlowWordMgr.Get().Add(12617);
        }
        else if (m_res == (byte)GetRewardRes.GET_REWARD_HAS_GET)
        {
            ScreenFlowWordMgr.Get().Add(12619);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_res = UnFormatByte();
        flag = UnFormatInt();
        EndUnFormat();
    }
}
